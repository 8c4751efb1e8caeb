/*
 * Exposes ZIP archive operations to COM clients by forwarding each call to the DJ object of the
 * owning AudioDjStudioApiObj, always passing that owner's m_nFirstPlayerID. Init must run before
 * any other method, because every method dereferences m_djStudio. Every method except EntryNameGet
 * casts the native return code to enumErrorCodes, stores it in the owner's m_errorLast and returns
 * it. This lets a caller read the last error either from the return value or from the owner.
 * EntryNameGet instead fills the owner's shared szBuffer and turns it into a string through
 * BufferText, leaving m_errorLast untouched.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach the object only through IZipMan. The Guid
    /// and ProgId fix its registered identity, so changing them breaks clients that were already
    /// bound to it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("8BC7FC02-8859-4C0C-8DC4-7CAEF3D13947")]
    [ProgId("AudioDjStudioApi.ZipMan.4")]
    public class ZipMan : IZipMan
    {
        /// <summary>
        /// Stays null until Init assigns the owner; there is no per-instance archive state beyond
        /// this reference.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// COM activation needs a public parameterless constructor; the instance still cannot be
        /// used until Init is called.
        /// </summary>
        public ZipMan()
        {
        }
        /// <summary>
        /// Internal, so only code in this assembly can attach the owner.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        public enumErrorCodes Open(String strZipFilePathname, String strPassword)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ZipOpen(m_djStudio.m_nFirstPlayerID, strZipFilePathname, strPassword);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Create(String strZipFilePathname, enumZipEncryptionTypes nEncryptionType, String strPassword, bool bReplaceExisting)
        {
            // The encryption enum is narrowed to short for the native call, so its values must fit
            // in 16 bits.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ZipCreate(m_djStudio.m_nFirstPlayerID, strZipFilePathname, (short)nEncryptionType, strPassword, bReplaceExisting);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Close()
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ZipClose(m_djStudio.m_nFirstPlayerID);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EntryAdd(String strSourcePath, bool bRecurseDirs, bool bAddExtraPath)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ZipEntryAdd(m_djStudio.m_nFirstPlayerID, strSourcePath, bRecurseDirs, bAddExtraPath);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The pointer and length are passed through unchanged; this wrapper neither copies nor
        /// checks the buffer.
        /// </summary>
        public enumErrorCodes EntryAddFromMemory(String strEntryName, IntPtr pBuffer, Int32 nBufferLength)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ZipEntryAddFromMemory(m_djStudio.m_nFirstPlayerID, strEntryName, pBuffer, nBufferLength);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// nCount is written by the native call through the ref parameter, so its incoming value
        /// does not matter.
        /// </summary>
        public enumErrorCodes EntriesCountGet(ref Int32 nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ZipEntriesCountGet(m_djStudio.m_nFirstPlayerID, ref nCount);
            return m_djStudio.m_errorLast;
        }

        public String EntryNameGet(Int32 nEntryIndex, ref bool bIsDirectory)
        {
            // Passes the shared buffer together with its length so the native side knows the
            // capacity. The name comes back as text, and the directory flag comes back through the
            // ref parameter.
            return m_djStudio.BufferText(m_djStudio.DJ.ZipEntryNameGetDotNet(m_djStudio.m_nFirstPlayerID, nEntryIndex, ref bIsDirectory, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public enumErrorCodes EntryUncompressedSizeGet(String strEntryName, ref Int32 nSize)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ZipEntryUncompressedSizeGet(m_djStudio.m_nFirstPlayerID, strEntryName, ref nSize);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EntryRemove(String strEntryName)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ZipEntryRemove(m_djStudio.m_nFirstPlayerID, strEntryName);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EntryExtractToFile(String strEntryName, String strPassword, String strDestPath, bool bAddRelativePathToDest)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ZipEntryExtractToFile(m_djStudio.m_nFirstPlayerID, strEntryName, strPassword, strDestPath, bAddRelativePathToDest);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes EntryExtractToMemory(String strEntryName, String strPassword, IntPtr pBuffer, Int32 nBufferLength)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ZipEntryExtractToMemory(m_djStudio.m_nFirstPlayerID, strEntryName, strPassword, pBuffer, nBufferLength);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Both flags are reported through ref parameters in a single native call.
        /// </summary>
        public enumErrorCodes IsProtected(ref bool bHasPassword, ref bool bHasEncryption)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ZipIsProtected(m_djStudio.m_nFirstPlayerID, ref bHasPassword, ref bHasEncryption);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Save()
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.ZipSave(m_djStudio.m_nFirstPlayerID);
            return m_djStudio.m_errorLast;
        }
    }
}
