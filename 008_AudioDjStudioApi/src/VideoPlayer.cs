/*
 * Exposes a per-player video API to COM and .NET callers by forwarding each public call to the
 * engine object reached through m_djStudio.DJ. Methods that take nPlayerIndex first map it through
 * m_djStudio.GetInternalPlayerIndex. Other arguments are converted on the way: enums become
 * shorts, Color values become ints through ColorToInt, and ADJ_LOGFONT is copied into the DLL
 * layout. Engine codes are cast to enumErrorCodes, stored in the owner's m_errorLast and returned,
 * while bool, short, int, long, IntPtr and Color results come back without touching m_errorLast.
 * String getters have the engine fill the owner's szBuffer, which BufferResult then reads back.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// ClassInterfaceType.None tells COM interop not to generate a class interface, so COM clients
    /// reach these members only through IVideoPlayer. The fixed Guid and ProgId are the identities
    /// registered clients use to create the object, so changing either one breaks existing
    /// registrations.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("1DC17A39-8D3F-4B50-B05B-0889FF8576D0")]
    [ProgId("AudioDjStudioApi.VideoPlayer.4")]
    public class VideoPlayer : IVideoPlayer
    {
        /// <summary>
        /// Owning object, set by Init. It is the only route to the engine (DJ), the error slot
        /// m_errorLast, the text buffer szBuffer, and the index and colour converters. It stays
        /// null until Init runs.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// Leaves m_djStudio null. Every other member dereferences that field, so Init must run
        /// before any call or the first dereference throws NullReferenceException.
        /// </summary>
        public VideoPlayer()
        {
        }
        /// <summary>
        /// Binds this player to its owner. A second call simply rebinds, and later calls then use
        /// the new owner's engine, buffer and error slot.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        /// <summary>
        /// Result of an engine call that wrote its text into the shared buffer: the text on
        /// success, else an empty string, with the code left in m_errorLast.
        /// </summary>
        private string BufferResult(short nError)
        {
            // The code is stored before the buffer is read, so m_errorLast reflects the string
            // call even though the caller only receives text.
            m_djStudio.m_errorLast = (enumErrorCodes)nError;
            // Any code other than ERR_NOERROR yields "" and the buffer is not read. A caller that
            // needs to know why a string came back empty must check m_errorLast. The buffer is
            // converted immediately because the next string getter on the same owner writes into
            // the same szBuffer.
            return m_djStudio.m_errorLast == enumErrorCodes.ERR_NOERROR ? AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer) : "";
        }

        /// <summary>
        /// Builds a Color from an engine colour int. It starts from Color.Empty and lets
        /// m_djStudio.IntToColor fill the value through the ref argument. Used by the pixel-colour
        /// and OSD key-colour getters.
        /// </summary>
        private Color ColorFromInt(int color32)
        {
            Color color = Color.Empty;
            m_djStudio.IntToColor(color32, ref color);
            return color;
        }

        /// <summary>
        /// Copies all thirteen numeric fields one to one into the DLL struct that the OSD text
        /// calls pass by ref. The face name is not part of this copy; it travels to the engine as
        /// the separate strFacename argument.
        /// </summary>
        private static JalteBex.ADJ_LOGFONT_DLL LogFontToDll(ADJ_LOGFONT logFont)
        {
            // A fresh object per call, so the caller's ADJ_LOGFONT is never handed to the engine
            // and cannot be changed by it.
            JalteBex.ADJ_LOGFONT_DLL dllLogFont = new JalteBex.ADJ_LOGFONT_DLL();
            dllLogFont.lfHeight = logFont.lfHeight;
            dllLogFont.lfWidth = logFont.lfWidth;
            dllLogFont.lfEscapement = logFont.lfEscapement;
            dllLogFont.lfOrientation = logFont.lfOrientation;
            dllLogFont.lfWeight = logFont.lfWeight;
            dllLogFont.lfItalic = logFont.lfItalic;
            dllLogFont.lfUnderline = logFont.lfUnderline;
            dllLogFont.lfStrikeOut = logFont.lfStrikeOut;
            dllLogFont.lfCharSet = logFont.lfCharSet;
            dllLogFont.lfOutPrecision = logFont.lfOutPrecision;
            dllLogFont.lfClipPrecision = logFont.lfClipPrecision;
            dllLogFont.lfQuality = logFont.lfQuality;
            dllLogFont.lfPitchAndFamily = logFont.lfPitchAndFamily;
            return dllLogFont;
        }

        /// <summary>
        /// This is the pattern for every enumErrorCodes method below. Map the public index with
        /// GetInternalPlayerIndex, call the engine, cast its numeric result to enumErrorCodes, keep
        /// it in m_errorLast for later inspection, and return the same value.
        /// </summary>
        public enumErrorCodes ForceWideScreen(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoForceWideScreen(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// A global switch with no player index. The engine call returns nothing, so m_errorLast
        /// keeps whatever an earlier call left there.
        /// </summary>
        public void EnableDsErrorMessages(bool bEnable)
        {
            m_djStudio.DJ.VideoEnableDsErrorMessages(bEnable);
        }

        /// <summary>
        /// Returns the engine's bool directly. m_errorLast is not updated, so a code read from it
        /// afterwards belongs to an earlier call.
        /// </summary>
        public bool IsDirectShowAvail()
        {
            return m_djStudio.DJ.VideoIsDirectShowAvail();
        }

        /// <summary>
        /// The engine writes fDuration through ref, and bKeepCountOfRateChange is forwarded
        /// unchanged. Check the returned code before trusting fDuration.
        /// </summary>
        public enumErrorCodes DurationGet(short nPlayerIndex, ref double fDuration, bool bKeepCountOfRateChange)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoDurationGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fDuration, bKeepCountOfRateChange);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Same ref-output pattern as DurationGet, here for an int frame count. Check the returned
        /// code before using nFrames.
        /// </summary>
        public enumErrorCodes FramesNumberGet(short nPlayerIndex, ref int nFrames)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFramesNumberGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nFrames);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Fills a float through ref. It follows the same store-then-return handling of the engine
        /// code as the other getters.
        /// </summary>
        public enumErrorCodes FramesAverageRateGet(short nPlayerIndex, ref float fAverageRate)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFramesAverageRateGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fAverageRate);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Reports the position as a double through ref. Seek takes an int, so a value read here
        /// must be converted by the caller before it can be passed back.
        /// </summary>
        public enumErrorCodes PositionGet(short nPlayerIndex, ref double fPosition, bool bKeepCountOfRateChange)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoPositionGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref fPosition, bKeepCountOfRateChange);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Plain bool from the engine; m_errorLast is left untouched.
        /// </summary>
        public bool IsSeekable(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoIsSeekable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// Both dimensions arrive through ref in one engine call and are valid together only when
        /// the returned code is ERR_NOERROR.
        /// </summary>
        public enumErrorCodes GetNativeSize(short nPlayerIndex, ref int nWidth, ref int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoGetNativeSize(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nWidth, ref nHeight);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Like GetNativeSize, this returns two ints through ref. The engine decides what the pair
        /// holds, and the code here only forwards it.
        /// </summary>
        public enumErrorCodes GetAspectRatio(short nPlayerIndex, ref int nAspectX, ref int nAspectY)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoGetAspectRatio(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nAspectX, ref nAspectY);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Bool passthrough with the player index mapped. Like the other bool queries it leaves
        /// m_errorLast alone.
        /// </summary>
        public bool IsVideoStreamAvailable(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoIsVideoStreamAvailable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// Audio counterpart of IsVideoStreamAvailable, with the same passthrough and no
        /// m_errorLast update.
        /// </summary>
        public bool IsAudioStreamAvailable(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoIsAudioStreamAvailable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// The engine writes into m_djStudio.szBuffer, bounded by szBuffer.Length, and BufferResult
        /// turns it into a string or "" on error. The buffer belongs to the owner, so a later
        /// string getter overwrites it.
        /// </summary>
        public string CodecVideoDescGet(short nPlayerIndex)
        {
            return BufferResult(m_djStudio.DJ.VideoCodecVideoDescGetDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        /// <summary>
        /// Same shared-buffer path as CodecVideoDescGet, through the audio codec entry point.
        /// </summary>
        public string CodecAudioDescGet(short nPlayerIndex)
        {
            return BufferResult(m_djStudio.DJ.VideoCodecAudioDescGetDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        /// <summary>
        /// Bool passthrough; the result is not recorded in m_errorLast.
        /// </summary>
        public bool VideoTransformIsAvailable(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoTransformIsAvailable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// Forwards the target window handle and rectangle unchanged; no validation of the handle
        /// or size is done here. CreateEx is the same call with an extra nUniqueID.
        /// </summary>
        public enumErrorCodes Create(short nPlayerIndex, IntPtr hWndTarget, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoCreate(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), hWndTarget, nLeft, nTop, nWidth, nHeight);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nUniqueID is the same kind of identifier taken by MoveEx, ShowEx, ScreenshotSaveToFile
        /// and the VideoWindow methods. A value passed here is the one to use with those calls.
        /// </summary>
        public enumErrorCodes CreateEx(short nPlayerIndex, int nUniqueID, IntPtr hWndTarget, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoCreateEx(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueID, hWndTarget, nLeft, nTop, nWidth, nHeight);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Closes the player's video through the engine and records the code like any other
        /// command.
        /// </summary>
        public enumErrorCodes Close(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoClose(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// strFilename goes to the engine exactly as given, with no null or existence check in this
        /// wrapper. Any failure comes back only as the returned code.
        /// </summary>
        public enumErrorCodes Load(short nPlayerIndex, string strFilename)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoLoad(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strFilename);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The Load variants differ only in which engine entry point receives the file name. Each
        /// one maps the index and records the code the same way.
        /// </summary>
        public enumErrorCodes LoadForTempoChange(short nPlayerIndex, string strFilename)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoLoadForTempoChange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strFilename);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Same shape as Load, through the EAX-specific engine entry point.
        /// </summary>
        public enumErrorCodes LoadForEax(short nPlayerIndex, string strFilename)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoLoadForEax(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strFilename);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The Sync variants route to the engine's Sync functions. The wrapper itself does nothing
        /// different, so any difference in behaviour lies in the engine.
        /// </summary>
        public enumErrorCodes LoadSync(short nPlayerIndex, string strFilename)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoLoadSync(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strFilename);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Sync entry point combined with the tempo-change variant. Otherwise the forwarding is
        /// identical to Load.
        /// </summary>
        public enumErrorCodes LoadSyncForTempoChange(short nPlayerIndex, string strFilename)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoLoadSyncForTempoChange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strFilename);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Sync entry point combined with the EAX variant, with the same index mapping and code
        /// handling.
        /// </summary>
        public enumErrorCodes LoadSyncForEax(short nPlayerIndex, string strFilename)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoLoadSyncForEax(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strFilename);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nMediaFormat is narrowed to short. pBuffer and nBufferLength pass straight through; this
        /// wrapper neither copies nor checks the memory they describe.
        /// </summary>
        public enumErrorCodes LoadFromMemory(short nPlayerIndex, IntPtr pBuffer, int nBufferLength, enumMemoryMediaFormats nMediaFormat)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoLoadFromMemory(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), pBuffer, nBufferLength, (short)nMediaFormat);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Memory-load counterpart of LoadForTempoChange, with the same short cast of the media
        /// format.
        /// </summary>
        public enumErrorCodes LoadFromMemoryForTempoChange(short nPlayerIndex, IntPtr pBuffer, int nBufferLength, enumMemoryMediaFormats nMediaFormat)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoLoadFromMemoryForTempoChange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), pBuffer, nBufferLength, (short)nMediaFormat);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Memory-load counterpart of LoadForEax, with the buffer pointer and length forwarded
        /// unchanged.
        /// </summary>
        public enumErrorCodes LoadFromMemoryForEAX(short nPlayerIndex, IntPtr pBuffer, int nBufferLength, enumMemoryMediaFormats nMediaFormat)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoLoadFromMemoryForEAX(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), pBuffer, nBufferLength, (short)nMediaFormat);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Sync memory load, with arguments forwarded exactly as in LoadFromMemory.
        /// </summary>
        public enumErrorCodes LoadFromMemorySync(short nPlayerIndex, IntPtr pBuffer, int nBufferLength, enumMemoryMediaFormats nMediaFormat)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoLoadFromMemorySync(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), pBuffer, nBufferLength, (short)nMediaFormat);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Sync memory load through the tempo-change entry point.
        /// </summary>
        public enumErrorCodes LoadFromMemorySyncForTempoChange(short nPlayerIndex, IntPtr pBuffer, int nBufferLength, enumMemoryMediaFormats nMediaFormat)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoLoadFromMemorySyncForTempoChange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), pBuffer, nBufferLength, (short)nMediaFormat);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Sync memory load through the EAX entry point. It ends the group of twelve load methods
        /// that share the same code handling.
        /// </summary>
        public enumErrorCodes LoadFromMemorySyncForEAX(short nPlayerIndex, IntPtr pBuffer, int nBufferLength, enumMemoryMediaFormats nMediaFormat)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoLoadFromMemorySyncForEAX(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), pBuffer, nBufferLength, (short)nMediaFormat);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Starts playback through the engine. Any problem shows up only in the returned code,
        /// which is also kept in m_errorLast.
        /// </summary>
        public enumErrorCodes Play(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoPlay(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nFromPosition and nToPosition are forwarded as given. Nothing here checks that the start
        /// precedes the end.
        /// </summary>
        public enumErrorCodes PlayRange(short nPlayerIndex, int nFromPosition, int nToPosition)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoPlayRange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFromPosition, nToPosition);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Adds nLoopCount to the range arguments, also forwarded without a range check.
        /// </summary>
        public enumErrorCodes PlayRangeWithLoop(short nPlayerIndex, int nFromPosition, int nToPosition, int nLoopCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoPlayRangeWithLoop(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFromPosition, nToPosition, nLoopCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Takes only the player index and records the engine code.
        /// </summary>
        public enumErrorCodes PlayDisableLoop(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoPlayDisableLoop(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The transport commands from Stop to Forward each take only the mapped player index. They
        /// differ solely in the engine function they call.
        /// </summary>
        public enumErrorCodes Stop(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoStop(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Pause and Resume are separate engine calls. The wrapper keeps no paused state of its
        /// own.
        /// </summary>
        public enumErrorCodes Pause(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoPause(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Resume(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoResume(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Like the other transport calls, this holds no state here; position handling is left to
        /// the engine.
        /// </summary>
        public enumErrorCodes Rewind(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoRewind(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Forward(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoForward(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The position is an int, whereas PositionGet reports a double, so callers convert between
        /// the two themselves.
        /// </summary>
        public enumErrorCodes Seek(short nPlayerIndex, int nPosition)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoSeek(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nPosition);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Seeks by frame number rather than position. The frame count from FramesNumberGet gives
        /// the caller a bound to check against.
        /// </summary>
        public enumErrorCodes SeekToFrame(short nPlayerIndex, int nFrame)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoSeekToFrame(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFrame);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Relative frame step with no arguments beyond the player index. The same holds for
        /// SeekToNextFrame.
        /// </summary>
        public enumErrorCodes SeekToPreviousFrame(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoSeekToPreviousFrame(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SeekToNextFrame(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoSeekToNextFrame(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Moves the default video output to the new rectangle. MoveEx does the same for the output
        /// identified by nUniqueID.
        /// </summary>
        public enumErrorCodes Move(short nPlayerIndex, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMove(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nLeft, nTop, nWidth, nHeight);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nUniqueID selects which output is moved, matching the identifier used in CreateEx.
        /// </summary>
        public enumErrorCodes MoveEx(short nPlayerIndex, int nUniqueID, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoMoveEx(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueID, nLeft, nTop, nWidth, nHeight);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Shows or hides the default output according to bShow. ShowEx targets one output by
        /// nUniqueID.
        /// </summary>
        public enumErrorCodes Show(short nPlayerIndex, bool bShow)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoShow(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bShow);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ShowEx(short nPlayerIndex, int nUniqueID, bool bShow)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoShowEx(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueID, bShow);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Short count straight from the engine, with no player index and no m_errorLast update.
        /// </summary>
        public short AudioRendererDsDeviceGetCount()
        {
            return m_djStudio.DJ.VideoAudioRendererDsDeviceGetCount();
        }

        /// <summary>
        /// Takes a device index directly, without player mapping, and reads the description through
        /// the shared buffer.
        /// </summary>
        public string AudioRendererDsDeviceGetDesc(short nIndex)
        {
            return BufferResult(m_djStudio.DJ.VideoAudioRendererDsDeviceGetDescDotNet(nIndex, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        /// <summary>
        /// Returns the engine's short as is. Unlike AudioRendererDsDeviceSet, it records no code in
        /// m_errorLast.
        /// </summary>
        public short AudioRendererDsDeviceGet(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoAudioRendererDsDeviceGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// nIndex is forwarded unmapped, while the player index goes through
        /// GetInternalPlayerIndex.
        /// </summary>
        public enumErrorCodes AudioRendererDsDeviceSet(short nPlayerIndex, short nIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoAudioRendererDsDeviceSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIndex);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nDelay is passed as an int unchanged. Its meaning and range are left to the engine.
        /// </summary>
        public enumErrorCodes AudioRendererDelaySet(short nPlayerIndex, int nDelay)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoAudioRendererDelaySet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nDelay);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Delay comes back through ref, paired with the returned code.
        /// </summary>
        public enumErrorCodes AudioRendererDelayGet(short nPlayerIndex, ref int nDelay)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoAudioRendererDelayGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nDelay);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Short passthrough that does not touch m_errorLast.
        /// </summary>
        public short AudioRendererCustomModeGet(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoAudioRendererCustomModeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// nMode is already a short and goes to the engine unchanged.
        /// </summary>
        public enumErrorCodes AudioRendererCustomModeSet(short nPlayerIndex, short nMode)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoAudioRendererCustomModeSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nMode);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// A C# enum cast does not validate, so an engine value with no matching member still comes
        /// back as an enumAudioRendererModes holding that number.
        /// </summary>
        public enumAudioRendererModes AudioRendererModeGet(short nPlayerIndex)
        {
            return (enumAudioRendererModes)m_djStudio.DJ.VideoAudioRendererModeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// Sends the enum's numeric value narrowed to short.
        /// </summary>
        public enumErrorCodes AudioRendererModeSet(short nPlayerIndex, enumAudioRendererModes nMode)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoAudioRendererModeSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nMode);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Returns the int directly, unlike AudioRendererDelayGet, which uses ref plus a code. No
        /// code is stored here.
        /// </summary>
        public int AudioDelayGet(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoAudioDelayGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// The setter records the engine code, although its getter AudioDelayGet does not.
        /// </summary>
        public enumErrorCodes AudioDelaySet(short nPlayerIndex, int nDelay)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoAudioDelaySet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nDelay);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Bool passthrough with the player index mapped.
        /// </summary>
        public bool AudioMultiStreamCheck(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoAudioMultiStreamCheck(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// Int count straight from the engine. It gives the range of nStreamIndex values the caller
        /// passes to the name and select methods.
        /// </summary>
        public int AudioMultiStreamGetCount(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoAudioMultiStreamGetCount(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// nStreamIndex is forwarded unmapped, and the name comes back through the shared buffer.
        /// </summary>
        public string AudioMultiStreamGetName(short nPlayerIndex, int nStreamIndex)
        {
            return BufferResult(m_djStudio.DJ.VideoAudioMultiStreamGetNameDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nStreamIndex, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        /// <summary>
        /// Selects a stream by the same unmapped index used by AudioMultiStreamGetName.
        /// </summary>
        public enumErrorCodes AudioMultiStreamSelect(short nPlayerIndex, int nStreamIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoAudioMultiStreamSelect(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nStreamIndex);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// bStoreInMemory chooses the engine's storage option. The memory and temp-file getters
        /// below report on the result.
        /// </summary>
        public enumErrorCodes AudioTrackExtract(short nPlayerIndex, bool bStoreInMemory)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoAudioTrackExtract(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bStoreInMemory);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// A long from the engine with no code recorded.
        /// </summary>
        public long AudioTrackGetMemorySize(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoAudioTrackGetMemorySize(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// The address comes back as a long rather than an IntPtr. Convert it with new
        /// IntPtr(value) before using it as a pointer.
        /// </summary>
        public long AudioTrackGetMemoryPtr(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoAudioTrackGetMemoryPtr(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// The size is returned as an int, while AudioTrackGetMemorySize returns a long.
        /// </summary>
        public int AudioTrackGetTempFileSize(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoAudioTrackGetTempFileSize(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// Path read through the shared buffer, "" when the engine reports an error.
        /// </summary>
        public string AudioTrackGetTempFilePathname(short nPlayerIndex)
        {
            return BufferResult(m_djStudio.DJ.VideoAudioTrackGetTempFilePathnameDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        /// <summary>
        /// Abort and free are separate commands, each recording its own code.
        /// </summary>
        public enumErrorCodes AudioTrackExtractAbort(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoAudioTrackExtractAbort(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Takes only the player index and returns the engine's code.
        /// </summary>
        public enumErrorCodes AudioTrackFree(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoAudioTrackFree(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Enables or disables the adjustment through the engine. The enabled state is kept only in
        /// the engine, and ImageAdjustIsEnabled reads it back.
        /// </summary>
        public enumErrorCodes ImageAdjustEnable(short nPlayerIndex, bool bEnable)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoImageAdjustEnable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bEnable);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Bool passthrough that does not update m_errorLast.
        /// </summary>
        public bool ImageAdjustIsEnabled(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoImageAdjustIsEnabled(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// The property enum is narrowed to short, and the value comes back through ref.
        /// </summary>
        public enumErrorCodes ImageAdjustPropertyGet(short nPlayerIndex, enumVideoImageAdjustProps nProperty, ref int nValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoImageAdjustPropertyGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nProperty, ref nValue);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Same short cast of the property. Nothing here checks nValue against the engine's range.
        /// </summary>
        public enumErrorCodes ImageAdjustPropertySet(short nPlayerIndex, enumVideoImageAdjustProps nProperty, int nValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoImageAdjustPropertySet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nProperty, nValue);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Fills min, max, default and stepping in one call. Use these values to bound what is
        /// passed to ImageAdjustPropertySet.
        /// </summary>
        public enumErrorCodes ImageAdjustPropertyRangeGet(short nPlayerIndex, enumVideoImageAdjustProps nProperty, ref int nValueMin, ref int nValueMax, ref int nValueDefault, ref int nValueStepping)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoImageAdjustPropertyRangeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nProperty, ref nValueMin, ref nValueMax, ref nValueDefault, ref nValueStepping);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// FrameGrabberInit, the Exec methods and FrameGrabberExit are separate engine calls. This
        /// wrapper does not enforce their order.
        /// </summary>
        public enumErrorCodes FrameGrabberInit(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFrameGrabberInit(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nStopType is narrowed to short; the start, stop and frame-count ints are forwarded
        /// unchanged.
        /// </summary>
        public enumErrorCodes FrameGrabberExecToMemory(short nPlayerIndex, enumVideoGrabberStopTypes nStopType, int nStartPosition, int nStopPosition, int nNumberOfFrames)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFrameGrabberExecToMemory(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nStopType, nStartPosition, nStopPosition, nNumberOfFrames);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The output path, file-name prefix and format parameter are forwarded as given. Only
        /// nFormat and nStopType are cast to short.
        /// </summary>
        public enumErrorCodes FrameGrabberExecToFile(short nPlayerIndex, enumVideoGrabberStopTypes nStopType, int nStartPosition, int nStopPosition, int nNumberOfFrames, string strOutputPath, string strOutputFilenamePrefix, enumGraphicFormats nFormat, int nFormatParameter)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFrameGrabberExecToFile(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), (short)nStopType, nStartPosition, nStopPosition, nNumberOfFrames, strOutputPath, strOutputFilenamePrefix, (short)nFormat, nFormatParameter);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Width and height go to the engine unchanged, with no size check here.
        /// </summary>
        public enumErrorCodes FrameGrabberOutputResizeSet(short nPlayerIndex, int nOutputWidth, int nOutputHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFrameGrabberOutputResizeSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nOutputWidth, nOutputHeight);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Takes only the player index, with the usual code handling.
        /// </summary>
        public enumErrorCodes FrameGrabberExit(short nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFrameGrabberExit(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The enum cast does not validate, so an unexpected engine number survives as an
        /// enumFramesSet value.
        /// </summary>
        public enumFramesSet FrameGrabberResultsGetAvailableType(short nPlayerIndex)
        {
            return (enumFramesSet)m_djStudio.DJ.VideoFrameGrabberResultsGetAvailableType(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// Int count from the engine with no m_errorLast update. It bounds nFrameIndex for
        /// FrameGrabberResultsGetBitmap.
        /// </summary>
        public int FrameGrabberResultsGetBitmapsCount(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoFrameGrabberResultsGetBitmapsCount(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// File-result counterpart of the bitmap count, also returned raw.
        /// </summary>
        public int FrameGrabberResultsGetFilesCount(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoFrameGrabberResultsGetFilesCount(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// Returns the engine's IntPtr as is. This wrapper does not copy or release what it points
        /// to.
        /// </summary>
        public IntPtr FrameGrabberResultsGetBitmap(short nPlayerIndex, int nFrameIndex)
        {
            return m_djStudio.DJ.VideoFrameGrabberResultsGetBitmap(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFrameIndex);
        }

        /// <summary>
        /// The pixel is read as an int and converted by ColorFromInt. m_errorLast is not set, so a
        /// failure cannot be told apart from a real colour here.
        /// </summary>
        public Color FrameGrabberResultsGetPixelColor(short nPlayerIndex, int nFrameIndex, int X, int Y)
        {
            return ColorFromInt(m_djStudio.DJ.VideoFrameGrabberResultsGetPixelColor(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFrameIndex, X, Y));
        }

        /// <summary>
        /// nFrameIndex is forwarded unchanged, and the pathname comes through the shared buffer.
        /// </summary>
        public string FrameGrabberResultsGetFilePathname(short nPlayerIndex, int nFrameIndex)
        {
            return BufferResult(m_djStudio.DJ.VideoFrameGrabberResultsGetFilePathnameDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFrameIndex, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        /// <summary>
        /// Has no player index; the count arrives through ref alongside the returned code.
        /// </summary>
        public enumErrorCodes FullscreenMonitorCountGet(ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFullscreenMonitorCountGet(ref nCount);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Takes a monitor index without player mapping. The name is read through the shared
        /// buffer.
        /// </summary>
        public string FullscreenMonitorNameGet(int nMonitorIndex)
        {
            return BufferResult(m_djStudio.DJ.VideoFullscreenMonitorNameGetDotNet(nMonitorIndex, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        /// <summary>
        /// Four ints through ref, valid together only when the returned code is ERR_NOERROR.
        /// </summary>
        public enumErrorCodes FullscreenMonitorPositionGet(int nMonitorIndex, ref int nLeft, ref int nTop, ref int nWidth, ref int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFullscreenMonitorPositionGet(nMonitorIndex, ref nLeft, ref nTop, ref nWidth, ref nHeight);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Bool passthrough combining a mapped player index with an unmapped monitor index.
        /// </summary>
        public bool FullscreenMonitorIsActivated(short nPlayerIndex, int nMonitorIndex)
        {
            return m_djStudio.DJ.VideoFullscreenMonitorIsActivated(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nMonitorIndex);
        }

        /// <summary>
        /// bActivate is forwarded as is, so the same method both turns the monitor on and off.
        /// </summary>
        public enumErrorCodes FullscreenMonitorActivate(short nPlayerIndex, int nMonitorIndex, bool bActivate)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFullscreenMonitorActivate(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nMonitorIndex, bActivate);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The window handle is forwarded without checks, together with the monitor index.
        /// </summary>
        public enumErrorCodes FullscreenMonitorPredispose(short nPlayerIndex, int nMonitorIndex, IntPtr hWndTarget)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFullscreenMonitorPredispose(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nMonitorIndex, hWndTarget);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Same mapping as FullscreenMonitorActivate, with the code recorded.
        /// </summary>
        public enumErrorCodes FullscreenMonitorRemove(short nPlayerIndex, int nMonitorIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFullscreenMonitorRemove(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nMonitorIndex);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Turns the on-screen display on or off through the engine. OSDIsEnabled reads the setting
        /// back.
        /// </summary>
        public enumErrorCodes OSDEnable(short nPlayerIndex, bool bEnable)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDEnable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bEnable);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Bool passthrough; m_errorLast is untouched.
        /// </summary>
        public bool OSDIsEnabled(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoOSDIsEnabled(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// The key colour comes back as an int and is converted by ColorFromInt. No code is stored.
        /// </summary>
        public Color OSDKeyColorGet(short nPlayerIndex)
        {
            return ColorFromInt(m_djStudio.DJ.VideoOSDKeyColorGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex)));
        }

        /// <summary>
        /// The Color is turned into the engine's int by ColorToInt before the call.
        /// </summary>
        public enumErrorCodes OSDKeyColorSet(short nPlayerIndex, Color colorKey)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDKeyColorSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), m_djStudio.ColorToInt(colorKey));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Returns the engine's int directly and does not set m_errorLast, unlike the Change
        /// methods. The font is copied by LogFontToDll into a local passed by ref, so the caller's
        /// LogFont is never modified.
        /// </summary>
        public int OSDItemTextAdd(short nPlayerIndex, string strText, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow, ADJ_LOGFONT LogFont, string strFacename, Color color, enumTextAlignment nAlignment)
        {
            JalteBex.ADJ_LOGFONT_DLL dllLogFont = LogFontToDll(LogFont);
            return m_djStudio.DJ.VideoOSDItemTextAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strText, fLeftPos, fTopPos, nAlpha, nZOrder, bShow, ref dllLogFont, strFacename, m_djStudio.ColorToInt(color), (short)nAlignment);
        }

        /// <summary>
        /// Like OSDItemTextAdd, but converts both the text and outline colours with ColorToInt and
        /// forwards nOutlineWidth as a short.
        /// </summary>
        public int OSDItemOutlineTextAdd(short nPlayerIndex, string strText, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow, ADJ_LOGFONT LogFont, string strFacename, Color colorText, Color colorOutline, enumTextAlignment nAlignment, short nOutlineWidth)
        {
            JalteBex.ADJ_LOGFONT_DLL dllLogFont = LogFontToDll(LogFont);
            return m_djStudio.DJ.VideoOSDItemOutlineTextAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strText, fLeftPos, fTopPos, nAlpha, nZOrder, bShow, ref dllLogFont, strFacename, m_djStudio.ColorToInt(colorText), m_djStudio.ColorToInt(colorOutline), (short)nAlignment, nOutlineWidth);
        }

        /// <summary>
        /// nItemUniqueId picks the item to change. The font goes through the same local copy as the
        /// Add methods.
        /// </summary>
        public enumErrorCodes OSDItemOutlineTextChange(short nPlayerIndex, int nItemUniqueId, string strText, ADJ_LOGFONT LogFont, string strFacename, Color colorText, Color colorOutline, enumTextAlignment nAlignment, short nOutlineWidth)
        {
            JalteBex.ADJ_LOGFONT_DLL dllLogFont = LogFontToDll(LogFont);
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemOutlineTextChange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, strText, ref dllLogFont, strFacename, m_djStudio.ColorToInt(colorText), m_djStudio.ColorToInt(colorOutline), (short)nAlignment, nOutlineWidth);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Plain-text counterpart of OSDItemOutlineTextChange, with a single colour.
        /// </summary>
        public enumErrorCodes OSDItemTextChange(short nPlayerIndex, int nItemUniqueId, string strText, ADJ_LOGFONT LogFont, string strFacename, Color color, enumTextAlignment nAlignment)
        {
            JalteBex.ADJ_LOGFONT_DLL dllLogFont = LogFontToDll(LogFont);
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemTextChange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, strText, ref dllLogFont, strFacename, m_djStudio.ColorToInt(color), (short)nAlignment);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// hBitmap is an int here, while OSDItemBitmapGet returns an IntPtr. The engine's int
        /// result is returned without recording a code.
        /// </summary>
        public int OSDItemBitmapAdd(short nPlayerIndex, int hBitmap, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow)
        {
            return m_djStudio.DJ.VideoOSDItemBitmapAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), hBitmap, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
        }

        /// <summary>
        /// Swaps the bitmap of an existing item, again taking the handle as an int.
        /// </summary>
        public enumErrorCodes OSDItemBitmapChange(short nPlayerIndex, int nItemUniqueId, int hBitmap)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemBitmapChange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, hBitmap);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The path is forwarded as given. Like the other Add methods, it returns an int rather
        /// than a code.
        /// </summary>
        public int OSDItemPictureFileAdd(short nPlayerIndex, string strPathname, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow)
        {
            return m_djStudio.DJ.VideoOSDItemPictureFileAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strPathname, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
        }

        /// <summary>
        /// Replaces the picture file of the item named by nItemUniqueId.
        /// </summary>
        public enumErrorCodes OSDItemPictureFileChange(short nPlayerIndex, int nItemUniqueId, string strPathname)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemPictureFileChange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, strPathname);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The buffer pointer and length go through unchanged, and the int result is not recorded.
        /// </summary>
        public int OSDItemPictureMemoryAdd(short nPlayerIndex, IntPtr pBuffer, int nBufferLength, float fLeftPos, float fTopPos, short nAlpha, int nZOrder, bool bShow)
        {
            return m_djStudio.DJ.VideoOSDItemPictureMemoryAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), pBuffer, nBufferLength, fLeftPos, fTopPos, nAlpha, nZOrder, bShow);
        }

        /// <summary>
        /// Memory counterpart of OSDItemPictureFileChange.
        /// </summary>
        public enumErrorCodes OSDItemPictureMemoryChange(short nPlayerIndex, int nItemUniqueId, IntPtr pBuffer, int nBufferLength)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemPictureMemoryChange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, pBuffer, nBufferLength);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The size arrives as floats and the colour is converted by ColorToInt. The int result is
        /// returned raw.
        /// </summary>
        public int OSDItemRectangleAdd(short nPlayerIndex, float fLeftPos, float fTopPos, float fWidth, float fHeight, short nAlpha, int nZOrder, bool bShow, Color color)
        {
            return m_djStudio.DJ.VideoOSDItemRectangleAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), fLeftPos, fTopPos, fWidth, fHeight, nAlpha, nZOrder, bShow, m_djStudio.ColorToInt(color));
        }

        /// <summary>
        /// Changes the rectangle's position, size and colour in one engine call.
        /// </summary>
        public enumErrorCodes OSDItemRectangleChange(short nPlayerIndex, int nItemUniqueId, float fLeftPos, float fTopPos, float fWidth, float fHeight, Color color)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemRectangleChange(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, fLeftPos, fTopPos, fWidth, fHeight, m_djStudio.ColorToInt(color));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nZOrder is forwarded unchanged. OSDItemZOrderGet reads it back through ref.
        /// </summary>
        public enumErrorCodes OSDItemZOrderSet(short nPlayerIndex, int nItemUniqueId, int nZOrder)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemZOrderSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, nZOrder);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemZOrderGet(short nPlayerIndex, int nItemUniqueId, ref int nZOrder)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemZOrderGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, ref nZOrder);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nAlpha is a short here, matching OSDItemAlphaGet.
        /// </summary>
        public enumErrorCodes OSDItemAlphaSet(short nPlayerIndex, int nItemUniqueId, short nAlpha)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemAlphaSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, nAlpha);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes OSDItemAlphaGet(short nPlayerIndex, int nItemUniqueId, ref short nAlpha)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemAlphaGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, ref nAlpha);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The engine fills the bitmap handle and original size through ref. The resize width and
        /// height go in by value.
        /// </summary>
        public enumErrorCodes OSDItemBitmapGet(short nPlayerIndex, int nItemUniqueId, ref IntPtr hBitmap, ref int nOriginalWidth, ref int nOriginalHeight, int nResizeWidth, int nResizeHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemBitmapGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, ref hBitmap, ref nOriginalWidth, ref nOriginalHeight, nResizeWidth, nResizeHeight);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Shows or hides a single item, leaving the overlay as a whole unaffected.
        /// </summary>
        public enumErrorCodes OSDItemShow(short nPlayerIndex, int nItemUniqueId, bool bShow)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemShow(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, bShow);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Float position forwarded unchanged.
        /// </summary>
        public enumErrorCodes OSDItemMove(short nPlayerIndex, int nItemUniqueId, float fLeftPos, float fTopPos)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemMove(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, fLeftPos, fTopPos);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Takes enumRectAlignment, narrowed to short. The text Add methods use a different enum,
        /// enumTextAlignment.
        /// </summary>
        public enumErrorCodes OSDItemChangeAlignment(short nPlayerIndex, int nItemUniqueId, enumRectAlignment nAlignment)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemChangeAlignment(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, (short)nAlignment);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Four floats through ref, with the code returned.
        /// </summary>
        public enumErrorCodes OSDItemRectGet(short nPlayerIndex, int nItemUniqueId, ref float fLeftPos, ref float fTopPos, ref float fRightPos, ref float fBottomPos)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemRectGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, ref fLeftPos, ref fTopPos, ref fRightPos, ref fBottomPos);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Same shape as OSDItemRectGet but through a separate engine call.
        /// </summary>
        public enumErrorCodes OSDItemGetNormRect(short nPlayerIndex, int nItemUniqueId, ref float fLeft, ref float fTop, ref float fRight, ref float fBottom)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemGetNormRect(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, ref fLeft, ref fTop, ref fRight, ref fBottom);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Removes the item by nItemUniqueId and records the engine's code.
        /// </summary>
        public enumErrorCodes OSDItemRemove(short nPlayerIndex, int nItemUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemRemove(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The flag arrives as a ref int rather than a bool, so any nonzero value must be
        /// interpreted by the caller.
        /// </summary>
        public enumErrorCodes OSDItemIsOnVisibleArea(short nPlayerIndex, int nItemUniqueId, ref int bIsOnVisibleArea)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemIsOnVisibleArea(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, ref bIsOnVisibleArea);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Integer pixel offsets forwarded unchanged.
        /// </summary>
        public enumErrorCodes OSDItemScrollByPixels(short nPlayerIndex, int nItemUniqueId, int xOffset, int yOffset)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemScrollByPixels(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, xOffset, yOffset);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The direction is narrowed to short; the speed is already a short.
        /// </summary>
        public enumErrorCodes OSDItemMovementSet(short nPlayerIndex, int nItemUniqueId, enumOSDAutoMoveDirection nDirection, short nSpeedInPixPerSec)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoOSDItemMovementSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nItemUniqueId, (short)nDirection, nSpeedInPixPerSec);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Short count from the engine, returned raw. It gives the caller the range of
        /// nFilterIndex.
        /// </summary>
        public short FiltersInGraphGetCount(short nPlayerIndex)
        {
            return m_djStudio.DJ.VideoFiltersInGraphGetCount(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        /// <summary>
        /// The filter name comes through the shared buffer and is "" on error.
        /// </summary>
        public string FiltersInGraphGetName(short nPlayerIndex, int nFilterIndex)
        {
            return BufferResult(m_djStudio.DJ.VideoFiltersInGraphGetNameDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFilterIndex, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        /// <summary>
        /// Same buffer path; the text is whatever the engine writes.
        /// </summary>
        public string FiltersInGraphGetClsid(short nPlayerIndex, int nFilterIndex)
        {
            return BufferResult(m_djStudio.DJ.VideoFiltersInGraphGetClsidDotNet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFilterIndex, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        /// <summary>
        /// Bool passthrough with no code recorded.
        /// </summary>
        public bool FiltersInGraphHasPropertyPage(short nPlayerIndex, int nFilterIndex)
        {
            return m_djStudio.DJ.VideoFiltersInGraphHasPropertyPage(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFilterIndex);
        }

        /// <summary>
        /// Asks the engine to show the page and returns its code.
        /// </summary>
        public enumErrorCodes FiltersInGraphShowPropertyPage(short nPlayerIndex, int nFilterIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoFiltersInGraphShowPropertyPage(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nFilterIndex);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nUniqueID selects the output and nFormat is narrowed to short. The path and format
        /// parameter are forwarded as given.
        /// </summary>
        public enumErrorCodes ScreenshotSaveToFile(short nPlayerIndex, int nUniqueID, string strPathname, enumGraphicFormats nFormat, int nFormatParameter)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoScreenshotSaveToFile(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueID, strPathname, (short)nFormat, nFormatParameter);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Global switch with no player index and no result.
        /// </summary>
        public void DisableVMR7(bool bDisable)
        {
            m_djStudio.DJ.VideoDisableVMR7(bDisable);
        }

        /// <summary>
        /// Attach and detach both take the mixer's nMixerUniqueId unchanged.
        /// </summary>
        public enumErrorCodes AttachToVideoMixer(short nPlayerIndex, int nMixerUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoAttachToVideoMixer(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nMixerUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Forwards the bool and records the engine code.
        /// </summary>
        public enumErrorCodes VideoStreamKeepAspectRatio(short nPlayerIndex, bool bKeepAspectRatio)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoStreamKeepAspectRatio(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bKeepAspectRatio);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Same single-bool shape as VideoStreamKeepAspectRatio.
        /// </summary>
        public enumErrorCodes VideoStreamSendToActiveMovieWin(short nPlayerIndex, bool bSend)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoStreamSendToActiveMovieWin(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bSend);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Mirrors AttachToVideoMixer with the same identifier.
        /// </summary>
        public enumErrorCodes DetachFromVideoMixer(short nPlayerIndex, int nMixerUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoDetachFromVideoMixer(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nMixerUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Adds an output window under nUniqueID with the given handle and rectangle. The other
        /// VideoWindow methods address that window by the same nUniqueID.
        /// </summary>
        public enumErrorCodes VideoWindowAdd(short nPlayerIndex, int nUniqueID, IntPtr hWndTarget, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoWindowAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueID, hWndTarget, nLeft, nTop, nWidth, nHeight);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Replaces the handle of the window identified by nUniqueID.
        /// </summary>
        public enumErrorCodes VideoWindowChangeTarget(short nPlayerIndex, int nUniqueID, IntPtr hWndTarget)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoWindowChangeTarget(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueID, hWndTarget);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The handle comes back through ref IntPtr, to be used only when the returned code is
        /// ERR_NOERROR.
        /// </summary>
        public enumErrorCodes VideoWindowGetHWND(short nPlayerIndex, int nUniqueID, ref IntPtr hWnd)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoWindowGetHWND(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueID, ref hWnd);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Repositions the window identified by nUniqueID.
        /// </summary>
        public enumErrorCodes VideoWindowMove(short nPlayerIndex, int nUniqueID, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoWindowMove(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueID, nLeft, nTop, nWidth, nHeight);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Shows or hides the window by nUniqueID, with the usual code handling.
        /// </summary>
        public enumErrorCodes VideoWindowShow(short nPlayerIndex, int nUniqueID, bool bShow)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VideoWindowShow(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nUniqueID, bShow);
            return m_djStudio.m_errorLast;
        }
    }
}
