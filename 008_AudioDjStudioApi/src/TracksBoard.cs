/*
 * Wraps a tracks board, a child window that composes sound items on tracks and is bound to one
 * player, and exposes it to COM clients. Each public method forwards its arguments, with the
 * stored player index m_nPlayer, to the TrackBoard call of the same name on m_djStudio.DJ. Result
 * then stores the returned short code in the owner's shared m_errorLast. Init must run first,
 * because every member reads m_djStudio, and Create must run before the other calls, because it is
 * what sets m_nPlayer. Methods that return strings read the owner's shared szBuffer right after
 * the call, and enums, colors, booleans and fonts are converted to the forms the calls take.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach these
    /// members only through ITracksBoard. The Guid and ProgId fix the COM identity that registered
    /// clients use to create the object, so changing either one breaks those clients.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("1422D9E2-D4AB-4A56-B1C7-DBBC1417408C")]
    [ProgId("AudioDjStudioApi.TracksBoard.4")]
    public class TracksBoard : ITracksBoard
    {
        /// <summary>
        /// The owning object, set by Init, holds the shared error slot m_errorLast, the shared text
        /// buffer szBuffer and the conversion helpers. It stays null until Init runs, so calling
        /// any other member first throws NullReferenceException.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// The player the board is bound to. The tracks board callbacks are registered on the
        /// engine id m_nPlayer + 2000.
        /// </summary>
        internal short m_nPlayer;

        /// <summary>
        /// COM creation needs a public parameterless constructor. This one does nothing, so the
        /// object is unusable until Init supplies the owner.
        /// </summary>
        public TracksBoard()
        {
        }
        /// <summary>
        /// Nothing stops a second call, which simply rebinds the board to another owner; m_nPlayer
        /// is left as it was.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        /// <summary>
        /// The code is written into the owner's m_errorLast rather than kept on this object. Every
        /// wrapper sharing that owner therefore overwrites the same slot, and the last call made
        /// wins. The cast accepts any short, including values with no named member in
        /// enumErrorCodes. The stored value is also returned, so callers can use either one.
        /// </summary>
        private enumErrorCodes Result(short nResult)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)nResult;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The text the engine has just written into the shared buffer, or "" on error.
        /// </summary>
        private string Text(short nResult)
        {
            // The buffer belongs to the owner and any later call that writes text into it
            // overwrites it, so the string is copied out at once. On failure the result is "",
            // which looks the same as a genuinely empty name; only m_errorLast tells the two
            // apart.
            return Result(nResult) == enumErrorCodes.ERR_NOERROR ? AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer) : "";
        }

        /// <summary>
        /// Builds the struct for the Set methods from a managed Font. Only height, weight and the
        /// three style flags are filled in. The face name is not stored here; the callers pass
        /// fontText.Name as a separate argument.
        /// </summary>
        private static JalteBex.ADJ_LOGFONT_DLL LogFont(Font font)
        {
            JalteBex.ADJ_LOGFONT_DLL logFont = new JalteBex.ADJ_LOGFONT_DLL();
            // Points are converted to pixels at a fixed 96 DPI. For example, 12 pt gives 12 * 96 /
            // 72 = 16 and 10 pt gives 13.33, which rounds to 13. The sign is negative because, in
            // the LOGFONT convention, a negative height means character height rather than cell
            // height.
            logFont.lfHeight = -(int)Math.Round(font.SizeInPoints * 96 / 72);
            // Only two weights are written, so any Bold font becomes 700 and everything else
            // becomes 400; intermediate weights cannot be sent.
            logFont.lfWeight = font.Bold ? 700 : 400;
            logFont.lfItalic = (byte)(font.Italic ? 1 : 0);
            logFont.lfUnderline = (byte)(font.Underline ? 1 : 0);
            logFont.lfStrikeOut = (byte)(font.Strikeout ? 1 : 0);
            return logFont;
        }

        /// <summary>
        /// Reverses LogFont for the Get methods, taking the face name from the char buffer filled
        /// by the same call. The size is read as pixels, so a 12 pt font sent as -16 comes back as
        /// a 16-pixel font, which is the same size at 96 DPI.
        /// </summary>
        private static Font FontFromLog(JalteBex.ADJ_LOGFONT_DLL logFont, char[] strName)
        {
            // A weight of 700 or more counts as bold, so a weight of 600 reported by the call
            // comes back as a regular font.
            FontStyle style = (logFont.lfWeight >= 700 ? FontStyle.Bold : 0) | (logFont.lfItalic != 0 ? FontStyle.Italic : 0)
                            | (logFont.lfUnderline != 0 ? FontStyle.Underline : 0) | (logFont.lfStrikeOut != 0 ? FontStyle.Strikeout : 0);
            // Abs treats positive and negative heights alike. Max(1, …) keeps a height of 0 from
            // reaching the Font constructor, which throws on a size of zero or less; such a font
            // comes back 1 pixel high.
            return new Font(AudioDjStudioApiObj.BufferToString(strName), Math.Max(1, Math.Abs(logFont.lfHeight)), style, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Creates the board as a child window of hWndParent and binds it to the given player,
        /// which then plays what the board composes.
        /// </summary>
        public enumErrorCodes Create(short nPlayerIndex, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, int nInitialDurationMs, int nTracks, Color colorParentBackColor)
        {
            // The caller's index is mapped through GetInternalPlayerIndex, and the mapped value is
            // stored before the create call runs. It is therefore kept even if creation fails, and
            // every later method on this board uses it. Until Create runs, m_nPlayer keeps its
            // default of 0.
            m_nPlayer = m_djStudio.GetInternalPlayerIndex(nPlayerIndex);
            // The parent's back color is converted with the owner's ColorToInt, like every color
            // this class sends.
            return Result(m_djStudio.DJ.TrackBoardCreate(m_nPlayer, hWndParent, nLeft, nTop, nWidth, nHeight, nInitialDurationMs, nTracks, m_djStudio.ColorToInt(colorParentBackColor)));
        }

        /// <summary>
        /// Renders the whole board into a file, in the format and with the encoder settings chosen
        /// on EncodeFormats.
        /// </summary>
        public enumErrorCodes ExportToFile(int nFrequency, int nChannels, string strPathname)
        {
            // Unlike the other wrappers, this one does not pass through Result; it returns
            // ExportToFileInternal's value directly. The literal arguments 0, 0 and -1 are fixed
            // for every board export, and the pathname goes through unchanged here.
            return m_djStudio.ExportToFileInternal(m_nPlayer, nFrequency, nChannels, 0, 0, -1, strPathname);
        }

        public enumErrorCodes CurrentDurationGet(ref int nDurationMs)
        {
            return Result(m_djStudio.DJ.TrackBoardCurrentDurationGet(m_nPlayer, ref nDurationMs));
        }

        public enumErrorCodes Destroy()
        {
            return Result(m_djStudio.DJ.TrackBoardDestroy(m_nPlayer));
        }

        public enumErrorCodes DisplayRangeGet(ref int nBeginPosInMs, ref int nEndPosInMs)
        {
            return Result(m_djStudio.DJ.TrackBoardDisplayRangeGet(m_nPlayer, ref nBeginPosInMs, ref nEndPosInMs));
        }

        public enumErrorCodes DisplayRangeSet(int nBeginPosInMs, int nEndPosInMs)
        {
            return Result(m_djStudio.DJ.TrackBoardDisplayRangeSet(m_nPlayer, nBeginPosInMs, nEndPosInMs));
        }

        public enumErrorCodes DisplayWidthGet(ref int nWidthInMs, ref int nWidthInPixels)
        {
            return Result(m_djStudio.DJ.TrackBoardDisplayWidthGet(m_nPlayer, ref nWidthInMs, ref nWidthInPixels));
        }

        public enumErrorCodes FreeMemory()
        {
            return Result(m_djStudio.DJ.TrackBoardFreeMemory(m_nPlayer));
        }

        public enumErrorCodes RectangleGet(enumTracksBoardRectangles nIdRectangle, int nFirstId, int nSecondId, ref int nLeft, ref int nTop, ref int nWidth, ref int nHeight)
        {
            // The rectangle enum is narrowed to short for the call. nFirstId and nSecondId are
            // passed through as given.
            return Result(m_djStudio.DJ.TrackBoardRectangleGet(m_nPlayer, (short)nIdRectangle, nFirstId, nSecondId, ref nLeft, ref nTop, ref nWidth, ref nHeight));
        }

        public enumErrorCodes ItemAmplitudeGet(int nUniqueId, ref float fAmplitude)
        {
            return Result(m_djStudio.DJ.TrackBoardItemAmplitudeGet(m_nPlayer, nUniqueId, ref fAmplitude));
        }

        public enumErrorCodes ItemAmplitudeSet(int nUniqueId, float fAmplitude, bool bAutoRefresh)
        {
            return Result(m_djStudio.DJ.TrackBoardItemAmplitudeSet(m_nPlayer, nUniqueId, fAmplitude, bAutoRefresh));
        }

        public enumErrorCodes ItemAttachAllInTrack(int nTrack)
        {
            return Result(m_djStudio.DJ.TrackBoardItemAttachAllInTrack(m_nPlayer, nTrack));
        }

        public enumErrorCodes ItemAttachToPrevious(int nUniqueId)
        {
            return Result(m_djStudio.DJ.TrackBoardItemAttachToPrevious(m_nPlayer, nUniqueId));
        }

        public enumErrorCodes ItemAttachToNext(int nUniqueId)
        {
            return Result(m_djStudio.DJ.TrackBoardItemAttachToNext(m_nPlayer, nUniqueId));
        }

        public enumErrorCodes ItemClone(int nUniqueId, int nTotalClones, bool bSameVolumePoints, bool bSameAmplitude, bool bSameFading)
        {
            return Result(m_djStudio.DJ.TrackBoardItemClone(m_nPlayer, nUniqueId, nTotalClones, bSameVolumePoints, bSameAmplitude, bSameFading));
        }

        public enumErrorCodes ItemCompose(int nUniqueId)
        {
            return Result(m_djStudio.DJ.TrackBoardItemCompose(m_nPlayer, nUniqueId));
        }

        public enumErrorCodes ItemDurationStretch(int nUniqueId, int nNewDurationMs)
        {
            return Result(m_djStudio.DJ.TrackBoardItemDurationStretch(m_nPlayer, nUniqueId, nNewDurationMs));
        }

        public enumErrorCodes ItemDurationGet(int nUniqueId, ref int nLoadedDurationMs, ref int nOriginalDurationMs)
        {
            return Result(m_djStudio.DJ.TrackBoardItemDurationGet(m_nPlayer, nUniqueId, ref nLoadedDurationMs, ref nOriginalDurationMs));
        }

        public string ItemFriendlyNameGet(int nUniqueId)
        {
            // nBuffLen starts at the full capacity of szBuffer and is passed by ref, so the call
            // knows how much room there is. Its updated value is never read back, because Text
            // decides where the string ends through BufferToString.
            int nBuffLen = m_djStudio.szBuffer.Length;
            return Text(m_djStudio.DJ.TrackBoardItemFriendlyNameGet(m_nPlayer, nUniqueId, m_djStudio.szBuffer, ref nBuffLen));
        }

        public enumErrorCodes ItemFriendlyNameSet(int nUniqueId, string strFriendlyName)
        {
            return Result(m_djStudio.DJ.TrackBoardItemFriendlyNameSet(m_nPlayer, nUniqueId, strFriendlyName));
        }

        public enumErrorCodes ItemIndexGet(int nUniqueId, ref int nIndex)
        {
            return Result(m_djStudio.DJ.TrackBoardItemIndexGet(m_nPlayer, nUniqueId, ref nIndex));
        }

        public enumErrorCodes ItemOffsetGet(int nUniqueId, ref int nOffsetMs)
        {
            return Result(m_djStudio.DJ.TrackBoardItemOffsetGet(m_nPlayer, nUniqueId, ref nOffsetMs));
        }

        public enumErrorCodes ItemOffsetSet(int nUniqueId, int nOffsetMs)
        {
            return Result(m_djStudio.DJ.TrackBoardItemOffsetSet(m_nPlayer, nUniqueId, nOffsetMs));
        }

        public enumErrorCodes ItemRemove(int nUniqueId)
        {
            return Result(m_djStudio.DJ.TrackBoardItemRemove(m_nPlayer, nUniqueId));
        }

        public enumErrorCodes ItemsCountGet(ref int nItems)
        {
            return Result(m_djStudio.DJ.TrackBoardItemsCountGet(m_nPlayer, ref nItems));
        }

        public enumErrorCodes ItemSelect(int nUniqueId)
        {
            return Result(m_djStudio.DJ.TrackBoardItemSelect(m_nPlayer, nUniqueId));
        }

        public enumErrorCodes ItemSoundFileAdd(string strFriendlyName, int nTrack, string strPathname, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId)
        {
            // Pathnames that are read go through CheckUnicodePathname with false; only Save and
            // SettingsSave pass true. nStartPositionMs and nEndPositionMs are forwarded unchanged,
            // and the new item's id comes back through nUniqueId.
            return Result(m_djStudio.DJ.TrackBoardItemSoundFileAdd(m_nPlayer, strFriendlyName, nTrack, m_djStudio.CheckUnicodePathname(strPathname, false), nOffsetMs, nStartPositionMs, nEndPositionMs, ref nUniqueId));
        }

        public enumErrorCodes ItemSoundFileLoadRangeGet(int nUniqueId, ref int nStartPositionMs, ref int nEndPositionMs)
        {
            return Result(m_djStudio.DJ.TrackBoardItemSoundFileLoadRangeGet(m_nPlayer, nUniqueId, ref nStartPositionMs, ref nEndPositionMs));
        }

        public enumErrorCodes ItemSoundFileLoadRangeSet(int nUniqueId, int nStartPositionMs, int nEndPositionMs, bool bAutoRefresh)
        {
            return Result(m_djStudio.DJ.TrackBoardItemSoundFileLoadRangeSet(m_nPlayer, nUniqueId, nStartPositionMs, nEndPositionMs, bAutoRefresh));
        }

        public enumErrorCodes ItemSoundFileRawAdd(string strFriendlyName, int nTrack, string strPathname, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels, int nOffsetMs, int nStartPositionMs, int nEndPositionMs, ref int nUniqueId)
        {
            // The encode mode enum is narrowed to short. The other format arguments (endianness,
            // frequency, channels) are forwarded as given.
            return Result(m_djStudio.DJ.TrackBoardItemSoundFileRawAdd(m_nPlayer, strFriendlyName, nTrack, m_djStudio.CheckUnicodePathname(strPathname, false), (short)nEncodeMode, bIsBigEndian, nFrequency, nChannels, nOffsetMs, nStartPositionMs, nEndPositionMs, ref nUniqueId));
        }

        public string ItemSoundFileTempPathGet(int nUniqueId)
        {
            int nBuffLen = m_djStudio.szBuffer.Length;
            // This uses the same shared-buffer pattern as ItemFriendlyNameGet: full capacity in,
            // text copied out only on success.
            return Text(m_djStudio.DJ.TrackBoardItemSoundFileTempPathGet(m_nPlayer, nUniqueId, m_djStudio.szBuffer, ref nBuffLen));
        }

        public enumErrorCodes ItemSpeechFileSet(int nUniqueId, string strPathname)
        {
            return Result(m_djStudio.DJ.TrackBoardItemSpeechFileSet(m_nPlayer, nUniqueId, m_djStudio.CheckUnicodePathname(strPathname, false)));
        }

        public enumErrorCodes ItemSpeechFromFileAdd(string strFriendlyName, int nTrack, string strPathname, int nVoice, bool bRemoveFinalSilence, int nOffsetMs, ref int nUniqueId)
        {
            return Result(m_djStudio.DJ.TrackBoardItemSpeechFromFileAdd(m_nPlayer, strFriendlyName, nTrack, m_djStudio.CheckUnicodePathname(strPathname, false), nVoice, bRemoveFinalSilence, nOffsetMs, ref nUniqueId));
        }

        public enumErrorCodes ItemSpeechFromStringAdd(string strFriendlyName, int nTrack, string strTextToSpeech, int nVoice, bool bRemoveFinalSilence, int nOffsetMs, ref int nUniqueId)
        {
            // The text to speak is passed as a plain string, without the pathname check that the
            // file variant above applies.
            return Result(m_djStudio.DJ.TrackBoardItemSpeechFromStringAdd(m_nPlayer, strFriendlyName, nTrack, strTextToSpeech, nVoice, bRemoveFinalSilence, nOffsetMs, ref nUniqueId));
        }

        public enumErrorCodes ItemSpeechStringSet(int nUniqueId, string strTextToSpeech)
        {
            return Result(m_djStudio.DJ.TrackBoardItemSpeechStringSet(m_nPlayer, nUniqueId, strTextToSpeech));
        }

        public string ItemSpeechTextGet(int nUniqueId, ref bool bIsFile)
        {
            int nBuffLen = m_djStudio.szBuffer.Length;
            // bIsFile is written by the same call as the text. On failure the text comes back as
            // "", but bIsFile keeps whatever the call left in it.
            return Text(m_djStudio.DJ.TrackBoardItemSpeechTextGet(m_nPlayer, nUniqueId, ref bIsFile, m_djStudio.szBuffer, ref nBuffLen));
        }

        public enumErrorCodes ItemSpeechVoiceGet(int nUniqueId, ref int nVoice)
        {
            return Result(m_djStudio.DJ.TrackBoardItemSpeechVoiceGet(m_nPlayer, nUniqueId, ref nVoice));
        }

        public enumErrorCodes ItemSpeechVoiceSet(int nUniqueId, int nVoice)
        {
            return Result(m_djStudio.DJ.TrackBoardItemSpeechVoiceSet(m_nPlayer, nUniqueId, nVoice));
        }

        public enumErrorCodes ItemSplit(int nUniqueId, int nPositionMs)
        {
            return Result(m_djStudio.DJ.TrackBoardItemSplit(m_nPlayer, nUniqueId, nPositionMs));
        }

        public enumErrorCodes ItemTrackGet(int nUniqueId, ref int nTrack)
        {
            return Result(m_djStudio.DJ.TrackBoardItemTrackGet(m_nPlayer, nUniqueId, ref nTrack));
        }

        public enumErrorCodes ItemTrackSet(int nUniqueId, int nTrack)
        {
            return Result(m_djStudio.DJ.TrackBoardItemTrackSet(m_nPlayer, nUniqueId, nTrack));
        }

        public enumErrorCodes ItemTypeGet(int nUniqueId, ref enumTracksBoardItemTypes nType)
        {
            short nTypeTmp = 0;
            // The call reports the type as a short, so it lands in a zero-initialised local and is
            // cast afterwards. The Result value is discarded because the same code is read back
            // from m_errorLast on return.
            Result(m_djStudio.DJ.TrackBoardItemTypeGet(m_nPlayer, nUniqueId, ref nTypeTmp));
            // The cast runs whatever the result. On failure nType therefore becomes the enum value
            // 0 unless the call wrote something else into the local.
            nType = (enumTracksBoardItemTypes)nTypeTmp;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemUniqueIdGet(int nItem, ref int nUniqueId)
        {
            return Result(m_djStudio.DJ.TrackBoardItemUniqueIdGet(m_nPlayer, nItem, ref nUniqueId));
        }

        public enumErrorCodes ItemVolumeFadingGet(int nUniqueId, bool bFadeIn, ref int nFadeLengthMs, ref enumVolumeCurves nCurveType, ref int nLeftX, ref int nLeftY, ref int nRightX, ref int nRightY)
        {
            short nCurveTypeTmp = 0;
            // This uses the same short-to-enum pattern as ItemTypeGet for the curve type. The fade
            // length and the four control-point coordinates are ints, so they pass straight
            // through by ref.
            Result(m_djStudio.DJ.TrackBoardItemVolumeFadingGet(m_nPlayer, nUniqueId, bFadeIn, ref nFadeLengthMs, ref nCurveTypeTmp, ref nLeftX, ref nLeftY, ref nRightX, ref nRightY));
            nCurveType = (enumVolumeCurves)nCurveTypeTmp;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemVolumeFadingRemove(int nUniqueId, bool bFadeIn, bool bAutoRefresh)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumeFadingRemove(m_nPlayer, nUniqueId, bFadeIn, bAutoRefresh));
        }

        public enumErrorCodes ItemVolumeFadingSet(int nUniqueId, bool bFadeIn, int nFadeLengthMs, enumVolumeCurves nCurveType, int nDesignerUniqueId, bool bAutoRefresh)
        {
            // The curve enum is narrowed to short, and nDesignerUniqueId is forwarded as given.
            // The Ex variant below takes the four control points directly instead.
            return Result(m_djStudio.DJ.TrackBoardItemVolumeFadingSet(m_nPlayer, nUniqueId, bFadeIn, nFadeLengthMs, (short)nCurveType, nDesignerUniqueId, bAutoRefresh));
        }

        public enumErrorCodes ItemVolumeFadingSetEx(int nUniqueId, bool bFadeIn, int nFadeLengthMs, enumVolumeCurves nCurveType, int nLeftX, int nLeftY, int nRightX, int nRightY, bool bAutoRefresh)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumeFadingSetEx(m_nPlayer, nUniqueId, bFadeIn, nFadeLengthMs, (short)nCurveType, nLeftX, nLeftY, nRightX, nRightY, bAutoRefresh));
        }

        public enumErrorCodes ItemVolumePointAdd(int nUniqueId, int nPositionMs, float fAmplitude, string strFriendlyName)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumePointAdd(m_nPlayer, nUniqueId, nPositionMs, fAmplitude, strFriendlyName));
        }

        public enumErrorCodes ItemVolumePointAmplitudeGet(int nUniqueId, int nIndex, ref float fAmplitude)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumePointAmplitudeGet(m_nPlayer, nUniqueId, nIndex, ref fAmplitude));
        }

        public enumErrorCodes ItemVolumePointAmplitudeSet(int nUniqueId, int nIndex, float fAmplitude, bool bAutoRefresh)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumePointAmplitudeSet(m_nPlayer, nUniqueId, nIndex, fAmplitude, bAutoRefresh));
        }

        public enumErrorCodes ItemVolumePointCountGet(int nUniqueId, ref int nCount)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumePointCountGet(m_nPlayer, nUniqueId, ref nCount));
        }

        public string ItemVolumePointFriendlyNameGet(int nUniqueId, int nIndex)
        {
            int nBuffLen = m_djStudio.szBuffer.Length;
            return Text(m_djStudio.DJ.TrackBoardItemVolumePointFriendlyNameGet(m_nPlayer, nUniqueId, nIndex, m_djStudio.szBuffer, ref nBuffLen));
        }

        public enumErrorCodes ItemVolumePointFriendlyNameSet(int nUniqueId, int nIndex, string strFriendlyName)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumePointFriendlyNameSet(m_nPlayer, nUniqueId, nIndex, strFriendlyName));
        }

        public enumErrorCodes ItemVolumePointPositionGet(int nUniqueId, int nIndex, ref int nPositionMs)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumePointPositionGet(m_nPlayer, nUniqueId, nIndex, ref nPositionMs));
        }

        public enumErrorCodes ItemVolumePointPositionSet(int nUniqueId, int nIndex, int nPositionMs, bool bAutoRefresh)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumePointPositionSet(m_nPlayer, nUniqueId, nIndex, nPositionMs, bAutoRefresh));
        }

        public enumErrorCodes ItemVolumePointRemove(int nUniqueId, int nIndex)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumePointRemove(m_nPlayer, nUniqueId, nIndex));
        }

        public enumErrorCodes ItemVolumePointsApply(int nUniqueId)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumePointsApply(m_nPlayer, nUniqueId));
        }

        public enumErrorCodes ItemVolumePointSelectedGet(int nUniqueId, ref int nIndex)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumePointSelectedGet(m_nPlayer, nUniqueId, ref nIndex));
        }

        public enumErrorCodes Load(string strPathname)
        {
            return Result(m_djStudio.DJ.TrackBoardLoad(m_nPlayer, m_djStudio.CheckUnicodePathname(strPathname, false)));
        }

        public enumErrorCodes MouseActionRectangleGet(int xPos, int yPos, ref enumTracksBoardRectangles nRectangle, ref int nTrack, ref int nItemUniqueId, ref int nItemVolumePointIndex)
        {
            short nRectangleTmp = 0;
            // Pixel coordinates go in, and the rectangle kind, track, item id and volume point
            // index come out. Only the rectangle needs the short temporary and cast; on failure it
            // becomes the enum value 0 unless the call wrote it.
            Result(m_djStudio.DJ.TrackBoardMouseActionRectangleGet(m_nPlayer, xPos, yPos, ref nRectangleTmp, ref nTrack, ref nItemUniqueId, ref nItemVolumePointIndex));
            nRectangle = (enumTracksBoardRectangles)nRectangleTmp;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Move(int nLeft, int nTop, int nWidth, int nHeight)
        {
            return Result(m_djStudio.DJ.TrackBoardMove(m_nPlayer, nLeft, nTop, nWidth, nHeight));
        }

        public enumErrorCodes PlayHeadLineWidthSet(int nWidthInPixels)
        {
            return Result(m_djStudio.DJ.TrackBoardPlayHeadLineWidthSet(m_nPlayer, nWidthInPixels));
        }

        public enumErrorCodes PlayHeadPositionGet(ref bool bPlayHeadAvailable, ref int nPosInMs)
        {
            return Result(m_djStudio.DJ.TrackBoardPlayHeadPositionGet(m_nPlayer, ref bPlayHeadAvailable, ref nPosInMs));
        }

        public enumErrorCodes PlayHeadPositionSet(bool bPlayHeadAvailable, int nPosInMs)
        {
            return Result(m_djStudio.DJ.TrackBoardPlayHeadPositionSet(m_nPlayer, bPlayHeadAvailable, nPosInMs));
        }

        public enumErrorCodes Refresh()
        {
            return Result(m_djStudio.DJ.TrackBoardRefresh(m_nPlayer));
        }

        public void RemoveInitialEmptySpace()
        {
            // The return type is void, so a failure here can only be seen by reading m_errorLast
            // afterwards. RemoveFinalUnusedSpace below behaves the same way.
            Result(m_djStudio.DJ.TrackBoardRemoveInitialEmptySpace(m_nPlayer));
        }

        public void RemoveFinalUnusedSpace()
        {
            Result(m_djStudio.DJ.TrackBoardRemoveFinalUnusedSpace(m_nPlayer));
        }

        public enumErrorCodes Save(string strPathname)
        {
            // Passing true here and in SettingsSave marks the two paths this class writes to;
            // every path that is read passes false.
            return Result(m_djStudio.DJ.TrackBoardSave(m_nPlayer, m_djStudio.CheckUnicodePathname(strPathname, true)));
        }

        public enumErrorCodes Scroll(bool bHorizontal, int nAmount)
        {
            return Result(m_djStudio.DJ.TrackBoardScroll(m_nPlayer, bHorizontal, nAmount));
        }

        public enumErrorCodes SetBackPictureFromFile(string strPathname, enumBitmapModes nMode)
        {
            // The bitmap mode enum is narrowed to short, which is the same conversion
            // SetBackPictureFromHandle uses for a bitmap handle.
            return Result(m_djStudio.DJ.TrackBoardSetBackPictureFromFile(m_nPlayer, m_djStudio.CheckUnicodePathname(strPathname, false), (short)nMode));
        }

        public enumErrorCodes SetBackPictureFromHandle(IntPtr hBitmap, enumBitmapModes nMode)
        {
            return Result(m_djStudio.DJ.TrackBoardSetBackPictureFromHandle(m_nPlayer, hBitmap, (short)nMode));
        }

        public enumErrorCodes SettingsLoad(string strPathname)
        {
            return Result(m_djStudio.DJ.TrackBoardSettingsLoad(m_nPlayer, m_djStudio.CheckUnicodePathname(strPathname, false)));
        }

        public enumErrorCodes SettingsRulersTimeFormatSet(bool bShowHour, int nNumberOfMsDigits, string strHourSeparator, string strMsSeparator, bool bRemoveZeroes)
        {
            // The separators and the digit count are forwarded unchecked, so any limits on them
            // are applied by the call, not here.
            return Result(m_djStudio.DJ.TrackBoardSettingsRulersTimeFormatSet(m_nPlayer, bShowHour, nNumberOfMsDigits, strHourSeparator, strMsSeparator, bRemoveZeroes));
        }

        public enumErrorCodes SettingsSave(string strPathname)
        {
            return Result(m_djStudio.DJ.TrackBoardSettingsSave(m_nPlayer, m_djStudio.CheckUnicodePathname(strPathname, true)));
        }

        public enumErrorCodes SetTrackerCursors(enumTrackerCursorModes nCursorMode, IntPtr hCursorResize, IntPtr hCursorPan)
        {
            // The cursor mode is narrowed to short; the two cursor handles pass through as given.
            return Result(m_djStudio.DJ.TrackBoardSetTrackerCursors(m_nPlayer, (short)nCursorMode, hCursorResize, hCursorPan));
        }

        public enumErrorCodes Show(bool bShow)
        {
            return Result(m_djStudio.DJ.TrackBoardShow(m_nPlayer, bShow));
        }

        public enumErrorCodes TrackAdd(int nIndex)
        {
            return Result(m_djStudio.DJ.TrackBoardTrackAdd(m_nPlayer, nIndex));
        }

        public enumErrorCodes TrackDurationGet(int nTrack, ref int nDurationMs)
        {
            return Result(m_djStudio.DJ.TrackBoardTrackDurationGet(m_nPlayer, nTrack, ref nDurationMs));
        }

        public enumErrorCodes TrackRemove(int nIndex)
        {
            return Result(m_djStudio.DJ.TrackBoardTrackRemove(m_nPlayer, nIndex));
        }

        public enumErrorCodes TracksCountGet(ref int nTracks)
        {
            return Result(m_djStudio.DJ.TrackBoardTracksCountGet(m_nPlayer, ref nTracks));
        }

        public enumErrorCodes ViewModeGet(ref enumTracksBoardViewModes nMode)
        {
            short nModeTmp = 0;
            Result(m_djStudio.DJ.TrackBoardViewModeGet(m_nPlayer, ref nModeTmp));
            nMode = (enumTracksBoardViewModes)nModeTmp;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ViewModeSet(enumTracksBoardViewModes nMode)
        {
            return Result(m_djStudio.DJ.TrackBoardViewModeSet(m_nPlayer, (short)nMode));
        }

        public enumErrorCodes ZoomIn(bool bHorizontal)
        {
            return Result(m_djStudio.DJ.TrackBoardZoomIn(m_nPlayer, bHorizontal));
        }

        public enumErrorCodes ZoomOut(bool bHorizontal)
        {
            return Result(m_djStudio.DJ.TrackBoardZoomOut(m_nPlayer, bHorizontal));
        }

        public enumErrorCodes ZoomToFullSound()
        {
            return Result(m_djStudio.DJ.TrackBoardZoomToFullSound(m_nPlayer));
        }

        public enumErrorCodes ItemMuteStateGet(int nUniqueId, ref bool bIsMuted)
        {
            return Result(m_djStudio.DJ.TrackBoardItemMuteStateGet(m_nPlayer, nUniqueId, ref bIsMuted));
        }

        public enumErrorCodes ItemMuteStateSet(int nUniqueId, bool bMuted)
        {
            return Result(m_djStudio.DJ.TrackBoardItemMuteStateSet(m_nPlayer, nUniqueId, bMuted));
        }

        public enumErrorCodes TrackMuteStateGet(int nTrack, ref bool bIsMuted)
        {
            return Result(m_djStudio.DJ.TrackBoardTrackMuteStateGet(m_nPlayer, nTrack, ref bIsMuted));
        }

        public enumErrorCodes TrackMuteStateSet(int nTrack, bool bMuted)
        {
            return Result(m_djStudio.DJ.TrackBoardTrackMuteStateSet(m_nPlayer, nTrack, bMuted));
        }

        public enumErrorCodes TrackLockStateGet(int nTrack, ref bool bIsLocked)
        {
            return Result(m_djStudio.DJ.TrackBoardTrackLockStateGet(m_nPlayer, nTrack, ref bIsLocked));
        }

        public enumErrorCodes TrackLockStateSet(int nTrack, bool bLocked)
        {
            return Result(m_djStudio.DJ.TrackBoardTrackLockStateSet(m_nPlayer, nTrack, bLocked));
        }

        public enumErrorCodes ItemLockStateGet(int nUniqueId, ref bool bIsLocked)
        {
            return Result(m_djStudio.DJ.TrackBoardItemLockStateGet(m_nPlayer, nUniqueId, ref bIsLocked));
        }

        public enumErrorCodes ItemLockStateSet(int nUniqueId, bool bLocked)
        {
            return Result(m_djStudio.DJ.TrackBoardItemLockStateSet(m_nPlayer, nUniqueId, bLocked));
        }

        public enumErrorCodes ItemSpeakerGet(int nUniqueId, ref enumSpeakers nSpeaker)
        {
            short nSpeakerTmp = 0;
            Result(m_djStudio.DJ.TrackBoardItemSpeakerGet(m_nPlayer, nUniqueId, ref nSpeakerTmp));
            nSpeaker = (enumSpeakers)nSpeakerTmp;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSpeakerSet(int nUniqueId, enumSpeakers nSpeaker)
        {
            return Result(m_djStudio.DJ.TrackBoardItemSpeakerSet(m_nPlayer, nUniqueId, (short)nSpeaker));
        }

        public enumErrorCodes SpeakersNumGet(ref int nSpeakers)
        {
            return Result(m_djStudio.DJ.TrackBoardSpeakersNumGet(m_nPlayer, ref nSpeakers));
        }

        public enumErrorCodes SpeakersNumSet(int nSpeakers)
        {
            return Result(m_djStudio.DJ.TrackBoardSpeakersNumSet(m_nPlayer, nSpeakers));
        }

        public enumErrorCodes ItemVolumePointCurveGet(int nUniqueId, int nIndex, ref enumVolumeCurves nCurveType, ref short nLeftX, ref short nLeftY, ref short nRightX, ref short nRightY)
        {
            short nCurveTypeTmp = 0;
            // The four coordinates are already shorts, so they go straight through by ref. Only
            // the curve type needs a temporary, and it is cast even when the call fails.
            Result(m_djStudio.DJ.TrackBoardItemVolumePointCurveGet(m_nPlayer, nUniqueId, nIndex, ref nCurveTypeTmp, ref nLeftX, ref nLeftY, ref nRightX, ref nRightY));
            nCurveType = (enumVolumeCurves)nCurveTypeTmp;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemVolumePointCurveSet(int nUniqueId, int nIndex, enumVolumeCurves nCurveType, int nDesignerUniqueId, bool bAutoRefresh)
        {
            return Result(m_djStudio.DJ.TrackBoardItemVolumePointCurveSet(m_nPlayer, nUniqueId, nIndex, (short)nCurveType, nDesignerUniqueId, bAutoRefresh));
        }

        public enumErrorCodes ItemVolumePointCurveSetEx(int nUniqueId, int nIndex, enumVolumeCurves nCurveType, short nLeftX, short nLeftY, short nRightX, short nRightY, bool bAutoRefresh)
        {
            // This is the explicit form of ItemVolumePointCurveSet: it takes the four
            // control-point coordinates as shorts instead of a designer id.
            return Result(m_djStudio.DJ.TrackBoardItemVolumePointCurveSetEx(m_nPlayer, nUniqueId, nIndex, (short)nCurveType, nLeftX, nLeftY, nRightX, nRightY, bAutoRefresh));
        }

        public enumErrorCodes ItemWaveColorsGet(int nUniqueId, ref Color colorWaveLineCenter, ref Color colorWaveLinePeak, ref Color colorVolumePointsLine, ref Color colorVolumePoints, ref Color colorVolumePointsSelected, ref Color colorAmplitudeLine)
        {
            int colorWaveLineCenterTmp = 0;
            int colorWaveLinePeakTmp = 0;
            int colorVolumePointsLineTmp = 0;
            int colorVolumePointsTmp = 0;
            int colorVolumePointsSelectedTmp = 0;
            int colorAmplitudeLineTmp = 0;
            // Each color comes back as an int into its own zero-initialised local, and all six are
            // converted afterwards.
            Result(m_djStudio.DJ.TrackBoardItemWaveColorsGet(m_nPlayer, nUniqueId, ref colorWaveLineCenterTmp, ref colorWaveLinePeakTmp, ref colorVolumePointsLineTmp, ref colorVolumePointsTmp, ref colorVolumePointsSelectedTmp, ref colorAmplitudeLineTmp));
            // Unlike SettingsScrollbarsGet, these conversions run whatever the result. On failure,
            // all six caller colors are overwritten from the locals, which stay 0 unless the call
            // wrote them.
            m_djStudio.IntToColor(colorWaveLineCenterTmp, ref colorWaveLineCenter);
            m_djStudio.IntToColor(colorWaveLinePeakTmp, ref colorWaveLinePeak);
            m_djStudio.IntToColor(colorVolumePointsLineTmp, ref colorVolumePointsLine);
            m_djStudio.IntToColor(colorVolumePointsTmp, ref colorVolumePoints);
            m_djStudio.IntToColor(colorVolumePointsSelectedTmp, ref colorVolumePointsSelected);
            m_djStudio.IntToColor(colorAmplitudeLineTmp, ref colorAmplitudeLine);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemWaveColorsSet(int nUniqueId, Color colorWaveLineCenter, Color colorWaveLinePeak, Color colorVolumePointsLine, Color colorVolumePoints, Color colorVolumePointsSelected, Color colorAmplitudeLine)
        {
            // Each of the six colors is converted with ColorToInt, in the same order that
            // ItemWaveColorsGet reads them.
            return Result(m_djStudio.DJ.TrackBoardItemWaveColorsSet(m_nPlayer, nUniqueId, m_djStudio.ColorToInt(colorWaveLineCenter), m_djStudio.ColorToInt(colorWaveLinePeak), m_djStudio.ColorToInt(colorVolumePointsLine), m_djStudio.ColorToInt(colorVolumePoints), m_djStudio.ColorToInt(colorVolumePointsSelected), m_djStudio.ColorToInt(colorAmplitudeLine)));
        }

        public void ClipboardDataAvailable(ref bool bDataAvailable)
        {
            // The return type is void, so the outcome is visible only through bDataAvailable and
            // m_errorLast.
            Result(m_djStudio.DJ.TrackBoardClipboardDataAvailable(m_nPlayer, ref bDataAvailable));
        }

        public enumErrorCodes ItemSoundFileFromClipboardPaste(int nTrack, int nOffsetMs)
        {
            return Result(m_djStudio.DJ.TrackBoardItemSoundFileFromClipboardPaste(m_nPlayer, nTrack, nOffsetMs));
        }

        public enumErrorCodes ItemPositionLockStateGet(int nUniqueId, ref bool bIsLocked)
        {
            return Result(m_djStudio.DJ.TrackBoardItemPositionLockStateGet(m_nPlayer, nUniqueId, ref bIsLocked));
        }

        public enumErrorCodes ItemPositionLockStateSet(int nUniqueId, bool bLocked)
        {
            return Result(m_djStudio.DJ.TrackBoardItemPositionLockStateSet(m_nPlayer, nUniqueId, bLocked));
        }

        public enumErrorCodes ControlIconAdd(ref int nUniqueId, IntPtr hIconStatus1, string strTextStatus1, IntPtr hIconStatus2, string strTextStatus2, int nReserved)
        {
            return Result(m_djStudio.DJ.TrackBoardControlIconAdd(m_nPlayer, ref nUniqueId, hIconStatus1, strTextStatus1, hIconStatus2, strTextStatus2, nReserved));
        }

        public enumErrorCodes ControlIconAddFromMemory(ref int nUniqueId, Byte[] pBufferStatus1, int nBufferLenStatus1, string strTextStatus1, Byte[] pBufferStatus2, int nBufferLenStatus2, string strTextStatus2, int nReserved)
        {
            // The arrays and their lengths are passed separately, and nothing here checks that a
            // length fits inside its array.
            return Result(m_djStudio.DJ.TrackBoardControlIconAddFromMemory(m_nPlayer, ref nUniqueId, pBufferStatus1, nBufferLenStatus1, strTextStatus1, pBufferStatus2, nBufferLenStatus2, strTextStatus2, nReserved));
        }

        public enumErrorCodes ControlIconAddFromFile(ref int nUniqueId, string strFileStatus1, string strTextStatus1, string strFileStatus2, string strTextStatus2, int nReserved)
        {
            // Both status icon paths go through CheckUnicodePathname; the status texts are passed
            // unchanged.
            return Result(m_djStudio.DJ.TrackBoardControlIconAddFromFile(m_nPlayer, ref nUniqueId, m_djStudio.CheckUnicodePathname(strFileStatus1, false), strTextStatus1, m_djStudio.CheckUnicodePathname(strFileStatus2, false), strTextStatus2, nReserved));
        }

        public enumErrorCodes ControlIconsAlignmentSet(bool bCenterHorizontally, bool bCenterVertically)
        {
            return Result(m_djStudio.DJ.TrackBoardControlIconsAlignmentSet(m_nPlayer, bCenterHorizontally, bCenterVertically));
        }

        public enumErrorCodes VerticalLineRemove(int nUniqueID)
        {
            return Result(m_djStudio.DJ.TrackBoardVerticalLineRemove(m_nPlayer, nUniqueID));
        }

        public enumErrorCodes VerticalLinePositionSet(int nUniqueID, int nPosInMs)
        {
            return Result(m_djStudio.DJ.TrackBoardVerticalLinePositionSet(m_nPlayer, nUniqueID, nPosInMs));
        }

        public enumErrorCodes VerticalLinePositionGet(int nUniqueID, ref int nPosInMs)
        {
            return Result(m_djStudio.DJ.TrackBoardVerticalLinePositionGet(m_nPlayer, nUniqueID, ref nPosInMs));
        }

        public enumErrorCodes VerticalLinesMouseMoveEnable(bool bEnable)
        {
            // The public name says Enable and Lines, while the wrapped call is
            // TrackBoardVerticalLineEnableMouseMove. This is a naming difference only.
            return Result(m_djStudio.DJ.TrackBoardVerticalLineEnableMouseMove(m_nPlayer, bEnable));
        }

        public enumErrorCodes VerticalLinesCountGet(ref int nCount)
        {
            short nCountTmp = 0;
            Result(m_djStudio.DJ.TrackBoardVerticalLineCountGet(m_nPlayer, ref nCountTmp));
            // The call reports the count as a short, so it is widened to int after the call,
            // whether or not the call succeeded.
            nCount = nCountTmp;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes VerticalLineUniqueIdGet(int nIndex, ref int nUniqueId)
        {
            // The index is narrowed with an unchecked cast, so values outside the short range
            // wrap; for example, 40000 becomes -25536.
            return Result(m_djStudio.DJ.TrackBoardVerticalLineUniqueIdGet(m_nPlayer, (short)nIndex, ref nUniqueId));
        }

        public enumErrorCodes VerticalLinesShow(bool bShow)
        {
            return Result(m_djStudio.DJ.TrackBoardVerticalLinesShow(m_nPlayer, bShow));
        }

        public string VerticalLineDescriptionGet(int nUniqueId)
        {
            int nBuffLen = m_djStudio.szBuffer.Length;
            // This uses the shared-buffer pattern again, wrapping
            // TrackBoardVerticalLineGetDescription; VerticalLineNameGet below does the same with
            // the name.
            return Text(m_djStudio.DJ.TrackBoardVerticalLineGetDescription(m_nPlayer, nUniqueId, m_djStudio.szBuffer, ref nBuffLen));
        }

        public enumErrorCodes VerticalLineDescriptionSet(int nUniqueId, string strDescription)
        {
            return Result(m_djStudio.DJ.TrackBoardVerticalLineSetDescription(m_nPlayer, nUniqueId, strDescription));
        }

        public string VerticalLineNameGet(int nUniqueId)
        {
            int nBuffLen = m_djStudio.szBuffer.Length;
            return Text(m_djStudio.DJ.TrackBoardVerticalLineGetName(m_nPlayer, nUniqueId, m_djStudio.szBuffer, ref nBuffLen));
        }

        public enumErrorCodes VerticalLineNameSet(int nUniqueId, string strFriendlyName)
        {
            return Result(m_djStudio.DJ.TrackBoardVerticalLineSetName(m_nPlayer, nUniqueId, strFriendlyName));
        }

        public enumErrorCodes ItemOffsetMove(int nUniqueId, int nOffsetMs)
        {
            return Result(m_djStudio.DJ.TrackBoardItemOffsetMove(m_nPlayer, nUniqueId, nOffsetMs));
        }

        public enumErrorCodes ItemSelectedGet(ref int nUniqueId)
        {
            return Result(m_djStudio.DJ.TrackBoardItemSelectedGet(m_nPlayer, ref nUniqueId));
        }

        public enumErrorCodes SettingsGeneralGet(ref TRACKSBOARD_GENERAL_SETTINGS settings)
        {
            return Result(m_djStudio.DJ.TrackBoardSettingsGeneralGet(m_nPlayer, ref settings));
        }

        public enumErrorCodes SettingsGeneralSet(TRACKSBOARD_GENERAL_SETTINGS settings)
        {
            return Result(m_djStudio.DJ.TrackBoardSettingsGeneralSet(m_nPlayer, ref settings));
        }

        public enumErrorCodes SettingsLoadFromMemory(System.IO.MemoryStream ms)
        {
            // GetBuffer returns the whole underlying array, which can be longer than the data, so
            // the true length is passed separately as ms.Length. Data is read from the start of
            // the array whatever the stream's Position is. GetBuffer throws
            // UnauthorizedAccessException for a stream built over a non-exposable array.
            return Result(m_djStudio.DJ.TrackBoardSettingsLoadFromBuffer(m_nPlayer, ms.GetBuffer(), (int)ms.Length));
        }

        public enumErrorCodes SettingsRulersGet(ref TRACKSBOARD_RULERS_SETTINGS settings, ref Font fontText)
        {
            JalteBex.ADJ_LOGFONT_DLL logFont = new JalteBex.ADJ_LOGFONT_DLL();
            // The face name is returned in this 256-char array; nNameLength tells the call its
            // capacity, and its updated value is not read back.
            char[] strName = new char[256];
            int nNameLength = strName.Length;
            // fontText is replaced only on success. On any error the caller's Font stays as it
            // was, while the settings struct has already been passed by ref to the call.
            if (Result(m_djStudio.DJ.TrackBoardSettingsRulersGet(m_nPlayer, ref settings, ref logFont, strName, ref nNameLength)) == enumErrorCodes.ERR_NOERROR)
                fontText = FontFromLog(logFont, strName);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SettingsRulersSet(TRACKSBOARD_RULERS_SETTINGS settings, Font fontText)
        {
            JalteBex.ADJ_LOGFONT_DLL logFont = LogFont(fontText);
            // LogFont leaves the face name out of the struct, so it travels as fontText.Name. A
            // null fontText throws NullReferenceException inside LogFont before the call is made.
            return Result(m_djStudio.DJ.TrackBoardSettingsRulersSet(m_nPlayer, ref settings, ref logFont, fontText.Name));
        }

        /// <summary>
        /// Reads the scrollbars' settings and converts them to managed types. On an engine error
        /// the caller's struct is left untouched.
        /// </summary>
        public enumErrorCodes SettingsScrollbarsGet(ref TRACKSBOARD_SCROLLBARS_SETTINGS settings)
        {
            JalteBex.TRACKSBOARD_SCROLLBARS_SETTINGS_DLL dllSettings = new JalteBex.TRACKSBOARD_SCROLLBARS_SETTINGS_DLL();
            // On an error this returns before any conversion, so the caller's struct keeps its
            // earlier values.
            if (Result(m_djStudio.DJ.TrackBoardSettingsScrollbarsGet(m_nPlayer, ref dllSettings)) != enumErrorCodes.ERR_NOERROR)
                return m_djStudio.m_errorLast;
            m_djStudio.IntToColor(dllSettings.colorBackground, ref settings.colorBackground);
            m_djStudio.IntToColor(dllSettings.colorThumb, ref settings.colorThumb);
            // Only exactly 1 reads as true. Any other nonzero value the call writes comes back as
            // false.
            settings.bVisibleTop = dllSettings.bVisibleTop == 1;
            settings.bVisibleBottom = dllSettings.bVisibleBottom == 1;
            settings.nSizeInPixels = dllSettings.nSizeInPixels;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SettingsScrollbarsSet(TRACKSBOARD_SCROLLBARS_SETTINGS settings)
        {
            // This builds the call's form of the settings: colors through ColorToInt, booleans as
            // 1 or 0 shorts, and the size copied unchanged.
            JalteBex.TRACKSBOARD_SCROLLBARS_SETTINGS_DLL dllSettings = new JalteBex.TRACKSBOARD_SCROLLBARS_SETTINGS_DLL();
            dllSettings.colorBackground = m_djStudio.ColorToInt(settings.colorBackground);
            dllSettings.colorThumb = m_djStudio.ColorToInt(settings.colorThumb);
            dllSettings.bVisibleTop = (short)(settings.bVisibleTop ? 1 : 0);
            dllSettings.bVisibleBottom = (short)(settings.bVisibleBottom ? 1 : 0);
            dllSettings.nSizeInPixels = settings.nSizeInPixels;
            return Result(m_djStudio.DJ.TrackBoardSettingsScrollbarsSet(m_nPlayer, ref dllSettings));
        }

        public enumErrorCodes SettingsWaveGet(ref TRACKSBOARD_WAVEFORM_SETTINGS settings)
        {
            // The waveform settings are passed by ref in their managed form, with no conversion
            // step, unlike the scrollbar settings.
            return Result(m_djStudio.DJ.TrackBoardSettingsWaveGet(m_nPlayer, ref settings));
        }

        public enumErrorCodes SettingsWaveSet(TRACKSBOARD_WAVEFORM_SETTINGS settings)
        {
            return Result(m_djStudio.DJ.TrackBoardSettingsWaveSet(m_nPlayer, ref settings));
        }

        public enumErrorCodes SettingsItemGet(ref TRACKSBOARD_ITEM_SETTINGS settings, ref Font fontText)
        {
            JalteBex.ADJ_LOGFONT_DLL logFont = new JalteBex.ADJ_LOGFONT_DLL();
            char[] strName = new char[256];
            int nNameLength = strName.Length;
            // This uses the same pattern as SettingsRulersGet: the font is rebuilt from the struct
            // and name buffer only when the call succeeds.
            if (Result(m_djStudio.DJ.TrackBoardSettingsItemGet(m_nPlayer, ref settings, ref logFont, strName, ref nNameLength)) == enumErrorCodes.ERR_NOERROR)
                fontText = FontFromLog(logFont, strName);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SettingsItemSet(TRACKSBOARD_ITEM_SETTINGS settings, Font fontText)
        {
            JalteBex.ADJ_LOGFONT_DLL logFont = LogFont(fontText);
            // As in SettingsRulersSet, the face name goes separately as fontText.Name, and a null
            // font throws before the call.
            return Result(m_djStudio.DJ.TrackBoardSettingsItemSet(m_nPlayer, ref settings, ref logFont, fontText.Name));
        }

        /// <summary>
        /// The vertical line's settings have no fields yet, so the engine gets an empty engine-form
        /// struct.
        /// </summary>
        public enumErrorCodes VerticalLineAdd(string strFriendlyName, string strDescription, int nPositionInMs, WANALYZER_VERTICAL_LINE settings, ref int nUniqueID)
        {
            JalteBex.WANALYZER_VERTICAL_LINE_DLL dllSettings = new JalteBex.WANALYZER_VERTICAL_LINE_DLL();
            return Result(m_djStudio.DJ.TrackBoardVerticalLineAdd(m_nPlayer, strFriendlyName, strDescription, nPositionInMs, ref dllSettings, ref nUniqueID));
        }

        public enumErrorCodes VerticalLineParamsSet(int nUniqueID, WANALYZER_VERTICAL_LINE settings)
        {
            JalteBex.WANALYZER_VERTICAL_LINE_DLL dllSettings = new JalteBex.WANALYZER_VERTICAL_LINE_DLL();
            return Result(m_djStudio.DJ.TrackBoardVerticalLineSetParams(m_nPlayer, nUniqueID, ref dllSettings));
        }

        public enumErrorCodes VerticalLineParamsGet(int nUniqueID, ref WANALYZER_VERTICAL_LINE settings)
        {
            JalteBex.WANALYZER_VERTICAL_LINE_DLL dllSettings = new JalteBex.WANALYZER_VERTICAL_LINE_DLL();
            return Result(m_djStudio.DJ.TrackBoardVerticalLineGetParams(m_nPlayer, nUniqueID, ref dllSettings));
        }
    }
}
