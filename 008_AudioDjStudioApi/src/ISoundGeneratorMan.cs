/*
 * Declares the COM-visible contract for synthesising audio on a player. A whole stream can come
 * from one generator (tone, DTMF string, noise, sliding tone or speech), or an empty multi-channel
 * stream can be created and then filled by adding elements to numbered channels. Each channel add
 * writes a unique id into a ref parameter. The StreamElement members take that id with the player
 * index to read, change or remove the element. Outcomes come back as enumErrorCodes, with queried
 * values written into ref parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    /// <summary>
    /// ComVisible(true) with a fixed Guid exports the interface to COM under a stable identifier,
    /// and changing the Guid changes the identity COM clients bind to.
    /// </summary>
    [ComVisible(true)]
    [Guid("5AAB3776-0C88-4CFD-AC01-A7ADD5085B9B")]
    public interface ISoundGeneratorMan
    {
        // *** Sound Generator ***

        enumErrorCodes SpeechVoicesNumGet(ref int nVoices);

        /// <summary>
        /// Returns the attribute text directly, so unlike most members here it carries no
        /// enumErrorCodes result.
        /// </summary>
        String SpeechVoiceAttributeGet(int nVoice, enumSapiVoiceAttributes nAttribute);

        /// <summary>
        /// bMono chooses a mono stream, and the Ms-suffixed arguments give the tone's length and
        /// its fade-in and fade-out ramps.
        /// </summary>
        enumErrorCodes StreamCreateTone(Int16 nPlayerIndex, Int32 nSampleRate,
                                        bool bMono, enumSoundGenWaveTypes nWaveType,
                                        float fFrequency, float fAmplitude, Int32 nDurationMs,
                                        Int32 nFadeInMs, Int32 nFadeOutMs);

        /// <summary>
        /// Unlike StreamCreateTone, fAmplitude comes last here, after the fade arguments, so
        /// callers passing arguments by position must keep this order.
        /// </summary>
        enumErrorCodes StreamCreateDtmfString(Int16 nPlayerIndex, Int32 nSampleRate, bool bMono,
                                              string strDtmf, Int32 nToneDurationMs,
                                              Int32 nSilenceMs, Int32 nFadeInMs, Int32 nFadeOutMs,
                                              float fAmplitude);

        /// <summary>
        /// fReserved sits between nNoiseType and fAmplitude, so positional callers depend on it
        /// staying in place.
        /// </summary>
        enumErrorCodes StreamCreateNoise(Int16 nPlayerIndex, Int32 nSampleRate, bool bMono, 
                                         enumSoundGenNoiseTypes nNoiseType, float fReserved, 
                                         float fAmplitude, Int32 nDurationMs, Int32 nFadeInMs, 
                                         Int32 nFadeOutMs);

        /// <summary>
        /// Frequency and amplitude each have a start and an end value, and bLogInterpolation
        /// selects logarithmic interpolation between them.
        /// </summary>
        enumErrorCodes StreamCreateSlidingTone(Int16 nPlayerIndex, Int32 nSampleRate, bool bMono,
                                               enumSoundGenSlidingWaveTypes nWaveType, 
                                               float fFrequencyStart, float fFrequencyEnd, 
                                               float fAmplitudeStart, float fAmplitudeEnd, 
                                               bool bLogInterpolation, Int32 nDurationMs, 
                                               int nFadeInMs, int nFadeOutMs);

        enumErrorCodes StreamCreateSpeechFromString(Int16 nPlayerIndex, Int32 nSampleRate, bool bMono, String strTextToSpeech, Int32 nVoice, float fAmplitude, bool bRemoveFinalSilence);

        /// <summary>
        /// Uses the same argument order as StreamCreateSpeechFromString, with a pathname in place
        /// of the text, so switching source changes only that argument.
        /// </summary>
        enumErrorCodes StreamCreateSpeechFromFile(Int16 nPlayerIndex, Int32 nSampleRate, bool bMono, String strPathname, Int32 nVoice, float fAmplitude, bool bRemoveFinalSilence);

        /// <summary>
        /// The stream gets nChannels channels at nSampleRate, and the StreamChannel members address
        /// them through their nChannel argument.
        /// </summary>
        enumErrorCodes StreamCreateMultiChannelEmpty(Int16 nPlayerIndex, Int32 nSampleRate, Int32 nChannels);

        /// <summary>
        /// Together with StreamChannelElementUniqueIdGet, this count lets a caller walk a channel
        /// by position and collect the ids that the StreamElement members need.
        /// </summary>
        enumErrorCodes StreamChannelElementsCountGet(Int16 nPlayerIndex, Int32 nChannel, ref int nElements);

        bool StreamChannelIsEmpty(Int16 nPlayerIndex, Int32 nChannel);

        /// <summary>
        /// Differs from StreamChannelIsEmpty above only by the missing "Is" and by returning
        /// enumErrorCodes instead of bool.
        /// </summary>
        enumErrorCodes StreamChannelEmpty(Int16 nPlayerIndex, Int32 nChannel);

        /// <summary>
        /// Maps a position within a channel to the element's unique id, and every StreamElement
        /// member takes the id, not the position.
        /// </summary>
        enumErrorCodes StreamChannelElementUniqueIdGet(Int16 nPlayerIndex, Int32 nChannel, Int32 nElement, ref int nUniqueId);

        /// <summary>
        /// Element members are keyed only by player index and unique id, with no channel argument,
        /// and the type written to nType identifies which type-specific getters below match the
        /// element.
        /// </summary>
        enumErrorCodes StreamElementTypeGet(Int16 nPlayerIndex, int nUniqueId, ref enumSoundGeneratorTypes nType);

        enumErrorCodes StreamElementToneTypeGet(Int16 nPlayerIndex, int nUniqueId, ref enumSoundGenWaveTypes nType);

        enumErrorCodes StreamElementToneFrequencyGet(Int16 nPlayerIndex, int nUniqueId, ref float fFrequency);

        /// <summary>
        /// StreamElementToneFrequencySet and StreamElementAmplitudeSet are the only setters in this
        /// interface, so all other element parameters are read-only here.
        /// </summary>
        enumErrorCodes StreamElementToneFrequencySet(Int16 nPlayerIndex, int nUniqueId, float fFrequency);
        
        /// <summary>
        /// The digit string is the return value, and the four timing values are written into the
        /// ref arguments.
        /// </summary>
        String StreamElementDtmfStringGet(Int16 nPlayerIndex, int nUniqueId, ref int nToneDurationMs, ref int nSilenceMs, ref int nFadeInMs, ref int nFadeOutMs);

        enumErrorCodes StreamElementNoiseTypeGet(Int16 nPlayerIndex, int nUniqueId, ref enumSoundGenNoiseTypes nType);

        enumErrorCodes StreamElementSlidingToneTypeGet(Int16 nPlayerIndex, int nUniqueId, ref enumSoundGenSlidingWaveTypes nType);

        /// <summary>
        /// Reads all four limits in one call, in the same order StreamChannelAddSlidingTone takes
        /// them.
        /// </summary>
        enumErrorCodes StreamElementSlidingToneLimitsGet(Int16 nPlayerIndex, int nUniqueId, 
                                                         ref float fFrequencyStart, 
                                                         ref float fFrequencyEnd, 
                                                         ref float fAmplitudeStart, 
                                                         ref float fAmplitudeEnd);

        /// <summary>
        /// bIsFile tells the two speech sources apart, matching the two StreamChannelAddSpeech
        /// methods.
        /// </summary>
        String StreamElementSpeechTextGet(Int16 nPlayerIndex, int nUniqueId, ref bool bIsFile);

        enumErrorCodes StreamElementSpeechVoiceGet(Int16 nPlayerIndex, int nUniqueId, ref int nVoice);

        enumErrorCodes StreamElementAmplitudeGet(Int16 nPlayerIndex, int nUniqueId, ref float fAmplitude);

        enumErrorCodes StreamElementAmplitudeSet(Int16 nPlayerIndex, int nUniqueId, float fAmplitude);

        enumErrorCodes StreamElementDurationGet(Int16 nPlayerIndex, int nUniqueId, ref int nDurationMs);

        /// <summary>
        /// Only the StreamChannelAdd methods take an offset, and none of the StreamCreate methods
        /// do.
        /// </summary>
        enumErrorCodes StreamElementOffsetGet(Int16 nPlayerIndex, int nUniqueId, ref int nOffsetMs);

        enumErrorCodes StreamElementRemove(Int16 nPlayerIndex, int nUniqueId);
    
        /// <summary>
        /// The new element's id is written into nUniqueId, and keeping it is the only direct way to
        /// address the element later.
        /// </summary>
        enumErrorCodes StreamChannelAddTone(Int16 nPlayerIndex, int nChannel, 
                                            enumSoundGenWaveTypes nWaveType, float fFrequency, 
                                            float fAmplitude, Int32 nDurationMs, 
                                            Int32 nOffsetMs, ref int nUniqueId);

        /// <summary>
        /// As in StreamCreateDtmfString, fAmplitude follows the fade arguments, and nOffsetMs sits
        /// between nSilenceMs and the fades.
        /// </summary>
        enumErrorCodes StreamChannelAddDtmfString(Int16 nPlayerIndex, int nChannel, string strDtmf,
                                                  Int32 nToneDurationMs, Int32 nSilenceMs,
                                                  Int32 nOffsetMs, Int32 nFadeInMs, Int32 nFadeOutMs,
                                                  float fAmplitude,  ref int nUniqueId);

        /// <summary>
        /// Like StreamChannelAddTone it takes no fade arguments; among the adds, only the DTMF and
        /// sliding-tone ones do.
        /// </summary>
        enumErrorCodes StreamChannelAddNoise(Int16 nPlayerIndex, int nChannel,
                                             enumSoundGenNoiseTypes nNoiseType, float fReserved,
                                             float fAmplitude, Int32 nDurationMs, Int32 nOffsetMs,
                                             ref int nUniqueId);

        enumErrorCodes StreamChannelAddSlidingTone(Int16 nPlayerIndex, int nChannel,
                                                   enumSoundGenSlidingWaveTypes nWaveType,
                                                   float fFrequencyStart, float fFrequencyEnd,
                                                   float fAmplitudeStart, float fAmplitudeEnd,
                                                   bool bLogInterpolation, Int32 nDurationMs,
                                                   int nOffsetMs, int nFadeInMs, int nFadeOutMs,
                                                   ref int nUniqueId);

        /// <summary>
        /// nOffsetMs comes after fAmplitude and before bRemoveFinalSilence, and the file variant
        /// below keeps the same order.
        /// </summary>
        enumErrorCodes StreamChannelAddSpeechFromString(Int16 nPlayerIndex, int nChannel, String strTextToSpeech, Int32 nVoice, float fAmplitude, Int32 nOffsetMs, bool bRemoveFinalSilence,  ref int nUniqueId);

        enumErrorCodes StreamChannelAddSpeechFromFile(Int16 nPlayerIndex, int nChannel, String strPathname, Int32 nVoice, float fAmplitude, Int32 nOffsetMs, bool bRemoveFinalSilence, ref int nUniqueId);
    }
}
