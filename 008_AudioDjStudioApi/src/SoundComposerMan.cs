/*
 * Manages each player's sound composer: a session made of items (sound files, in-memory sound, raw
 * sample data and text-to-speech), each with a channel and a millisecond offset. Every method maps
 * the public player index with GetInternalPlayerIndex and forwards to the matching DJ call on the
 * owning AudioDjStudioApiObj. The enum-returning methods store their result in the shared
 * m_errorLast before returning it. Items are addressed by the unique id that the add methods
 * return through ref nUniqueId, and ItemUniqueIdGet maps a position to such an id. The static
 * class at the end wraps nine ref getters in out-parameter forms.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("E6527C20-18E2-4A00-A10B-5AFBD64F9148")]
    [ProgId("AudioDjStudioApi.SoundComposerMan.4")]
    public class SoundComposerMan : ISoundComposerMan
    {
        /// <summary>
        /// The owner that supplies DJ, m_errorLast and the shared text buffer szBuffer. Init sets
        /// it, and every member requires it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public SoundComposerMan()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        /// <summary>
        /// The amplitude travels as a float both ways. No range is checked here, so any limit is
        /// the engine's.
        /// </summary>
        public enumErrorCodes ItemAmplitudeGet(short nPlayerIndex, int nUniqueId, ref float fVolumeAmplitude)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemAmplitudeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref fVolumeAmplitude);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemAmplitudeSet(short nPlayerIndex, int nUniqueId, float fVolumeAmplitude)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemAmplitudeSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, fVolumeAmplitude);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Reads the channel and the downmix flag together, the same pair that ItemChannelSet and
        /// the add methods take.
        /// </summary>
        public enumErrorCodes ItemChannelGet(short nPlayerIndex, int nUniqueId, ref int nChannel, ref bool bDownMixToMono)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemChannelGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nChannel, ref bDownMixToMono);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemChannelSet(short nPlayerIndex, int nUniqueId, int nChannel, bool bDownMixToMono)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemChannelSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, nChannel, bDownMixToMono);
            return m_djStudio.m_errorLast;
        }

        public string ItemContentGet(short nPlayerIndex, int nUniqueId)
        {
            // The text lands in the owner's szBuffer, which both string getters reuse. Each result
            // must therefore be converted before the next such call overwrites the buffer.
            // szBuffer.Length is passed as the capacity.
            if (m_djStudio.DJ.SoundComposerItemContentGetDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, m_djStudio.szBuffer, m_djStudio.szBuffer.Length) != 0)
                return "";
            return AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer);
        }

        public string ItemFriendlyNameGet(short nPlayerIndex, int nUniqueId)
        {
            // Uses the same shared buffer as ItemContentGet and returns the same "" on failure.
            if (m_djStudio.DJ.SoundComposerItemFriendlyNameGetDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, m_djStudio.szBuffer, m_djStudio.szBuffer.Length) != 0)
                return "";
            return AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer);
        }

        public enumErrorCodes ItemFriendlyNameSet(short nPlayerIndex, int nUniqueId, string strFriendlyName)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemFriendlyNameSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, strFriendlyName);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Returns the duration in milliseconds and the source's channel count in a single call.
        /// </summary>
        public enumErrorCodes ItemInfoGet(short nPlayerIndex, int nUniqueId, ref int nDurationMs, ref int nChannelsSource)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemInfoGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nDurationMs, ref nChannelsSource);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemIsPlaying(short nPlayerIndex, int nUniqueId, ref bool bIsPlaying)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemIsPlaying(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref bIsPlaying);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemOffsetGet(short nPlayerIndex, int nUniqueId, ref int nOffsetMs)
        {
            // Counterpart of ItemOffsetSet; the value is in milliseconds.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemOffsetGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nOffsetMs);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemOffsetSet(short nPlayerIndex, int nUniqueId, int nOffsetMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemOffsetSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, nOffsetMs);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemPlaybackPositionGet(short nPlayerIndex, int nUniqueId, ref int nPositionInMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemPlaybackPositionGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nPositionInMs);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemRemove(short nPlayerIndex, int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemRemove(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Adds a file item. nStartPositionMs and nEndPositionMs are the load range (read back by
        /// ItemSoundFileLoadRangeGet), and nOffsetMs places the item in the session. The new id
        /// arrives only through the engine's ref write, so check the returned code before using
        /// nUniqueId.
        /// </summary>
        public enumErrorCodes ItemSoundFileAdd(short nPlayerIndex, string strFriendlyName, int nChannel, string strPathname, bool bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSoundFileAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strFriendlyName, nChannel, strPathname, bDownMixToMono, nOffsetMs, nStartPositionMs, nEndPositionMs, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Takes an existing item's id and an offset from its append position. Unlike the add
        /// methods, it returns no id.
        /// </summary>
        public enumErrorCodes ItemAppendNext(short nPlayerIndex, int nUniqueIdAppendTo, int nOffsetFromAppendPosInMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemAppendNext(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueIdAppendTo, nOffsetFromAppendPosInMs);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSoundFileLoadRangeGet(short nPlayerIndex, int nUniqueId, ref int nStartPositionMs, ref int nEndPositionMs)
        {
            // Reads back the start and end positions given as the load range when the file item
            // was added.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSoundFileLoadRangeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nStartPositionMs, ref nEndPositionMs);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Works like ItemSoundFileAdd, but the sound comes from pBuffer. nBufferLength is passed
        /// separately, and nothing here checks it against pBuffer.Length.
        /// </summary>
        public enumErrorCodes ItemSoundFileMemoryAdd(short nPlayerIndex, string strFriendlyName, int nChannel, byte[] pBuffer, int nBufferLength, bool bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSoundFileMemoryAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strFriendlyName, nChannel, pBuffer, nBufferLength, bDownMixToMono, nOffsetMs, nStartPositionMs, nEndPositionMs, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The raw form, in which the caller describes the data: encode mode as an int, byte order,
        /// frequency and channel count. nChannel (shared with the other add methods) and nChannels
        /// (part of the raw description) are separate arguments.
        /// </summary>
        public enumErrorCodes ItemSoundFileMemoryRawAdd(short nPlayerIndex, string strFriendlyName, int nChannel, byte[] pBuffer, int nBufferLength, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels, bool bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSoundFileMemoryRawAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strFriendlyName, nChannel, pBuffer, nBufferLength, (int)nEncodeMode, bIsBigEndian, nFrequency, nChannels, bDownMixToMono, nOffsetMs, nStartPositionMs, nEndPositionMs, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSoundFileRawAdd(short nPlayerIndex, string strFriendlyName, int nChannel, string strPathname, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels, bool bDownMixToMono, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSoundFileRawAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strFriendlyName, nChannel, strPathname, (int)nEncodeMode, bIsBigEndian, nFrequency, nChannels, bDownMixToMono, nOffsetMs, nStartPositionMs, nEndPositionMs, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSoundFileRawInfoGet(short nPlayerIndex, int nUniqueId, ref enumRAWEncodeModes nEncodeMode, ref bool bIsBigEndian, ref int nFrequency, ref int nChannels)
        {
            // The int is seeded from the caller's enum, so if the engine writes nothing the caller
            // gets its own value back. MediaFileDecoderMan.FileInfoGet instead seeds with 0.
            int nEncodeModeValue = (int)nEncodeMode;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSoundFileRawInfoGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nEncodeModeValue, ref bIsBigEndian, ref nFrequency, ref nChannels);
            nEncodeMode = (enumRAWEncodeModes)nEncodeModeValue;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSoundFileVolumeSmoothingGet(short nPlayerIndex, int nUniqueId, ref int nSlideDurationStartMs, ref int nSlideDurationEndMs)
        {
            // Start and end slide durations in milliseconds, matching the pair that
            // ItemSoundFileVolumeSmoothingSet takes.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSoundFileVolumeSmoothingGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nSlideDurationStartMs, ref nSlideDurationEndMs);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSoundFileVolumeSmoothingSet(short nPlayerIndex, int nUniqueId, int nSlideDurationStartMs, int nSlideDurationEndMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSoundFileVolumeSmoothingSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, nSlideDurationStartMs, nSlideDurationEndMs);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Points an existing item at a text file. ItemSpeechStringSet takes the text as a string
        /// instead.
        /// </summary>
        public enumErrorCodes ItemSpeechFileSet(short nPlayerIndex, int nUniqueId, string strPathname)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSpeechFileSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, strPathname);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Speech items take a voice number and bRemoveFinalSilence instead of a load range, so
        /// there is no nStartPositionMs or nEndPositionMs here.
        /// </summary>
        public enumErrorCodes ItemSpeechFromFileAdd(short nPlayerIndex, string strFriendlyName, int nChannel, string strPathname, int nVoice, bool bRemoveFinalSilence, bool bDownMixToMono, int nOffsetMs, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSpeechFromFileAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strFriendlyName, nChannel, strPathname, nVoice, bRemoveFinalSilence, bDownMixToMono, nOffsetMs, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSpeechFromStringAdd(short nPlayerIndex, string strFriendlyName, int nChannel, string strTextToSpeech, int nVoice, bool bRemoveFinalSilence, bool bDownMixToMono, int nOffsetMs, ref int nUniqueId)
        {
            // Same as ItemSpeechFromFileAdd, except the text is passed directly in strTextToSpeech
            // rather than read from a file path.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSpeechFromStringAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strFriendlyName, nChannel, strTextToSpeech, nVoice, bRemoveFinalSilence, bDownMixToMono, nOffsetMs, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSpeechStringSet(short nPlayerIndex, int nUniqueId, string strTextToSpeech)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSpeechStringSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, strTextToSpeech);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSpeechVoiceGet(short nPlayerIndex, int nUniqueId, ref int nVoice)
        {
            // Voice numbers use the same int as nVoice in the speech add methods and in
            // ItemSpeechVoiceSet.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSpeechVoiceGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nVoice);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSpeechVoiceSet(short nPlayerIndex, int nUniqueId, int nVoice)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemSpeechVoiceSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, nVoice);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemTypeGet(short nPlayerIndex, int nUniqueId, ref enumPlayerSoundComposerTypes nType)
        {
            // Uses the same seeding as ItemSoundFileRawInfoGet. The out form in
            // SoundComposerManOutForms seeds it with 0 instead.
            int nTypeValue = (int)nType;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemTypeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueId, ref nTypeValue);
            nType = (enumPlayerSoundComposerTypes)nTypeValue;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Turns a position index into the unique id that the other Item methods take.
        /// SessionItemsCountGet reports how many items the session holds.
        /// </summary>
        public enumErrorCodes ItemUniqueIdGet(short nPlayerIndex, int nIndex, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerItemUniqueIdGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIndex, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SessionAutomaticStopWhenDoneGet(short nPlayerIndex, ref bool bAutomaticStop)
        {
            // This flag belongs to the player's session as a whole; it is not set per item.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerSessionAutomaticStopWhenDoneGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bAutomaticStop);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SessionAutomaticStopWhenDoneSet(short nPlayerIndex, bool bAutomaticStop)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerSessionAutomaticStopWhenDoneSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bAutomaticStop);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SessionCreate(short nPlayerIndex, int nSampleRate, int nChannels)
        {
            // Sets the sample rate and channel count of this player's session. The other methods
            // reach the same session through the same player index.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerSessionCreate(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nSampleRate, nChannels);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SessionItemsCountGet(short nPlayerIndex, ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerSessionItemsCountGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SessionLoad(short nPlayerIndex, string strPathname)
        {
            // The pathname is forwarded unchanged, with no CheckUnicodePathname step as in
            // Oscilloscope.SetBackPictureFromFile; SessionSave does the same.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerSessionLoad(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strPathname);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SessionSave(short nPlayerIndex, string strPathname)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SoundComposerSessionSave(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strPathname);
            return m_djStudio.m_errorLast;
        }
    }

    /// <summary>
    /// The getters of SoundComposerMan in the form that passes out instead of ref.
    /// </summary>
    public static class SoundComposerManOutForms
    {
        /// <summary>
        /// An out argument cannot bind to the instance method's ref parameter. That makes the
        /// instance method inapplicable, so C# falls through to this extension with the same name.
        /// </summary>
        public static enumErrorCodes SessionItemsCountGet(this SoundComposerMan man, short nPlayerIndex, out int nCount)
        {
            // Out parameters must be assigned before use. This 0 is also what the engine receives
            // through ref, and what the caller sees if the engine writes nothing.
            nCount = 0;
            return man.SessionItemsCountGet(nPlayerIndex, ref nCount);
        }

        public static enumErrorCodes ItemUniqueIdGet(this SoundComposerMan man, short nPlayerIndex, int nIndex, out int nUniqueId)
        {
            nUniqueId = 0;
            // The returned code is the one the instance method also stored in m_errorLast, so both
            // forms leave the owner in the same state.
            return man.ItemUniqueIdGet(nPlayerIndex, nIndex, ref nUniqueId);
        }

        public static enumErrorCodes ItemChannelGet(this SoundComposerMan man, short nPlayerIndex, int nUniqueId, out int nChannel, out bool bDownMixToMono)
        {
            // Both outputs are zeroed first. On a failed call the caller typically sees 0 and
            // false unless the engine wrote them.
            nChannel = 0;
            bDownMixToMono = false;
            return man.ItemChannelGet(nPlayerIndex, nUniqueId, ref nChannel, ref bDownMixToMono);
        }

        public static enumErrorCodes ItemOffsetGet(this SoundComposerMan man, short nPlayerIndex, int nUniqueId, out int nOffsetMs)
        {
            nOffsetMs = 0;
            return man.ItemOffsetGet(nPlayerIndex, nUniqueId, ref nOffsetMs);
        }

        public static enumErrorCodes ItemAmplitudeGet(this SoundComposerMan man, short nPlayerIndex, int nUniqueId, out float fVolumeAmplitude)
        {
            // Assigning 0 gives 0.0f, which is the seed passed to the engine.
            fVolumeAmplitude = 0;
            return man.ItemAmplitudeGet(nPlayerIndex, nUniqueId, ref fVolumeAmplitude);
        }

        public static enumErrorCodes ItemInfoGet(this SoundComposerMan man, short nPlayerIndex, int nUniqueId, out int nDurationMs, out int nChannelsSource)
        {
            // Both values start at 0, so a caller that ignores the returned code reads zeros on
            // failure only if the engine left them untouched.
            nDurationMs = 0;
            nChannelsSource = 0;
            return man.ItemInfoGet(nPlayerIndex, nUniqueId, ref nDurationMs, ref nChannelsSource);
        }

        public static enumErrorCodes ItemIsPlaying(this SoundComposerMan man, short nPlayerIndex, int nUniqueId, out bool bIsPlaying)
        {
            // Starts at false, so false is what comes back if the engine never writes the flag.
            bIsPlaying = false;
            return man.ItemIsPlaying(nPlayerIndex, nUniqueId, ref bIsPlaying);
        }

        public static enumErrorCodes ItemTypeGet(this SoundComposerMan man, short nPlayerIndex, int nUniqueId, out enumPlayerSoundComposerTypes nType)
        {
            // 0 is cast to enumPlayerSoundComposerTypes, and ItemTypeGet then passes it on as the
            // seed, so the engine sees 0 rather than the caller's earlier value.
            nType = 0;
            return man.ItemTypeGet(nPlayerIndex, nUniqueId, ref nType);
        }

        public static enumErrorCodes ItemPlaybackPositionGet(this SoundComposerMan man, short nPlayerIndex, int nUniqueId, out int nPositionInMs)
        {
            // Follows the same zero-then-forward pattern as the other eight wrappers.
            nPositionInMs = 0;
            return man.ItemPlaybackPositionGet(nPlayerIndex, nUniqueId, ref nPositionInMs);
        }
    }
}
