/*
 * Declares read access to tags. The two ALL_Analyze members take a pathname or a player index,
 * while every other member reads one format (WMA, APE, Lyrics3, MP4, FLAC, Ogg, ID3v1, ID3v2 or
 * WAV chunks) without naming a source, so they read state held by the implementing object. Formats
 * with free-form frames follow a count-then-index pattern: UniqueFramesCountGet, then
 * UniqueFramesIdGet for each index, then a getter keyed by that id. Binary payloads use SizeGet
 * followed by a MemoryFileGet into a caller-owned buffer, or a FileGet to a pathname.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("16C3CBFF-ADED-4E11-ABE5-096E69A4F81A")]
    public interface ITagsReaderMan
    {
        #region ID3v2

        #region ALL

        /// <summary>
        /// Returns enumTagAvailable rather than enumErrorCodes.
        /// </summary>
        enumTagAvailable ALL_AnalyzeSoundFile(String strPathname);

        enumTagAvailable ALL_AnalyzeSoundOnPlayer(Int16 nPlayerIndex);

        /// <summary>
        /// Takes an enumTagFields value, the same enum used by APE_TextFieldGet,
        /// LYRICS3_TextFieldGet and ID3V1_FieldGet.
        /// </summary>
        String ALL_CommonFrameGet(enumTagFields nField);

        #endregion

        #region WMA

        /// <summary>
        /// Counts are Int16, so no more than 32767 can be reported, and each index below the count
        /// feeds WMA_UniqueFramesIdGet.
        /// </summary>
        Int16 WMA_UniqueFramesCountGet();

        String WMA_UniqueFramesIdGet(int nFrameIndex);

        String WMA_TextFrameGet(String strFrameId);

        Int16 WMA_PictureFrameCountGet();

        /// <summary>
        /// Saves the picture at nIndex to strPathname, with nFormat choosing the output graphic
        /// format.
        /// </summary>
        enumErrorCodes WMA_PictureFrameFileGet(int nIndex, String strPathname,
                                                        enumGraphicFormats nFormat,
                                                        int nFormatParameter);

        String WMA_PictureFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo);

        /// <summary>
        /// The bitmap handle and the picture's original size come back through refs, while
        /// nResizeWidth and nResizeHeight are inputs, so the handle need not match the original
        /// size.
        /// </summary>
        enumErrorCodes WMA_PictureFrameBitmapGet(int nIndex, ref IntPtr hBitmap, ref int nOriginalWidth,
                                                 ref int nOriginalHeight, int nResizeWidth, int nResizeHeight);

        enumErrorCodes WMA_PictureFrameTypeGet(int nIndex, ref enumId3v2PictureType nPictureType);

        enumErrorCodes WMA_PictureFrameSizeGet(int nIndex, ref int nSize);

        /// <summary>
        /// Pairs with WMA_PictureFrameSizeGet: the caller owns the buffer and passes its length,
        /// which that size getter lets it choose.
        /// </summary>
        enumErrorCodes WMA_PictureFrameMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength);

        #endregion

        #region APE

        Int16 APE_UniqueFramesCountGet();

        String APE_UniqueFramesIdGet(int nFrameIndex);

        String APE_UserFieldGet(String strFrameId);

        String APE_TextFieldGet(enumTagFields nField);

        #endregion

        #region LYRICS3

        String LYRICS3_LyricsGet();

        String LYRICS3_TextFieldGet(enumTagFields nField);

        #endregion

        #region MP4

        Int16 MP4_UniqueFramesCountGet();

        String MP4_UniqueFramesIdGet(int nFrameIndex);

        /// <summary>
        /// The MP4 and OGG text getters take a frame enum, while WMA and FLAC take a string id.
        /// </summary>
        String MP4_TextFrameGet(enumMp4Frames nFrameId);

        Int16 MP4_PictureFrameCountGet();

        enumErrorCodes MP4_PictureFrameFileGet(int nIndex, String strPathname, enumGraphicFormats nFormat, int nFormatParameter);

        /// <summary>
        /// MP4 pictures expose a MIME string and no picture-type getter, unlike WMA, FLAC and
        /// ID3v2.
        /// </summary>
        String MP4_PictureFrameMimeGet(int nIndex);

        enumErrorCodes MP4_PictureFrameBitmapGet(int nIndex, ref IntPtr hBitmap, ref int nOriginalWidth,
                                                 ref int nOriginalHeight, int nResizeWidth, int nResizeHeight);

        enumErrorCodes MP4_PictureFrameSizeGet(int nIndex, ref int nSize);

        enumErrorCodes MP4_PictureFrameMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength);

        #endregion

        #region FLAC

        String FLAC_TextFrameGet(String strFrameId);

        Int16 FLAC_UniqueFramesCountGet();

        String FLAC_UniqueFramesIdGet(int nFrameIndex);

        Int16 FLAC_PictureFrameCountGet();

        enumErrorCodes FLAC_PictureFrameFileGet(int nIndex, String strPathname,
                                                        enumGraphicFormats nFormat,
                                                        int nFormatParameter);

        String FLAC_PictureFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo);

        enumErrorCodes FLAC_PictureFrameBitmapGet(int nIndex, ref IntPtr hBitmap,
                                                  ref int nOriginalWidth, ref int nOriginalHeight,
                                                  int nResizeWidth, int nResizeHeight);

        enumErrorCodes FLAC_PictureFrameTypeGet(int nIndex, ref enumId3v2PictureType nPictureType);

        enumErrorCodes FLAC_PictureFrameSizeGet(int nIndex, ref int nSize);

        enumErrorCodes FLAC_PictureFrameMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength);

        #endregion

        #region OGG

        Int16 OGG_UniqueFramesCountGet();

        String OGG_UniqueFramesIdGet(int nFrameIndex);

        /// <summary>
        /// OGG has both a getter keyed by string id and one keyed by enumOggFrames.
        /// </summary>
        String OGG_UserFrameGet(String strFrameId);

        String OGG_TextFrameGet(enumOggFrames nFrameId);

        #endregion

        #region ID3v1

        String ID3V1_FieldGet(enumTagFields nField);

        #endregion

        #region ID3v2

        Int16 ID3V2_UniqueFramesCountGet();

        String ID3V2_UniqueFramesIdGet(int nFrameIndex);

        /// <summary>
        /// Counts the frames that share one id; the indexed getters below take an index instead of
        /// an id.
        /// </summary>
        Int16 ID3V2_FrameCountGet(String strFrameId);

        String ID3V2_TextFrameGet(String strFrameId);

        String ID3V2_URLFrameGet(String strFrameId);

        /// <summary>
        /// Indexed getters return text directly, and the matching InfoGet member reads further
        /// fields at the same index through enumId3v2FrameInfo.
        /// </summary>
        String ID3V2_CommentFrameGet(int nIndex);

        String ID3V2_CommentFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo);

        String ID3V2_UnsynchLyricsFrameGet(int nIndex);

        String ID3V2_UnsynchLyricsFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo);

        String ID3V2_SynchLyricsFrameGet(int nIndex);

        String ID3V2_SynchLyricsFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo);

        String ID3V2_UserURLFrameGet(int nIndex);

        String ID3V2_UserURLFrameDescriptionGet(int nIndex);

        String ID3V2_UserTextFrameGet(int nIndex);

        String ID3V2_UserTextFrameDescriptionGet(int nIndex);

        /// <summary>
        /// Writes the event count and one time stamp format for all events;
        /// ID3V2_EventTimingsFrameEventInfoGet then reads each event's type and position by index.
        /// </summary>
        enumErrorCodes ID3V2_EventTimingsFrameEventCountGet(ref int nCount,
                                                            ref enumId3v2TimeStampFormats nTimeStampFormat);

        enumErrorCodes ID3V2_EventTimingsFrameEventInfoGet(int nIndex,
                                                         ref enumId3v2EventTimingTypes nEventTimingType,
                                                         ref int nPositionInMs);

        /// <summary>
        /// Numeric companion to ID3V2_SynchLyricsFrameInfoGet, writing the lyrics type and time
        /// stamp format as enums through refs.
        /// </summary>
        enumErrorCodes ID3V2_SynchLyricsFrameInfoNumGet(int nIndex,
                                                        ref enumId3v2SyncLyricsType nLyricsType,
                                                        ref enumId3v2TimeStampFormats nTimeStampFormat);

        String ID3V2_CommercialFrameInfoGet(int nIndex, enumId3v2CommercialInfo nInfo);

        enumErrorCodes ID3V2_CommercialFrameReceivedAsGet(int nIndex, ref enumId3v2ReceivedAsType nReceivedAs);

        /// <summary>
        /// The commercial frame's picture uses the same file, bitmap, size and buffer pattern as
        /// the picture frames.
        /// </summary>
        enumErrorCodes ID3V2_CommercialFramePictureFileGet(int nIndex, String strPathname,
                                                           enumGraphicFormats nFormat,
                                                           int nFormatParameter);

        enumErrorCodes ID3V2_CommercialFramePictureBitmapGet(int nIndex, ref IntPtr hBitmap, ref int nOriginalWidth,
                                                             ref int nOriginalHeight, int nResizeWidth, int nResizeHeight);

        enumErrorCodes ID3V2_CommercialFramePictureSizeGet(int nIndex, ref int nSize); 

        enumErrorCodes ID3V2_CommercialFramePictureMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength);

        String ID3V2_TermsOfUseFrameGet(int nIndex);

        String ID3V2_TermsOfUseFrameLanguageGet(int nIndex);

        String ID3V2_GeneralObjectFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo);

        enumErrorCodes ID3V2_GeneralObjectFrameSizeGet(int nIndex, ref int nSize);

        enumErrorCodes ID3V2_GeneralObjectFrameMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength);

        /// <summary>
        /// Takes no graphic format arguments, unlike the picture FileGet members.
        /// </summary>
        enumErrorCodes ID3V2_GeneralObjectFrameFileGet(int nIndex, String strPathname);

        Int16 ID3V2_PictureFrameCountGet();

        enumErrorCodes ID3V2_PictureFrameFileGet(int nIndex, String strPathname,
                                                        enumGraphicFormats nFormat,
                                                        int nFormatParameter);

        String ID3V2_PictureFrameInfoGet(int nIndex, enumId3v2FrameInfo nInfo);

        enumErrorCodes ID3V2_PictureFrameBitmapGet(int nIndex, ref IntPtr hBitmap, ref int nOriginalWidth,
                                                 ref int nOriginalHeight, int nResizeWidth, int nResizeHeight);

        enumErrorCodes ID3V2_PictureFrameTypeGet(int nIndex, ref enumId3v2PictureType nPictureType);

        enumErrorCodes ID3V2_PictureFrameSizeGet(int nIndex, ref int nSize);

        enumErrorCodes ID3V2_PictureFrameMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength);

        String ID3V2_OwnershipFrameInfoGet(enumId3v2OwnershipInfo nInfo);

        String ID3V2_PopularimeterFrameEmailGet(int nIndex);

        /// <summary>
        /// The rating is written into an Int16 through a ref.
        /// </summary>
        enumErrorCodes ID3V2_PopularimeterFrameRatingGet(int nIndex, ref Int16 nRating);

        enumErrorCodes ID3V2_PopularimeterFrameCounterGet(int nIndex, ref int nCounter);

        /// <summary>
        /// Takes no index, unlike the popularimeter getters.
        /// </summary>
        enumErrorCodes ID3V2_PlayCounterFrameCountGet(ref int nCount);

        enumErrorCodes ID3V2_MusicCdIdentifierFrameSizeGet(ref int nSize);

        /// <summary>
        /// Uses the size-then-buffer pattern, with no index, after
        /// ID3V2_MusicCdIdentifierFrameSizeGet.
        /// </summary>
        enumErrorCodes ID3V2_MusicCdIdentifierFrameGet(IntPtr buffer, int nBufferLength);

        enumErrorCodes ID3V2_PrivateFrameSizeGet(Int16 nIndex, ref int nSize);

        String ID3V2_PrivateFrameOwnerGet(Int16 nIndex);

        enumErrorCodes ID3V2_PrivateFrameFileGet(int nIndex, String strPathname);

        enumErrorCodes ID3V2_PrivateFrameMemoryFileGet(int nIndex, IntPtr buffer, int nBufferLength);

        #endregion

        #region WAV

        #region WAV INFO

        /// <summary>
        /// WAV LIST INFO frames follow the same count, id and text pattern as the other free-form
        /// formats.
        /// </summary>
        Int16 WAV_ListInfoChunkUniqueFramesCountGet();

        String WAV_ListInfoChunkUniqueFramesIdGet(int nFrameIndex);

        String WAV_ListInfoChunkFrameGet(String strFrameId);

        #endregion

        #region WAV BEXT

        String WAV_BextChunkTextFieldGet(enumBextChunkField nFieldId);

        /// <summary>
        /// nBufferLength is passed by ref here, unlike the other buffer getters, so the callee can
        /// write a length back.
        /// </summary>
        enumErrorCodes WAV_BextChunkBinaryFieldGet(enumBextChunkBinaryField nField, IntPtr buffer, ref int nBufferLength);

        #endregion

        #region WAV CART

        String WAV_CartChunkTextFieldGet(enumCartChunkTextField nFieldId);

        /// <summary>
        /// Returns the marker's text and writes its position, as a sample count, into
        /// nPositionInSamples.
        /// </summary>
        String WAV_CartChunkTimeMarkerFieldGet(enumCartChunkTimeMarkerField nField, ref int nPositionInSamples);

        #endregion

        #region WAV AFSP

        /// <summary>
        /// Takes no argument and returns a single text.
        /// </summary>
        String WAV_DisplayChunkTextGet();

        #endregion

        #endregion

        #endregion
    }
}
