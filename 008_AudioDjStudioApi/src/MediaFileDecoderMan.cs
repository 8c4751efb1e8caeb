/*
 * Exposes one media-file decoder to COM and .NET callers, working through the owning
 * AudioDjStudioApiObj. Init must run first to attach the owner. Initialize then creates the engine
 * decoder and stores its id in the owner's m_idMediaFileDecoder, and every other method passes
 * that id to the engine. Each method forwards its arguments to the matching DJ call, casts the
 * integer result to enumErrorCodes, stores it in the owner's m_errorLast and returns it. As a
 * result, m_errorLast holds the outcome of the latest decoder call made here.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("FD031322-D1B0-4A8A-A61B-7F7AFAF82CF9")]
    [ProgId("AudioDjStudioApi.MediaFileDecoderMan.4")]
    public class MediaFileDecoderMan : IMediaFileDecoderMan
    {
        /// <summary>
        /// The owner that supplies DJ, the decoder id and the shared m_errorLast. It is null until
        /// Init runs, and every method dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public MediaFileDecoderMan()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        public enumErrorCodes FileChunkLengthGet(long nStartPosition, long nEndPosition, ref long nLength)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MediaFileDecoderFileChunkLengthGet(m_djStudio.m_idMediaFileDecoder, nStartPosition, nEndPosition, ref nLength);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FileClose()
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MediaFileDecoderFileClose(m_djStudio.m_idMediaFileDecoder);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FileDataGet(IntPtr pBuffer, int nBufferLength, enumDataTypes nDataType, ref int nBytesRead)
        {
            // The data-type enum is narrowed to short for the engine call. pBuffer is an unmanaged
            // pointer owned by the caller, and nothing here checks it against nBufferLength.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MediaFileDecoderFileDataGet(m_djStudio.m_idMediaFileDecoder, pBuffer, nBufferLength, (short)nDataType, ref nBytesRead);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FileDurationGet(ref long nDuration)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MediaFileDecoderFileDurationGet(m_djStudio.m_idMediaFileDecoder, ref nDuration);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FileInfoGet(ref int nFrequency, ref int nChannels, ref enumRAWEncodeModes nEncodeMode)
        {
            // The mode starts at 0 and is cast to the enum afterwards. If the engine leaves it
            // untouched, the caller gets the enum member with value 0 rather than whatever it
            // passed in.
            int nMode = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MediaFileDecoderFileInfoGet(m_djStudio.m_idMediaFileDecoder, ref nFrequency, ref nChannels, ref nMode);
            nEncodeMode = (enumRAWEncodeModes)nMode;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FileLengthGet(ref long nLength)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MediaFileDecoderFileLengthGet(m_djStudio.m_idMediaFileDecoder, ref nLength);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FileOpen(string strPathname)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MediaFileDecoderFileOpen(m_djStudio.m_idMediaFileDecoder, strPathname);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FileOpenCancel()
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MediaFileDecoderFileOpenCancel(m_djStudio.m_idMediaFileDecoder);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FileOpenRaw(string strPathname, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels)
        {
            // Unlike FileOpen, the caller supplies the sample layout: the encode mode as an int,
            // byte order, frequency and channel count.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MediaFileDecoderFileOpenRaw(m_djStudio.m_idMediaFileDecoder, strPathname, (int)nEncodeMode, bIsBigEndian, nFrequency, nChannels);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FilePositionGet(ref long nPosition, enumDecodePositionUnit nPositionUnit)
        {
            // The unit enum is narrowed to short. A position only round-trips between
            // FilePositionGet and FilePositionSet when both use the same nPositionUnit.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MediaFileDecoderFilePositionGet(m_djStudio.m_idMediaFileDecoder, ref nPosition, (short)nPositionUnit);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FilePositionSet(long nPosition, enumDecodePositionUnit nPositionUnit)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MediaFileDecoderFilePositionSet(m_djStudio.m_idMediaFileDecoder, nPosition, (short)nPositionUnit);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Allocates the engine's decoder once; the owning object's Dispose releases it.
        /// </summary>
        public enumErrorCodes Initialize()
        {
            // -1 means no decoder has been created yet. A repeated call creates nothing new, but
            // it still sets m_errorLast to ERR_NOERROR.
            if (m_djStudio.m_idMediaFileDecoder != -1)
                return m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
            // The engine writes the new id straight into the owner's field by ref, so every method
            // above sees it as soon as this returns.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.MediaFileDecoderCreate(ref m_djStudio.m_idMediaFileDecoder);
            return m_djStudio.m_errorLast;
        }
    }
}
