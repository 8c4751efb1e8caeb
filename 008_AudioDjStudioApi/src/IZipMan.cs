/*
 * Declares the COM contract for a zip archive. No method takes an archive handle, so each call
 * acts on whichever archive the last Open or Create set up, until Close. Entries are added from
 * disk paths or memory, listed by index, and otherwise addressed by entry name. Changes are
 * committed with Save.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("5B32B301-5DAE-4341-8C1E-B092F39F044E")]
    public interface IZipMan
    {
		enumErrorCodes Open(String strZipFilePathname, String strPassword);
		enumErrorCodes Create(String strZipFilePathname, enumZipEncryptionTypes nEncryptionType, String strPassword, bool bReplaceExisting);       
		enumErrorCodes Close();
		enumErrorCodes EntryAdd(String strSourcePath, bool bRecurseDirs, bool bAddExtraPath);
		enumErrorCodes EntryAddFromMemory(String strEntryName, IntPtr pBuffer, Int32 nBufferLength);
		enumErrorCodes EntriesCountGet(ref Int32 nCount);
		/// <summary>
		/// Returns the name directly and writes whether the entry is a directory through
		/// bIsDirectory.
		/// </summary>
		String EntryNameGet(Int32 nEntryIndex, ref bool bIsDirectory);
		enumErrorCodes EntryUncompressedSizeGet(String strEntryName, ref Int32 nSize);
		enumErrorCodes EntryRemove(String strEntryName);
		enumErrorCodes EntryExtractToFile(String strEntryName, String strPassword, String strDestPath, bool bAddRelativePathToDest);
		/// <summary>
		/// The destination is a raw pointer with an Int32 length. A managed array used here must
		/// stay pinned during the call.
		/// </summary>
		enumErrorCodes EntryExtractToMemory(String strEntryName, String strPassword, IntPtr pBuffer, Int32 nBufferLength);
		enumErrorCodes IsProtected(ref bool bHasPassword, ref bool bHasEncryption);
		enumErrorCodes Save();
    }
}
