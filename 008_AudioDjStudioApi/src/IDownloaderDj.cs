/*
 * Declares a downloader that sends URL content to a file, a caller-supplied memory buffer, or a
 * player. Create sets the connection and data timeouts, which SetTimeouts can change later. Each
 * SessionStart method returns an int session id, which SessionStop and SessionPathnameGet take
 * back and which matches nDllSessionUniqueId in OnDownloaderEvents.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("5718CF66-AC34-4094-A006-869EF45F842F")]
    public interface IDownloaderDj
    {
        void Create(int nTimeoutConnectionInMs, int nTimeoutDataInMs);
        void Destroy();
        Int16 LastFileExceptionGet();
        /// <summary>
        /// This call delivers three results through ref parameters: the data size, an SDK error
        /// value and a message string.
        /// </summary>
        enumErrorCodes SessionDataSizeGet(string strURL, string strUsername, string strPassword, ref int nDataSize, ref int nSdkError, ref string strExtededErrorMsg);
        int SessionStartToFile(string strURL, string strUsername, string strPassword, string strDestinationPath, bool bDisableCache);
        /// <summary>
        /// The destination is raw memory described only by pBuffer and nBufferLength; that memory
        /// must stay valid while the session runs.
        /// </summary>
        int SessionStartToMemory(string strURL, string strUsername, string strPassword, IntPtr pBuffer, int nBufferLength, bool bDisableCache);
        int SessionStartToPlayer(Int16 nPlayerIndex, string strURL, string strUsername, string strPassword, enumMediaTypes nMediaType, string strDecryptionKey, bool bDisableCache);
        enumErrorCodes SessionStop(int nDllSessionUniqueId);
        void SetTimeouts(int nTimeoutConnectionInMs, int nTimeoutDataInMs);
        string SessionPathnameGet(int nDllSessionUniqueId);
    }            
}
