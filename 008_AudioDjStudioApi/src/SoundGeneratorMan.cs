/*
 * Exposes the engine's sound generator to COM clients as a thin forwarding layer. Each call hands
 * its arguments to the matching SoundGen function on the owner's DJ object, after turning the
 * public player index into the internal one with GetInternalPlayerIndex. Most calls cast the
 * integer answer to enumErrorCodes, store it in the owner's m_errorLast, where it replaces the
 * previous call's code, and return it. A stream is either made whole by a StreamCreate call, or
 * made empty with a channel count and then filled element by element through the StreamChannelAdd
 * calls. Each Add call hands back a unique id, which the StreamElement calls take to read, change
 * or remove that element.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// ClassInterfaceType.None means COM builds no class interface, so COM clients reach these
    /// members only through ISoundGeneratorMan; the Guid and ProgId are the identity under which
    /// the class is registered.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("74AC10ED-E8BC-4022-87AF-695ECD501CC9")]
    [ProgId("AudioDjStudioApi.SoundGeneratorMan.4")]
    public class SoundGeneratorMan : ISoundGeneratorMan
    {
        /// <summary>
        /// The owning object that supplies the DJ engine, the player index mapping, the shared text
        /// buffer and the last-error slot. It stays null until Init runs, and every public method
        /// dereferences it, so any call made before Init throws NullReferenceException.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// COM activation needs a public parameterless constructor; the object it makes cannot do
        /// anything until Init attaches an owner.
        /// </summary>
        public SoundGeneratorMan()
        {
        }
        /// <summary>
        /// Internal, so only code in this assembly can attach the owner; a second call simply
        /// replaces the first owner.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        /// <summary>
        /// The engine writes the count straight into nVoices, and its answer becomes the new
        /// m_errorLast, so reading the owner's last error after any call in this class reflects
        /// that call.
        /// </summary>
        public enumErrorCodes SpeechVoicesNumGet(ref int nVoices)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenSpeechVoicesNumGet(ref nVoices);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The engine writes the attribute text into the owner's szBuffer, with the buffer's length
        /// as its capacity. Any nonzero answer gives "" rather than an error code. This method
        /// never sets m_errorLast, so after it fails m_errorLast still holds the code of the
        /// previous call.
        /// </summary>
        public string SpeechVoiceAttributeGet(int nVoice, enumSapiVoiceAttributes nAttribute)
        {
            if (m_djStudio.DJ.SoundGenSpeechVoiceAttributeGetDotNet(nVoice, (int)nAttribute, m_djStudio.szBuffer, m_djStudio.szBuffer.Length) != 0)
                return "";
            return AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer);
        }

        /// <summary>
        /// The enum wave type travels as its int value, and the sample rate, amplitude, duration
        /// and fade lengths pass through unchecked, so all range checks are the engine's. On
        /// success the player named by nPlayerIndex holds the new tone stream.
        /// </summary>
        public enumErrorCodes StreamCreateTone(short nPlayerIndex, int nSampleRate, bool bMono, enumSoundGenWaveTypes nWaveType, float fFrequency, float fAmplitude, int nDurationMs, int nFadeInMs, int nFadeOutMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamCreateTone(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nSampleRate, bMono, (int)nWaveType, fFrequency, fAmplitude, nDurationMs, nFadeInMs, nFadeOutMs);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// strDtmf goes to the engine as given; this method does not check it for null, empty or
        /// invalid characters.
        /// </summary>
        public enumErrorCodes StreamCreateDtmfString(short nPlayerIndex, int nSampleRate, bool bMono, string strDtmf, int nToneDurationMs, int nSilenceMs, int nFadeInMs, int nFadeOutMs, float fAmplitude)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamCreateDtmfString(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nSampleRate, bMono, strDtmf, nToneDurationMs, nSilenceMs, nFadeInMs, nFadeOutMs, fAmplitude);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// fReserved is forwarded unchanged; nothing here reads it.
        /// </summary>
        public enumErrorCodes StreamCreateNoise(short nPlayerIndex, int nSampleRate, bool bMono, enumSoundGenNoiseTypes nNoiseType, float fReserved, float fAmplitude, int nDurationMs, int nFadeInMs, int nFadeOutMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamCreateNoise(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nSampleRate, bMono, (int)nNoiseType, fReserved, fAmplitude, nDurationMs, nFadeInMs, nFadeOutMs);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The start and end values for frequency and amplitude, together with bLogInterpolation,
        /// all go to the engine as given; this layer does no interpolation of its own.
        /// </summary>
        public enumErrorCodes StreamCreateSlidingTone(short nPlayerIndex, int nSampleRate, bool bMono, enumSoundGenSlidingWaveTypes nWaveType, float fFrequencyStart, float fFrequencyEnd, float fAmplitudeStart, float fAmplitudeEnd, bool bLogInterpolation, int nDurationMs, int nFadeInMs, int nFadeOutMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamCreateSlidingTone(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nSampleRate, bMono, (int)nWaveType, fFrequencyStart, fFrequencyEnd, fAmplitudeStart, fAmplitudeEnd, bLogInterpolation, nDurationMs, nFadeInMs, nFadeOutMs);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Same flow as StreamCreateSpeechFromFile, except that the text itself is passed rather
        /// than a pathname.
        /// </summary>
        public enumErrorCodes StreamCreateSpeechFromString(short nPlayerIndex, int nSampleRate, bool bMono, string strTextToSpeech, int nVoice, float fAmplitude, bool bRemoveFinalSilence)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamCreateSpeechFromString(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nSampleRate, bMono, strTextToSpeech, nVoice, fAmplitude, bRemoveFinalSilence);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamCreateSpeechFromFile(short nPlayerIndex, int nSampleRate, bool bMono, string strPathname, int nVoice, float fAmplitude, bool bRemoveFinalSilence)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamCreateSpeechFromFile(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nSampleRate, bMono, strPathname, nVoice, fAmplitude, bRemoveFinalSilence);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Makes a stream with nChannels empty channels. The StreamChannelAdd methods below then
        /// fill it one element at a time, each at its own millisecond offset.
        /// </summary>
        public enumErrorCodes StreamCreateMultiChannelEmpty(short nPlayerIndex, int nSampleRate, int nChannels)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamCreateMultiChannelEmpty(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nSampleRate, nChannels);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Together with StreamChannelElementUniqueIdGet this lets a caller walk a channel: read
        /// the count, then ask for the unique id at each element index.
        /// </summary>
        public enumErrorCodes StreamChannelElementsCountGet(short nPlayerIndex, int nChannel, ref int nElements)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamChannelElementsCountGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nChannel, ref nElements);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Answers directly from the engine's result, where any nonzero value reads as true. It
        /// does not touch m_errorLast, so a failing call cannot be told apart from a true or false
        /// answer here.
        /// </summary>
        public bool StreamChannelIsEmpty(short nPlayerIndex, int nChannel)
        {
            return m_djStudio.DJ.SoundGenStreamChannelIsEmpty(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nChannel) != 0;
        }

        /// <summary>
        /// Clears the elements of one channel and leaves the other channels as they were.
        /// </summary>
        public enumErrorCodes StreamChannelEmpty(short nPlayerIndex, int nChannel)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamChannelEmpty(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nChannel);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamChannelElementUniqueIdGet(short nPlayerIndex, int nChannel, int nElement, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamChannelElementUniqueIdGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nChannel, nElement, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The caller's value is copied to an int, so the engine receives it, and whatever the
        /// engine writes back is cast to the enum even if it matches no named member. For example,
        /// an engine write of 3 leaves nType equal to (enumSoundGeneratorTypes)3. The three other
        /// enum getters below use the same round trip.
        /// </summary>
        public enumErrorCodes StreamElementTypeGet(short nPlayerIndex, int nUniqueId, ref enumSoundGeneratorTypes nType)
        {
            int nTypeValue = (int)nType;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementTypeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nTypeValue);
            nType = (enumSoundGeneratorTypes)nTypeValue;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamElementToneTypeGet(short nPlayerIndex, int nUniqueId, ref enumSoundGenWaveTypes nType)
        {
            int nTypeValue = (int)nType;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementToneTypeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nTypeValue);
            nType = (enumSoundGenWaveTypes)nTypeValue;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamElementToneFrequencyGet(short nPlayerIndex, int nUniqueId, ref float fFrequency)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementToneFrequencyGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref fFrequency);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Changes only the frequency of the element identified by nUniqueId; that element must
        /// come from a StreamChannelAdd call or another source of unique ids.
        /// </summary>
        public enumErrorCodes StreamElementToneFrequencySet(short nPlayerIndex, int nUniqueId, float fFrequency)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementToneFrequencySet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, fFrequency);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The four timing values are written through the ref parameters, while the DTMF text comes
        /// back in the shared szBuffer. A nonzero answer gives "" and, as with the other string
        /// getters, leaves m_errorLast unchanged.
        /// </summary>
        public string StreamElementDtmfStringGet(short nPlayerIndex, int nUniqueId, ref int nToneDurationMs, ref int nSilenceMs, ref int nFadeInMs, ref int nFadeOutMs)
        {
            if (m_djStudio.DJ.SoundGenStreamElementDtmfStringGetDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nToneDurationMs, ref nSilenceMs, ref nFadeInMs, ref nFadeOutMs, m_djStudio.szBuffer, m_djStudio.szBuffer.Length) != 0)
                return "";
            return AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer);
        }

        public enumErrorCodes StreamElementNoiseTypeGet(short nPlayerIndex, int nUniqueId, ref enumSoundGenNoiseTypes nType)
        {
            int nTypeValue = (int)nType;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementNoiseTypeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nTypeValue);
            nType = (enumSoundGenNoiseTypes)nTypeValue;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamElementSlidingToneTypeGet(short nPlayerIndex, int nUniqueId, ref enumSoundGenSlidingWaveTypes nType)
        {
            int nTypeValue = (int)nType;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementSlidingToneTypeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nTypeValue);
            nType = (enumSoundGenSlidingWaveTypes)nTypeValue;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// All four limits come back through ref parameters in one engine call.
        /// </summary>
        public enumErrorCodes StreamElementSlidingToneLimitsGet(short nPlayerIndex, int nUniqueId, ref float fFrequencyStart, ref float fFrequencyEnd, ref float fAmplitudeStart, ref float fAmplitudeEnd)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementSlidingToneLimitsGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref fFrequencyStart, ref fFrequencyEnd, ref fAmplitudeStart, ref fAmplitudeEnd);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The engine fills bIsFile alongside the text in szBuffer; on a nonzero answer the result
        /// is "" and m_errorLast keeps its earlier value.
        /// </summary>
        public string StreamElementSpeechTextGet(short nPlayerIndex, int nUniqueId, ref bool bIsFile)
        {
            if (m_djStudio.DJ.SoundGenStreamElementSpeechTextGetDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref bIsFile, m_djStudio.szBuffer, m_djStudio.szBuffer.Length) != 0)
                return "";
            return AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer);
        }

        public enumErrorCodes StreamElementSpeechVoiceGet(short nPlayerIndex, int nUniqueId, ref int nVoice)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementSpeechVoiceGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nVoice);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamElementAmplitudeGet(short nPlayerIndex, int nUniqueId, ref float fAmplitude)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementAmplitudeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref fAmplitude);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamElementAmplitudeSet(short nPlayerIndex, int nUniqueId, float fAmplitude)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementAmplitudeSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, fAmplitude);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamElementDurationGet(short nPlayerIndex, int nUniqueId, ref int nDurationMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementDurationGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nDurationMs);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamElementOffsetGet(short nPlayerIndex, int nUniqueId, ref int nOffsetMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementOffsetGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nOffsetMs);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// After removal, nUniqueId no longer names an element, and the StreamElement calls made
        /// with it get the engine's error code.
        /// </summary>
        public enumErrorCodes StreamElementRemove(short nPlayerIndex, int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamElementRemove(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nChannel picks the channel, and nOffsetMs places the tone inside it. On success the
        /// engine writes the new element's id into nUniqueId, which is the key every StreamElement
        /// method takes.
        /// </summary>
        public enumErrorCodes StreamChannelAddTone(short nPlayerIndex, int nChannel, enumSoundGenWaveTypes nWaveType, float fFrequency, float fAmplitude, int nDurationMs, int nOffsetMs, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamChannelAddTone(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nChannel, (int)nWaveType, fFrequency, fAmplitude, nDurationMs, nOffsetMs, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Unlike StreamChannelAddTone, this call also carries fade lengths and the silence between
        /// DTMF tones; the id comes back the same way.
        /// </summary>
        public enumErrorCodes StreamChannelAddDtmfString(short nPlayerIndex, int nChannel, string strDtmf, int nToneDurationMs, int nSilenceMs, int nOffsetMs, int nFadeInMs, int nFadeOutMs, float fAmplitude, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamChannelAddDtmfString(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nChannel, strDtmf, nToneDurationMs, nSilenceMs, nOffsetMs, nFadeInMs, nFadeOutMs, fAmplitude, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StreamChannelAddNoise(short nPlayerIndex, int nChannel, enumSoundGenNoiseTypes nNoiseType, float fReserved, float fAmplitude, int nDurationMs, int nOffsetMs, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamChannelAddNoise(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nChannel, (int)nNoiseType, fReserved, fAmplitude, nDurationMs, nOffsetMs, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Takes the same parameters as StreamCreateSlidingTone, plus a channel and an offset, and
        /// returns the element id.
        /// </summary>
        public enumErrorCodes StreamChannelAddSlidingTone(short nPlayerIndex, int nChannel, enumSoundGenSlidingWaveTypes nWaveType, float fFrequencyStart, float fFrequencyEnd, float fAmplitudeStart, float fAmplitudeEnd, bool bLogInterpolation, int nDurationMs, int nOffsetMs, int nFadeInMs, int nFadeOutMs, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamChannelAddSlidingTone(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nChannel, (int)nWaveType, fFrequencyStart, fFrequencyEnd, fAmplitudeStart, fAmplitudeEnd, bLogInterpolation, nDurationMs, nOffsetMs, nFadeInMs, nFadeOutMs, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The text's speech is placed at nOffsetMs in the channel; bRemoveFinalSilence goes to the
        /// engine as given.
        /// </summary>
        public enumErrorCodes StreamChannelAddSpeechFromString(short nPlayerIndex, int nChannel, string strTextToSpeech, int nVoice, float fAmplitude, int nOffsetMs, bool bRemoveFinalSilence, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamChannelAddSpeechFromString(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nChannel, strTextToSpeech, nVoice, fAmplitude, nOffsetMs, bRemoveFinalSilence, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Same as StreamChannelAddSpeechFromString, except that the engine reads the text from
        /// strPathname.
        /// </summary>
        public enumErrorCodes StreamChannelAddSpeechFromFile(short nPlayerIndex, int nChannel, string strPathname, int nVoice, float fAmplitude, int nOffsetMs, bool bRemoveFinalSilence, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundGenStreamChannelAddSpeechFromFile(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nChannel, strPathname, nVoice, fAmplitude, nOffsetMs, bRemoveFinalSilence, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }
    }
}
