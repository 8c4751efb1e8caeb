/*
 * Reads tag metadata from a sound file or a loaded player, for COM clients. An Analyze call parses
 * the tags and returns the tag formats found as enumTagAvailable flags. The public getters then
 * ask for fields, frame texts, numbers, pictures or raw data of one format. Nearly every getter
 * maps to a few private helpers that pass a format flag, a frame id string, an index and an info
 * code to the engine. All helpers except Count record the engine's answer in the owner's
 * m_errorLast. Text comes back through new local char arrays rather than the owner's shared
 * buffer.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// Registered for COM under this Guid and ProgId; with no class interface, clients call it
    /// through ITagsReaderMan.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("BD6B4348-CDE4-4DD4-A669-3369508D9CFF")]
    [ProgId("AudioDjStudioApi.TagsReaderMan.4")]
    public class TagsReaderMan : ITagsReaderMan
    {
        /// <summary>
        /// Owner set by Init; null until then, and every method dereferences it, so calls made
        /// before Init throw NullReferenceException.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public TagsReaderMan()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        /// <summary>
        /// The engine's frame getters take the tag format as one bit of enumTagAvailable; 0 asks
        /// for the common fields of every format.
        /// </summary>
        private const enumTagAvailable ALL_FORMATS = 0;

        /// <summary>
        /// The info code that asks for a frame's own text rather than one of its enumId3v2FrameInfo
        /// parts.
        /// </summary>
        private const int FRAME_TEXT = -1;

        /// <summary>
        /// Stores the engine's answer as the owner's last error and returns it, so a caller's
        /// returned code and m_errorLast always agree for calls routed here.
        /// </summary>
        private enumErrorCodes Result(int nResult)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)nResult;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The engine writes the text into strValue and returns 0, or an error code and no text.
        /// </summary>
        private string StringResult(int nResult, char[] strValue)
        {
            // Only ERR_NOERROR yields the buffer text; any other code gives "", and the code is
            // left in m_errorLast.
            return Result(nResult) == enumErrorCodes.ERR_NOERROR ? AudioDjStudioApiObj.BufferToString(strValue) : "";
        }

        /// <summary>
        /// The engine returns either a negative error code or the set of formats found. A negative
        /// value is stored as the error and turns into 0, meaning no formats. Any other value
        /// stores ERR_NOERROR and is returned as enumTagAvailable flags.
        /// </summary>
        private enumTagAvailable Analyzed(int nResult)
        {
            Result(nResult < 0 ? nResult : (int)enumErrorCodes.ERR_NOERROR);
            return nResult < 0 ? 0 : (enumTagAvailable)nResult;
        }

        /// <summary>
        /// Passing "" asks for the number of distinct frames in the format, while a frame id asks
        /// for how many frames carry that id. The answer goes back directly, and m_errorLast is not
        /// set.
        /// </summary>
        private Int16 Count(enumTagAvailable nFormat, String strFrameId)
        {
            return m_djStudio.DJ.TagsFramesCountGet((short)nFormat, strFrameId);
        }

        private String FrameId(enumTagAvailable nFormat, int nFrameIndex)
        {
            // Each call gets a new 256-character buffer, so frame ids are never read from the
            // owner's shared szBuffer and cannot clash with other wrappers' text.
            System.Char[] strValue = new Char[256];
            return StringResult(m_djStudio.DJ.TagsFrameIdGetDotNet((short)nFormat, nFrameIndex, strValue, strValue.Length), strValue);
        }

        /// <summary>
        /// nInfo is either FRAME_TEXT, for the frame's own text, or a cast enum value that picks
        /// one part of the frame. The 10240-character buffer is the most text one call can return.
        /// </summary>
        private String Text(enumTagAvailable nFormat, String strFrameId, int nIndex, int nInfo)
        {
            System.Char[] strValue = new Char[10240];
            return StringResult(m_djStudio.DJ.TagsFrameTextGetDotNet((short)nFormat, strFrameId, nIndex, (short)nInfo, strValue, strValue.Length), strValue);
        }

        /// <summary>
        /// nField is the int value of whichever enum the caller used: enumTagFields, enumMp4Frames,
        /// enumOggFrames, enumBextChunkField or enumCartChunkTextField.
        /// </summary>
        private String Field(enumTagAvailable nFormat, int nField)
        {
            System.Char[] strValue = new Char[10240];
            return StringResult(m_djStudio.DJ.TagsFieldGetDotNet((short)nFormat, (short)nField, strValue, strValue.Length), strValue);
        }

        /// <summary>
        /// The engine fills two ints whose meaning depends on the frame and on nInfo; the public
        /// callers below keep the ones they need and drop the rest.
        /// </summary>
        private enumErrorCodes Number(enumTagAvailable nFormat, String strFrameId, int nIndex, int nInfo, ref int nValue1, ref int nValue2)
        {
            return Result(m_djStudio.DJ.TagsFrameNumberGet((short)nFormat, strFrameId, nIndex, (short)nInfo, ref nValue1, ref nValue2));
        }

        /// <summary>
        /// The graphic format and its parameter are narrowed or passed as given; the non-picture
        /// frames call this with 0 for both.
        /// </summary>
        private enumErrorCodes DataFile(enumTagAvailable nFormat, String strFrameId, int nIndex, String strPathname, enumGraphicFormats nFormatGraphic, int nFormatParameter)
        {
            return Result(m_djStudio.DJ.TagsFrameDataFileGet((short)nFormat, strFrameId, nIndex, strPathname, (short)nFormatGraphic, nFormatParameter));
        }

        /// <summary>
        /// The handle and the original size come back through ref parameters, and the resize values
        /// go in as given.
        /// </summary>
        private enumErrorCodes Bitmap(enumTagAvailable nFormat, String strFrameId, int nIndex, ref IntPtr hBitmap, ref int nOriginalWidth,
                                      ref int nOriginalHeight, int nResizeWidth, int nResizeHeight)
        {
            return Result(m_djStudio.DJ.TagsFrameBitmapGet((short)nFormat, strFrameId, nIndex, ref hBitmap, ref nOriginalWidth, ref nOriginalHeight, nResizeWidth, nResizeHeight));
        }

        private enumErrorCodes DataSize(enumTagAvailable nFormat, String strFrameId, int nIndex, ref int nSize)
        {
            return Result(m_djStudio.DJ.TagsFrameDataSizeGet((short)nFormat, strFrameId, nIndex, ref nSize));
        }

        /// <summary>
        /// nBufferLength is a by-value copy that is sent by ref, so any length the engine writes
        /// back stays in this method and never reaches the caller.
        /// </summary>
        private enumErrorCodes Data(enumTagAvailable nFormat, String strFrameId, int nIndex, IntPtr buffer, int nBufferLength)
        {
            return Result(m_djStudio.DJ.TagsFrameDataGet((short)nFormat, strFrameId, nIndex, buffer, ref nBufferLength));
        }

        /// <summary>
        /// Uses info 0, whose first value is the picture type and whose second is discarded.
        /// nPictureType changes only on success, and the returned code is the one Number stored.
        /// </summary>
        private enumErrorCodes PictureType(enumTagAvailable nFormat, String strFrameId, int nIndex, ref enumId3v2PictureType nPictureType)
        {
            int nType = 0, nUnused = 0;
            if (Number(nFormat, strFrameId, nIndex, 0, ref nType, ref nUnused) == enumErrorCodes.ERR_NOERROR)
                nPictureType = (enumId3v2PictureType)nType;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Must run before the getters; they read whatever tags the engine parsed last, which is
        /// either this file or the player from ALL_AnalyzeSoundOnPlayer.
        /// </summary>
        public enumTagAvailable ALL_AnalyzeSoundFile(String strPathname)
        {
            return Analyzed(m_djStudio.DJ.TagsAnalyzeFile(strPathname));
        }

        /// <summary>
        /// The public player index goes through the owner's GetInternalPlayerIndex before the
        /// engine sees it.
        /// </summary>
        public enumTagAvailable ALL_AnalyzeSoundOnPlayer(Int16 nPlayerIndex)
        {
            return Analyzed(m_djStudio.DJ.TagsAnalyzePlayer(m_djStudio.GetInternalPlayerIndex(nPlayerIndex)));
        }

        /// <summary>
        /// Uses format 0, so the field is taken from whichever tags the engine found rather than
        /// from one named format.
        /// </summary>
        public String ALL_CommonFrameGet(enumTagFields nField) { return Field(ALL_FORMATS, (int)nField); }

        /// <summary>
        /// The empty frame id makes Count return the number of distinct WMA frames, which is the
        /// bound for the indexes taken by WMA_UniqueFramesIdGet.
        /// </summary>
        public Int16 WMA_UniqueFramesCountGet() { return Count(enumTagAvailable.TAG_AVAILABLE_WMA, ""); }

        public String WMA_UniqueFramesIdGet(int nFrameIndex) { return FrameId(enumTagAvailable.TAG_AVAILABLE_WMA, nFrameIndex); }

        /// <summary>
        /// Index 0 with FRAME_TEXT returns the whole text of the first frame with that id.
        /// </summary>
        public String WMA_TextFrameGet(String strFrameId) { return Text(enumTagAvailable.TAG_AVAILABLE_WMA, strFrameId, 0, FRAME_TEXT); }

        /// <summary>
        /// The WMA picture calls all share the frame id "WM/Picture" and pick one picture by index,
        /// below this count.
        /// </summary>
        public Int16 WMA_PictureFrameCountGet() { return Count(enumTagAvailable.TAG_AVAILABLE_WMA, "WM/Picture"); }

        public enumErrorCodes WMA_PictureFrameFileGet(int nIndex, String strPathname, enumGraphicFormats nFormat, int nFormatParameter)
        {
            return DataFile(enumTagAvailable.TAG_AVAILABLE_WMA, "WM/Picture", nIndex, strPathname, nFormat, nFormatParameter);
        }

        /// <summary>
        /// nInfo is cast to int and goes through as the info code, so the ID3v2 info enum also
        /// selects parts of WMA pictures.
        /// </summary>
        public String WMA_PictureFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo) { return Text(enumTagAvailable.TAG_AVAILABLE_WMA, "WM/Picture", nIndex, (int)nInfo); }

        public enumErrorCodes WMA_PictureFrameBitmapGet(int nIndex, ref IntPtr hBitmap, ref int nOriginalWidth,
                                                        ref int nOriginalHeight, int nResizeWidth, int nResizeHeight)
        {
            return Bitmap(enumTagAvailable.TAG_AVAILABLE_WMA, "WM/Picture", nIndex, ref hBitmap, ref nOriginalWidth, ref nOriginalHeight, nResizeWidth, nResizeHeight);
        }

        public enumErrorCodes WMA_PictureFrameTypeGet(int nIndex, ref enumId3v2PictureType nPictureType)
        {
            return PictureType(enumTagAvailable.TAG_AVAILABLE_WMA, "WM/Picture", nIndex, ref nPictureType);
        }

        /// <summary>
        /// Reads a picture's byte size, which a caller can use to size the buffer before
        /// WMA_PictureFrameMemoryFileGet.
        /// </summary>
        public enumErrorCodes WMA_PictureFrameSizeGet(int nIndex, ref int nSize) { return DataSize(enumTagAvailable.TAG_AVAILABLE_WMA, "WM/Picture", nIndex, ref nSize); }

        /// <summary>
        /// The length the engine writes back is lost in Data; only the return code tells the caller
        /// whether the copy worked.
        /// </summary>
        public enumErrorCodes WMA_PictureFrameMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength)
        {
            return Data(enumTagAvailable.TAG_AVAILABLE_WMA, "WM/Picture", nIndex, buffer, nBufferLength);
        }

        /// <summary>
        /// The APE calls follow the WMA pattern: a count with "", ids by index, and text by id.
        /// </summary>
        public Int16 APE_UniqueFramesCountGet() { return Count(enumTagAvailable.TAG_AVAILABLE_APE, ""); }

        public String APE_UniqueFramesIdGet(int nFrameIndex) { return FrameId(enumTagAvailable.TAG_AVAILABLE_APE, nFrameIndex); }

        public String APE_UserFieldGet(String strFrameId) { return Text(enumTagAvailable.TAG_AVAILABLE_APE, strFrameId, 0, FRAME_TEXT); }

        /// <summary>
        /// Named APE fields use Field with the APE flag, while user fields by id go through Text.
        /// </summary>
        public String APE_TextFieldGet(enumTagFields nField) { return Field(enumTagAvailable.TAG_AVAILABLE_APE, (int)nField); }

        /// <summary>
        /// The lyrics come back as the text of the "LYR" frame, taken in full at index 0 in a
        /// single call.
        /// </summary>
        public String LYRICS3_LyricsGet() { return Text(enumTagAvailable.TAG_AVAILABLE_LYRICS3, "LYR", 0, FRAME_TEXT); }

        public String LYRICS3_TextFieldGet(enumTagFields nField) { return Field(enumTagAvailable.TAG_AVAILABLE_LYRICS3, (int)nField); }

        public Int16 MP4_UniqueFramesCountGet() { return Count(enumTagAvailable.TAG_AVAILABLE_MP4, ""); }

        public String MP4_UniqueFramesIdGet(int nFrameIndex) { return FrameId(enumTagAvailable.TAG_AVAILABLE_MP4, nFrameIndex); }

        /// <summary>
        /// The enumMp4Frames value becomes the field number, so MP4 text frames go through Field,
        /// not Text.
        /// </summary>
        public String MP4_TextFrameGet(enumMp4Frames nFrameId) { return Field(enumTagAvailable.TAG_AVAILABLE_MP4, (int)nFrameId); }

        /// <summary>
        /// MP4 pictures use the frame id "covr"; the MP4 picture calls below index into it.
        /// </summary>
        public Int16 MP4_PictureFrameCountGet() { return Count(enumTagAvailable.TAG_AVAILABLE_MP4, "covr"); }

        public enumErrorCodes MP4_PictureFrameFileGet(int nIndex, String strPathname, enumGraphicFormats nFormat, int nFormatParameter)
        {
            return DataFile(enumTagAvailable.TAG_AVAILABLE_MP4, "covr", nIndex, strPathname, nFormat, nFormatParameter);
        }

        /// <summary>
        /// Borrows the ID3v2 MIME type info code to read the MIME text of an MP4 picture.
        /// </summary>
        public String MP4_PictureFrameMimeGet(int nIndex) { return Text(enumTagAvailable.TAG_AVAILABLE_MP4, "covr", nIndex, (int)enumId3v2FrameInfo.ID3V2_FRAME_INFO_MIME_TYPE); }

        public enumErrorCodes MP4_PictureFrameBitmapGet(int nIndex, ref IntPtr hBitmap, ref int nOriginalWidth,
                                                        ref int nOriginalHeight, int nResizeWidth, int nResizeHeight)
        {
            return Bitmap(enumTagAvailable.TAG_AVAILABLE_MP4, "covr", nIndex, ref hBitmap, ref nOriginalWidth, ref nOriginalHeight, nResizeWidth, nResizeHeight);
        }

        public enumErrorCodes MP4_PictureFrameSizeGet(int nIndex, ref int nSize) { return DataSize(enumTagAvailable.TAG_AVAILABLE_MP4, "covr", nIndex, ref nSize); }

        public enumErrorCodes MP4_PictureFrameMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength)
        {
            return Data(enumTagAvailable.TAG_AVAILABLE_MP4, "covr", nIndex, buffer, nBufferLength);
        }

        /// <summary>
        /// FLAC text frames are read by id, with index 0 and FRAME_TEXT.
        /// </summary>
        public String FLAC_TextFrameGet(String strFrameId) { return Text(enumTagAvailable.TAG_AVAILABLE_FLAC, strFrameId, 0, FRAME_TEXT); }

        public Int16 FLAC_UniqueFramesCountGet() { return Count(enumTagAvailable.TAG_AVAILABLE_FLAC, ""); }

        public String FLAC_UniqueFramesIdGet(int nFrameIndex) { return FrameId(enumTagAvailable.TAG_AVAILABLE_FLAC, nFrameIndex); }

        /// <summary>
        /// FLAC pictures share the frame id "PICTURE", and the FLAC picture calls below pick one by
        /// index.
        /// </summary>
        public Int16 FLAC_PictureFrameCountGet() { return Count(enumTagAvailable.TAG_AVAILABLE_FLAC, "PICTURE"); }

        public enumErrorCodes FLAC_PictureFrameFileGet(int nIndex, String strPathname, enumGraphicFormats nFormat, int nFormatParameter)
        {
            return DataFile(enumTagAvailable.TAG_AVAILABLE_FLAC, "PICTURE", nIndex, strPathname, nFormat, nFormatParameter);
        }

        public String FLAC_PictureFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo) { return Text(enumTagAvailable.TAG_AVAILABLE_FLAC, "PICTURE", nIndex, (int)nInfo); }

        public enumErrorCodes FLAC_PictureFrameBitmapGet(int nIndex, ref IntPtr hBitmap, ref int nOriginalWidth,
                                                         ref int nOriginalHeight, int nResizeWidth, int nResizeHeight)
        {
            return Bitmap(enumTagAvailable.TAG_AVAILABLE_FLAC, "PICTURE", nIndex, ref hBitmap, ref nOriginalWidth, ref nOriginalHeight, nResizeWidth, nResizeHeight);
        }

        /// <summary>
        /// Reads the picture type through the same info 0 path as WMA and ID3v2, via PictureType.
        /// </summary>
        public enumErrorCodes FLAC_PictureFrameTypeGet(int nIndex, ref enumId3v2PictureType nPictureType)
        {
            return PictureType(enumTagAvailable.TAG_AVAILABLE_FLAC, "PICTURE", nIndex, ref nPictureType);
        }

        public enumErrorCodes FLAC_PictureFrameSizeGet(int nIndex, ref int nSize) { return DataSize(enumTagAvailable.TAG_AVAILABLE_FLAC, "PICTURE", nIndex, ref nSize); }

        public enumErrorCodes FLAC_PictureFrameMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength)
        {
            return Data(enumTagAvailable.TAG_AVAILABLE_FLAC, "PICTURE", nIndex, buffer, nBufferLength);
        }

        /// <summary>
        /// OGG follows the same count, id and text pattern as the other formats; named OGG frames
        /// use Field.
        /// </summary>
        public Int16 OGG_UniqueFramesCountGet() { return Count(enumTagAvailable.TAG_AVAILABLE_OGG, ""); }

        public String OGG_UniqueFramesIdGet(int nFrameIndex) { return FrameId(enumTagAvailable.TAG_AVAILABLE_OGG, nFrameIndex); }

        public String OGG_UserFrameGet(String strFrameId) { return Text(enumTagAvailable.TAG_AVAILABLE_OGG, strFrameId, 0, FRAME_TEXT); }

        public String OGG_TextFrameGet(enumOggFrames nFrameId) { return Field(enumTagAvailable.TAG_AVAILABLE_OGG, (int)nFrameId); }

        /// <summary>
        /// ID3v1 has only named fields, so there is no count or id call for it.
        /// </summary>
        public String ID3V1_FieldGet(enumTagFields nField) { return Field(enumTagAvailable.TAG_AVAILABLE_ID3V1, (int)nField); }

        /// <summary>
        /// The empty id counts distinct ID3v2 frames, while ID3V2_FrameCountGet counts the frames
        /// that carry one given id.
        /// </summary>
        public Int16 ID3V2_UniqueFramesCountGet() { return Count(enumTagAvailable.TAG_AVAILABLE_ID3V2, ""); }

        public String ID3V2_UniqueFramesIdGet(int nFrameIndex) { return FrameId(enumTagAvailable.TAG_AVAILABLE_ID3V2, nFrameIndex); }

        public Int16 ID3V2_FrameCountGet(String strFrameId) { return Count(enumTagAvailable.TAG_AVAILABLE_ID3V2, strFrameId); }

        /// <summary>
        /// This and ID3V2_UserURLFrameGet make the identical engine call; both return the first
        /// frame's text for the id.
        /// </summary>
        public String ID3V2_TextFrameGet(String strFrameId) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, strFrameId, 0, FRAME_TEXT); }

        public String ID3V2_URLFrameGet(String strFrameId) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, strFrameId, 0, FRAME_TEXT); }

        /// <summary>
        /// Comments, lyrics, user URL and user text frames can repeat, so these calls take nIndex.
        /// FRAME_TEXT returns the body, while the info variants return parts such as the
        /// description.
        /// </summary>
        public String ID3V2_CommentFrameGet(int nIndex) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "COMM", nIndex, FRAME_TEXT); }

        public String ID3V2_CommentFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "COMM", nIndex, (int)nInfo); }

        public String ID3V2_UnsynchLyricsFrameGet(int nIndex) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "USLT", nIndex, FRAME_TEXT); }

        public String ID3V2_UnsynchLyricsFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "USLT", nIndex, (int)nInfo); }

        /// <summary>
        /// The synchronised lyrics text comes from the same "SYLT" frame that
        /// ID3V2_SynchLyricsFrameInfoNumGet reads numbers from.
        /// </summary>
        public String ID3V2_SynchLyricsFrameGet(int nIndex) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "SYLT", nIndex, FRAME_TEXT); }

        public String ID3V2_SynchLyricsFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "SYLT", nIndex, (int)nInfo); }

        public String ID3V2_UserURLFrameGet(int nIndex) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "WXXX", nIndex, FRAME_TEXT); }

        public String ID3V2_UserURLFrameDescriptionGet(int nIndex)
        {
            return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "WXXX", nIndex, (int)enumId3v2FrameInfo.ID3V2_FRAME_INFO_DESCRIPTION);
        }

        /// <summary>
        /// "TXXX" user text frames pair this body with the description getter below; both use the
        /// same index.
        /// </summary>
        public String ID3V2_UserTextFrameGet(int nIndex) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "TXXX", nIndex, FRAME_TEXT); }

        public String ID3V2_UserTextFrameDescriptionGet(int nIndex)
        {
            return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "TXXX", nIndex, (int)enumId3v2FrameInfo.ID3V2_FRAME_INFO_DESCRIPTION);
        }

        /// <summary>
        /// The event timing codes sit in one ETCO frame: its info 0 gives the count and the time
        /// stamp format, its info 1 the type and position of the event nIndex.
        /// </summary>
        public enumErrorCodes ID3V2_EventTimingsFrameEventCountGet(ref int nCount, ref enumId3v2TimeStampFormats nTimeStampFormat)
        {
            // The format arrives as an int and is cast only when the call succeeds. nCount is the
            // caller's own variable, written by the engine directly.
            int nFormat = 0;
            if (Number(enumTagAvailable.TAG_AVAILABLE_ID3V2, "ETCO", 0, 0, ref nCount, ref nFormat) == enumErrorCodes.ERR_NOERROR)
                nTimeStampFormat = (enumId3v2TimeStampFormats)nFormat;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ID3V2_EventTimingsFrameEventInfoGet(int nIndex, ref enumId3v2EventTimingTypes nEventTimingType, ref int nPositionInMs)
        {
            // nPositionInMs is written by the engine directly, while the event type passes through
            // a local and is cast only on success.
            int nType = 0;
            if (Number(enumTagAvailable.TAG_AVAILABLE_ID3V2, "ETCO", nIndex, 1, ref nType, ref nPositionInMs) == enumErrorCodes.ERR_NOERROR)
                nEventTimingType = (enumId3v2EventTimingTypes)nType;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ID3V2_SynchLyricsFrameInfoNumGet(int nIndex, ref enumId3v2SyncLyricsType nLyricsType, ref enumId3v2TimeStampFormats nTimeStampFormat)
        {
            // Info 0 of "SYLT" carries the lyrics type and the time stamp format; both out values
            // change only when Number succeeds.
            int nType = 0, nFormat = 0;
            if (Number(enumTagAvailable.TAG_AVAILABLE_ID3V2, "SYLT", nIndex, 0, ref nType, ref nFormat) == enumErrorCodes.ERR_NOERROR)
            {
                nLyricsType = (enumId3v2SyncLyricsType)nType;
                nTimeStampFormat = (enumId3v2TimeStampFormats)nFormat;
            }
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nInfo picks which text part of the commercial frame is returned.
        /// </summary>
        public String ID3V2_CommercialFrameInfoGet(int nIndex, enumId3v2CommercialInfo nInfo) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "COMR", nIndex, (int)nInfo); }

        public enumErrorCodes ID3V2_CommercialFrameReceivedAsGet(int nIndex, ref enumId3v2ReceivedAsType nReceivedAs)
        {
            int nValue = 0, nUnused = 0;
            // Info 0 of "COMR" gives the received-as value first; the second value is dropped.
            if (Number(enumTagAvailable.TAG_AVAILABLE_ID3V2, "COMR", nIndex, 0, ref nValue, ref nUnused) == enumErrorCodes.ERR_NOERROR)
                nReceivedAs = (enumId3v2ReceivedAsType)nValue;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The picture calls for "COMR" use the same DataFile, Bitmap, DataSize and Data helpers as
        /// the picture frames.
        /// </summary>
        public enumErrorCodes ID3V2_CommercialFramePictureFileGet(int nIndex, String strPathname, enumGraphicFormats nFormat, int nFormatParameter)
        {
            return DataFile(enumTagAvailable.TAG_AVAILABLE_ID3V2, "COMR", nIndex, strPathname, nFormat, nFormatParameter);
        }

        public enumErrorCodes ID3V2_CommercialFramePictureBitmapGet(int nIndex, ref IntPtr hBitmap, ref int nOriginalWidth,
                                                                    ref int nOriginalHeight, int nResizeWidth, int nResizeHeight)
        {
            return Bitmap(enumTagAvailable.TAG_AVAILABLE_ID3V2, "COMR", nIndex, ref hBitmap, ref nOriginalWidth, ref nOriginalHeight, nResizeWidth, nResizeHeight);
        }

        public enumErrorCodes ID3V2_CommercialFramePictureSizeGet(int nIndex, ref int nSize) { return DataSize(enumTagAvailable.TAG_AVAILABLE_ID3V2, "COMR", nIndex, ref nSize); }

        public enumErrorCodes ID3V2_CommercialFramePictureMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength)
        {
            return Data(enumTagAvailable.TAG_AVAILABLE_ID3V2, "COMR", nIndex, buffer, nBufferLength);
        }

        /// <summary>
        /// FRAME_TEXT returns the terms text, and the language getter below asks the same frame for
        /// its language part.
        /// </summary>
        public String ID3V2_TermsOfUseFrameGet(int nIndex) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "USER", nIndex, FRAME_TEXT); }

        public String ID3V2_TermsOfUseFrameLanguageGet(int nIndex)
        {
            return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "USER", nIndex, (int)enumId3v2FrameInfo.ID3V2_FRAME_INFO_LANGUAGE);
        }

        /// <summary>
        /// A general object frame exposes its text parts here, and its payload through the size,
        /// memory and file calls below.
        /// </summary>
        public String ID3V2_GeneralObjectFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "GEOB", nIndex, (int)nInfo); }

        public enumErrorCodes ID3V2_GeneralObjectFrameSizeGet(int nIndex, ref int nSize) { return DataSize(enumTagAvailable.TAG_AVAILABLE_ID3V2, "GEOB", nIndex, ref nSize); }

        public enumErrorCodes ID3V2_GeneralObjectFrameMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength)
        {
            return Data(enumTagAvailable.TAG_AVAILABLE_ID3V2, "GEOB", nIndex, buffer, nBufferLength);
        }

        /// <summary>
        /// Passes 0 for both graphic arguments, since this frame's payload is written out as
        /// stored, not as a converted picture.
        /// </summary>
        public enumErrorCodes ID3V2_GeneralObjectFrameFileGet(int nIndex, String strPathname)
        {
            return DataFile(enumTagAvailable.TAG_AVAILABLE_ID3V2, "GEOB", nIndex, strPathname, 0, 0);
        }

        /// <summary>
        /// Counts the "APIC" frames; the other ID3v2 picture calls pick one of them by index, below
        /// this count.
        /// </summary>
        public Int16 ID3V2_PictureFrameCountGet() { return Count(enumTagAvailable.TAG_AVAILABLE_ID3V2, "APIC"); }

        public enumErrorCodes ID3V2_PictureFrameFileGet(int nIndex, String strPathname, enumGraphicFormats nFormat, int nFormatParameter)
        {
            return DataFile(enumTagAvailable.TAG_AVAILABLE_ID3V2, "APIC", nIndex, strPathname, nFormat, nFormatParameter);
        }

        public String ID3V2_PictureFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "APIC", nIndex, (int)nInfo); }

        public enumErrorCodes ID3V2_PictureFrameBitmapGet(int nIndex, ref IntPtr hBitmap, ref int nOriginalWidth,
                                                          ref int nOriginalHeight, int nResizeWidth, int nResizeHeight)
        {
            return Bitmap(enumTagAvailable.TAG_AVAILABLE_ID3V2, "APIC", nIndex, ref hBitmap, ref nOriginalWidth, ref nOriginalHeight, nResizeWidth, nResizeHeight);
        }

        public enumErrorCodes ID3V2_PictureFrameTypeGet(int nIndex, ref enumId3v2PictureType nPictureType)
        {
            return PictureType(enumTagAvailable.TAG_AVAILABLE_ID3V2, "APIC", nIndex, ref nPictureType);
        }

        public enumErrorCodes ID3V2_PictureFrameSizeGet(int nIndex, ref int nSize) { return DataSize(enumTagAvailable.TAG_AVAILABLE_ID3V2, "APIC", nIndex, ref nSize); }

        public enumErrorCodes ID3V2_PictureFrameMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength)
        {
            return Data(enumTagAvailable.TAG_AVAILABLE_ID3V2, "APIC", nIndex, buffer, nBufferLength);
        }

        /// <summary>
        /// Always reads "OWNE" at index 0, so only the first ownership frame is reachable.
        /// </summary>
        public String ID3V2_OwnershipFrameInfoGet(enumId3v2OwnershipInfo nInfo) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "OWNE", 0, (int)nInfo); }

        /// <summary>
        /// FRAME_TEXT on "POPM" returns the frame's text part, while the rating and counter come
        /// from Number below.
        /// </summary>
        public String ID3V2_PopularimeterFrameEmailGet(int nIndex) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "POPM", nIndex, FRAME_TEXT); }

        public enumErrorCodes ID3V2_PopularimeterFrameRatingGet(int nIndex, ref Int16 nRating)
        {
            // Info 0 of "POPM" yields the rating first and the counter second; the rating is
            // narrowed to Int16 only on success, so 200 stays 200.
            int nValue = 0, nCounter = 0;
            if (Number(enumTagAvailable.TAG_AVAILABLE_ID3V2, "POPM", nIndex, 0, ref nValue, ref nCounter) == enumErrorCodes.ERR_NOERROR)
                nRating = (Int16)nValue;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ID3V2_PopularimeterFrameCounterGet(int nIndex, ref int nCounter)
        {
            // The same info 0 call as the rating getter, keeping the second value: the rating goes
            // into a discarded local and the counter into the caller's variable.
            int nRating = 0;
            return Number(enumTagAvailable.TAG_AVAILABLE_ID3V2, "POPM", nIndex, 0, ref nRating, ref nCounter);
        }

        public enumErrorCodes ID3V2_PlayCounterFrameCountGet(ref int nCount)
        {
            // The play count is the first value of info 0 on "PCNT", written straight into nCount.
            int nUnused = 0;
            return Number(enumTagAvailable.TAG_AVAILABLE_ID3V2, "PCNT", 0, 0, ref nCount, ref nUnused);
        }

        /// <summary>
        /// Reads the byte size of the first "MCDI" frame, so a caller can size the buffer for
        /// ID3V2_MusicCdIdentifierFrameGet.
        /// </summary>
        public enumErrorCodes ID3V2_MusicCdIdentifierFrameSizeGet(ref int nSize) { return DataSize(enumTagAvailable.TAG_AVAILABLE_ID3V2, "MCDI", 0, ref nSize); }

        public enumErrorCodes ID3V2_MusicCdIdentifierFrameGet(IntPtr buffer, int nBufferLength)
        {
            return Data(enumTagAvailable.TAG_AVAILABLE_ID3V2, "MCDI", 0, buffer, nBufferLength);
        }

        /// <summary>
        /// The Int16 index widens to int; size, owner text, file and memory calls all address the
        /// same "PRIV" frame by index.
        /// </summary>
        public enumErrorCodes ID3V2_PrivateFrameSizeGet(Int16 nIndex, ref int nSize) { return DataSize(enumTagAvailable.TAG_AVAILABLE_ID3V2, "PRIV", nIndex, ref nSize); }

        public String ID3V2_PrivateFrameOwnerGet(Int16 nIndex) { return Text(enumTagAvailable.TAG_AVAILABLE_ID3V2, "PRIV", nIndex, FRAME_TEXT); }

        public enumErrorCodes ID3V2_PrivateFrameFileGet(int nIndex, String strPathname)
        {
            return DataFile(enumTagAvailable.TAG_AVAILABLE_ID3V2, "PRIV", nIndex, strPathname, 0, 0);
        }

        public enumErrorCodes ID3V2_PrivateFrameMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength)
        {
            return Data(enumTagAvailable.TAG_AVAILABLE_ID3V2, "PRIV", nIndex, buffer, nBufferLength);
        }

        /// <summary>
        /// The WAV LIST INFO chunk follows the same pattern as the tag formats: count with "", ids
        /// by index, text by id.
        /// </summary>
        public Int16 WAV_ListInfoChunkUniqueFramesCountGet() { return Count(enumTagAvailable.TAG_AVAILABLE_WAV_LIST_INFO, ""); }

        public String WAV_ListInfoChunkUniqueFramesIdGet(int nFrameIndex) { return FrameId(enumTagAvailable.TAG_AVAILABLE_WAV_LIST_INFO, nFrameIndex); }

        public String WAV_ListInfoChunkFrameGet(String strFrameId) { return Text(enumTagAvailable.TAG_AVAILABLE_WAV_LIST_INFO, strFrameId, 0, FRAME_TEXT); }

        /// <summary>
        /// Text fields of the bext chunk are read by field number through Field.
        /// </summary>
        public String WAV_BextChunkTextFieldGet(enumBextChunkField nFieldId) { return Field(enumTagAvailable.TAG_AVAILABLE_WAV_BEXT, (int)nFieldId); }

        public enumErrorCodes WAV_BextChunkBinaryFieldGet(enumBextChunkBinaryField nField, IntPtr buffer, ref int nBufferLength)
        {
            // Unlike Data, this passes the caller's own nBufferLength by ref, so any length the
            // engine writes comes back to the caller. The binary field enum becomes the index in
            // "bext".
            return Result(m_djStudio.DJ.TagsFrameDataGet((short)enumTagAvailable.TAG_AVAILABLE_WAV_BEXT, "bext", (int)nField, buffer, ref nBufferLength));
        }

        public String WAV_CartChunkTextFieldGet(enumCartChunkTextField nFieldId) { return Field(enumTagAvailable.TAG_AVAILABLE_WAV_CART, (int)nFieldId); }

        public String WAV_CartChunkTimeMarkerFieldGet(enumCartChunkTimeMarkerField nField, ref int nPositionInSamples)
        {
            // Two engine calls: the first writes the marker position into nPositionInSamples. If
            // it fails, the result is "" and its code stays in m_errorLast; otherwise m_errorLast
            // ends up holding the code of the following text call.
            int nUnused = 0;
            if (Number(enumTagAvailable.TAG_AVAILABLE_WAV_CART, "cart", (int)nField, 0, ref nPositionInSamples, ref nUnused) != enumErrorCodes.ERR_NOERROR)
                return "";
            return Text(enumTagAvailable.TAG_AVAILABLE_WAV_CART, "cart", (int)nField, FRAME_TEXT);
        }

        /// <summary>
        /// The display chunk text is the first "DISP" frame, read in full.
        /// </summary>
        public String WAV_DisplayChunkTextGet() { return Text(enumTagAvailable.TAG_AVAILABLE_WAV_DISPLAY, "DISP", 0, FRAME_TEXT); }
    }
}
