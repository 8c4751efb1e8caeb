/*
 * Declares the audio-recognition contract. Callers set credentials and a snippet window, then
 * start recognition on a player, a memory buffer, a file or a WASAPI device. Results are then read
 * by the unique id each start call writes into its ref parameter. Those results form a tree
 * addressed by id, result index, artist index and role index, with genres attached to each result.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    /// <summary>
    /// With no access modifier, this interface is internal to its assembly.
    /// </summary>
    [ComVisible(true)]
    [Guid("D7BE9843-B615-47AC-AB03-1B4E7FA67A2D")]
    interface ISoundRecognizerMan
    {
        // *** Recognizer ***

        void InitHostInfo(String strAcrCloudHost,
                          String strAccessKey, String strAccessSecret,
                          int nSnippetStartSec, int nSnippetStopSec);

        /// <summary>
        /// StartOnWasapiDevice is the only start call without a bWaitCompletion flag.
        /// </summary>
        enumErrorCodes StartOnPlayer(int nPlayerIndex, bool bWaitCompletion, 
                                     ref int nUniqueId);

        /// <summary>
        /// The buffer is a char array with its length passed separately.
        /// </summary>
        enumErrorCodes StartOnMemory(char[] pBuffer, int nBufferLength, 
                                     bool bWaitCompletion, ref int nUniqueId);

        enumErrorCodes StartOnFile(String strPathname, bool bWaitCompletion,
                                   ref int nUniqueId);

        enumErrorCodes StartOnWasapiDevice(int nDeviceIndex, 
                                           enumWasapiDeviceTypes nDeviceType, 
                                           ref int nUniqueId);

        enumErrorCodes ResultsCountGet(int nUniqueId, ref int nCount);

        /// <summary>
        /// After this call, the id no longer needs to be kept for the Result members.
        /// </summary>
        enumErrorCodes ResultsDelete(int nUniqueId);

        String ResultInfoGet(int nUniqueId, int nResultIndex, enumRecognizeSoundInfo nInfo);

        enumErrorCodes ResultArtistsCountGet(int nUniqueId, int nResultIndex, ref int nCount);

        String ResultArtistInfoGet(int nUniqueId, int nResultIndex, int nArtistIndex, 
                                   enumRecognizeSoundArtistInfo nInfo);

        enumErrorCodes ResultArtistRolesCountGet(int nUniqueId, int nResultIndex, 
                                                        int nArtistIndex, ref int nCount);

        String ResultArtistRoleInfoGet(int nUniqueId, int nResultIndex, int nArtistIndex, int nRoleIndex);


        enumErrorCodes ResultGenresCountGet(int nUniqueId, int nResultIndex, ref int nCount);

        String ResultGenreGet(int nUniqueId, int nResultIndex, int nGenreIndex);

        /// <summary>
        /// Takes the same arguments as InitHostInfo, minus the host string.
        /// </summary>
        void InitInfo(String strAccessKey, String strAccessSecret,
                      int nSnippetStartSec, int nSnippetStopSec);
    }
}
