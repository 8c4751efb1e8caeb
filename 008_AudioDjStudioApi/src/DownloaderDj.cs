/*
 * Exposes a COM-visible downloader that forwards each public method to the m_djStudio object given
 * to Init, passing m_djStudio.Handle first. Create, Destroy, SetTimeouts, SessionDataSizeGet and
 * SessionStop store their status in the shared m_djStudio.m_errorLast. The session-start methods,
 * LastFileExceptionGet and SessionPathnameGet return their value directly and leave that field
 * alone. Init must run first: until then m_djStudio is null and every method throws
 * NullReferenceException.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("325D9C98-149A-496B-81ED-08A05AB8F067")]
    [ProgId("AudioDjStudioApi.DownloaderDj.4")]
    public class DownloaderDj : IDownloaderDj
    {
        /// <summary>
        /// Assigned only by Init. Handle, szBuffer and m_errorLast are all read from this object,
        /// so they are shared with the other wrappers bound to it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// Left empty so COM can create the object with a parameterless constructor; binding to
        /// m_djStudio happens later in Init.
        /// </summary>
        public DownloaderDj()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        public void Create(int nTimeoutConnectionInMs, int nTimeoutDataInMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DownloaderCreate(m_djStudio.Handle, nTimeoutConnectionInMs, nTimeoutDataInMs);
        }

        public void Destroy()
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DownloaderDestroy(m_djStudio.Handle);
        }

        public Int16 LastFileExceptionGet()
        {
            return m_djStudio.DJ.DownloaderLastFileExceptionGet(m_djStudio.Handle);
        }

        public enumErrorCodes SessionDataSizeGet(string strURL, string strUsername, string strPassword, ref int nDataSize, ref int nSdkError, ref string strExtededErrorMsg)
        {
            // The shared szBuffer receives the extended message, and its Length caps how much may
            // be written. SessionPathnameGet reuses the same buffer, so the text is turned into a
            // string at once.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DownloaderSessionDataSizeGetDotNet(m_djStudio.Handle, strURL, strUsername, strPassword, ref nDataSize, ref nSdkError, m_djStudio.szBuffer, m_djStudio.szBuffer.Length);
            strExtededErrorMsg = AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer);
            return m_djStudio.m_errorLast;
        }

        public int SessionStartToFile(string strURL, string strUsername, string strPassword, string strDestinationPath, bool bDisableCache)
        {
            // The int result is handed back unchanged and is not recorded in m_errorLast, so a
            // failure here does not show up in that field.
            return m_djStudio.DJ.DownloaderSessionStartToFile(m_djStudio.Handle, strURL, strUsername, strPassword, strDestinationPath, bDisableCache);
        }

        public int SessionStartToMemory(string strURL, string strUsername, string strPassword, IntPtr pBuffer, int nBufferLength, bool bDisableCache)
        {
            // pBuffer is forwarded as a raw pointer with nBufferLength. The wrapper neither
            // allocates nor frees it, so the caller keeps that memory alive and sized.
            return m_djStudio.DJ.DownloaderSessionStartToMemory(m_djStudio.Handle, strURL, strUsername, strPassword, pBuffer, nBufferLength, bDisableCache);
        }

        public int SessionStartToPlayer(Int16 nPlayerIndex, string strURL, string strUsername, string strPassword, enumMediaTypes nMediaType, string strDecryptionKey, bool bDisableCache)
        {
            // Only the player index goes through GetInternalPlayerIndex; nMediaType is narrowed to
            // short.
            return m_djStudio.DJ.DownloaderSessionStartToPlayer(m_djStudio.Handle, m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strURL, strUsername, strPassword, (short)nMediaType, strDecryptionKey, bDisableCache);
        }

        public enumErrorCodes SessionStop(int nDllSessionUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DownloaderSessionStop(m_djStudio.Handle, nDllSessionUniqueId);
            return m_djStudio.m_errorLast;
        }

        public void SetTimeouts(int nTimeoutConnectionInMs, int nTimeoutDataInMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DownloaderSetTimeouts(m_djStudio.Handle, nTimeoutConnectionInMs, nTimeoutDataInMs);
        }

        public string SessionPathnameGet(int nDllSessionUniqueId)
        {
            // The path is written into the shared szBuffer and read back through BufferText.
            // m_errorLast is not updated here.
            return m_djStudio.BufferText(m_djStudio.DJ.DownloaderSessionPathnameGetDotNet(m_djStudio.Handle, nDllSessionUniqueId, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }
    }
}
