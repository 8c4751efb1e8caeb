/*
 * Stand-in for the engine's speech synthesis (the system's SAPI voices): it speaks nothing.
 * It lists a fixed set of voices with their attributes, and gives the time a voice would
 * take to say a text from the text's words, at a fixed rate.
 */
#include "engine.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* enumSapiVoiceAttributes */
#define SAPI_VA_DESCRIPTION  1200
#define SAPI_VA_NAME         1201
#define SAPI_VA_VENDOR       1202
#define SAPI_VA_AGE          1203
#define SAPI_VA_LANGUAGE     1204

#define MS_PER_WORD           400

static const char *g_voices[][5] =
{
    /* description, name, vendor, age, language */
    { "Stand-in Voice Anna - English (United States)", "Stand-in Voice Anna", "Stand-in", "Adult", "409" },
    { "Stand-in Voice Paul - English (United Kingdom)", "Stand-in Voice Paul", "Stand-in", "Adult", "809" },
};
#define VOICES ((int)(sizeof g_voices / sizeof g_voices[0]))

int speech_voices(void) { return VOICES; }

static int words_duration(const char *s)
{
    int words = 0, in_word = 0;
    for (; *s; s++)
    {
        int space = *s == ' ' || *s == '\t' || *s == '\r' || *s == '\n';
        if (!space && !in_word) words++;
        in_word = !space;
    }
    return words * MS_PER_WORD;
}

int speech_duration_ms(const wchar16 *text)
{
    char *s = w_to_utf8(text);
    int ms = words_duration(s);
    free(s);
    return ms;
}

int speech_file_duration_ms(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return -1;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *s = calloc(n + 1, 1);
    n = (long)fread(s, 1, n, f);
    fclose(f);
    int ms = words_duration(s);
    free(s);
    return ms;
}

int16_t djSoundGenSpeechVoicesNumGet(int *nVoices)
{
    *nVoices = VOICES;
    return ERR_NOERROR;
}

int16_t djSoundGenSpeechVoiceAttributeGetDotNet(int nVoice, int nAttribute, wchar16 *pBuffer, int nSize)
{
    if (nVoice < 0 || nVoice >= VOICES || nAttribute < SAPI_VA_DESCRIPTION || nAttribute > SAPI_VA_LANGUAGE)
        return ERR_VALUE_OUT_OF_RANGE;
    utf8_to_w(g_voices[nVoice][nAttribute - SAPI_VA_DESCRIPTION], pBuffer, nSize);
    return ERR_NOERROR;
}
