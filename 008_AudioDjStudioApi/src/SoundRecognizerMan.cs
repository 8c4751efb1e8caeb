/*
 * Exposes the engine's sound recognition to COM clients. Init calls send account and snippet
 * settings, and each Start call hands the engine a source: a player, a file in memory, a file on
 * disk or a WASAPI device. The engine answers with a unique id. The Results calls take that id,
 * and count and read matches, with their artists, roles and genres, by index. Most calls record
 * the engine's answer in the owner's m_errorLast, and text arrives in the owner's shared szBuffer
 * through BufferText.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// Registered for COM under this Guid and ProgId; with no class interface, clients use
    /// ISoundRecognizerMan.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("01697331-9E81-494A-9123-3A2CC9E44C4F")]
    [ProgId("AudioDjStudioApi.SoundRecognizerMan.4")]
    public class SoundRecognizerMan: ISoundRecognizerMan
    {
        /// <summary>
        /// Owner set by Init; every method dereferences it, so calls made before Init throw
        /// NullReferenceException.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public SoundRecognizerMan()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        /// <summary>
        /// Sets m_errorLast from the engine's answer and gives the text it wrote into szBuffer, or
        /// "" on an error.
        /// </summary>
        private String BufferText(short nError)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)nError;
            if (nError != 0)
                return "";
            // Trailing and leading whitespace is removed here, which the other wrappers' string
            // getters do not do.
            return AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer).Trim();
        }

        /// <summary>
        /// The int snippet bounds are narrowed to short, and in C#'s default unchecked context
        /// values outside that range wrap: 40000 becomes -25536. The engine's answer is discarded,
        /// and m_errorLast is left as it was.
        /// </summary>
        public void InitHostInfo(String strAcrCloudHost, String strAccessKey, String strAccessSecret, int nSnippetStartSec, int nSnippetStopSec)
        {
            m_djStudio.DJ.RecognizeInitInfoWithHost(strAcrCloudHost, strAccessKey, strAccessSecret, (short)nSnippetStartSec, (short)nSnippetStopSec);
        }

        /// <summary>
        /// Same as InitHostInfo but without the host argument, with the same narrowing of the
        /// snippet bounds.
        /// </summary>
        public void InitInfo(String strAccessKey, String strAccessSecret, int nSnippetStartSec, int nSnippetStopSec)
        {
            m_djStudio.DJ.RecognizeInitInfo(strAccessKey, strAccessSecret, (short)nSnippetStartSec, (short)nSnippetStopSec);
        }

        /// <summary>
        /// The int index is narrowed to short before the internal mapping. The owner's Handle goes
        /// along with the request, and on success nUniqueId receives the id that the Results
        /// methods take.
        /// </summary>
        public enumErrorCodes StartOnPlayer(int nPlayerIndex, bool bWaitCompletion, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.RecognizeByPlayer(m_djStudio.Handle, m_djStudio.GetInternalPlayerIndex((short)nPlayerIndex), bWaitCompletion, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The character array and its stated length go to the engine unchanged; nothing here
        /// checks nBufferLength against pBuffer.Length.
        /// </summary>
        public enumErrorCodes StartOnMemory(char[] pBuffer, int nBufferLength, bool bWaitCompletion, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.RecognizeByFileInMemory(m_djStudio.Handle, pBuffer, nBufferLength, bWaitCompletion, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StartOnFile(String strPathname, bool bWaitCompletion, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.RecognizeByFileW(m_djStudio.Handle, strPathname, bWaitCompletion, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Both the device index and the enum device type are narrowed to short before the call.
        /// </summary>
        public enumErrorCodes StartOnWasapiDevice(int nDeviceIndex, enumWasapiDeviceTypes nDeviceType, ref int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.RecognizeByWasapiDevice(m_djStudio.Handle, (short)nDeviceIndex, (short)nDeviceType, ref nUniqueId);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The engine writes a short, which is widened into nCount; nCount is written even when the
        /// call fails, taking 0 or whatever the engine left.
        /// </summary>
        public enumErrorCodes ResultsCountGet(int nUniqueId, ref int nCount)
        {
            short nValue = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.RecognizeResultsCountGet(nUniqueId, ref nValue);
            nCount = nValue;
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Deletes the results stored under nUniqueId, after which the Result getters for that id
        /// no longer have data to return.
        /// </summary>
        public enumErrorCodes ResultsDelete(int nUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.RecognizeResultsDelete(nUniqueId);
            return m_djStudio.m_errorLast;
        }

        public String ResultInfoGet(int nUniqueId, int nResultIndex, enumRecognizeSoundInfo nInfo)
        {
            // nLength starts as the buffer's capacity and is passed by ref; whatever the engine
            // writes back is not read afterwards. The three other text getters below follow the
            // same pattern.
            int nLength = m_djStudio.szBuffer.Length;
            return BufferText(m_djStudio.DJ.RecognizeResultInfoGet(nUniqueId, (short)nResultIndex, (short)nInfo, m_djStudio.szBuffer, ref nLength));
        }

        /// <summary>
        /// As with ResultsCountGet, the short count is widened, and nResultIndex is narrowed to
        /// short on the way in.
        /// </summary>
        public enumErrorCodes ResultArtistsCountGet(int nUniqueId, int nResultIndex, ref int nCount)
        {
            short nValue = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.RecognizeResultArtistsCountGet(nUniqueId, (short)nResultIndex, ref nValue);
            nCount = nValue;
            return m_djStudio.m_errorLast;
        }

        public String ResultArtistInfoGet(int nUniqueId, int nResultIndex, int nArtistIndex, enumRecognizeSoundArtistInfo nInfo)
        {
            int nLength = m_djStudio.szBuffer.Length;
            return BufferText(m_djStudio.DJ.RecognizeResultArtistInfoGet(nUniqueId, (short)nResultIndex, (short)nArtistIndex, (short)nInfo, m_djStudio.szBuffer, ref nLength));
        }

        public enumErrorCodes ResultArtistRolesCountGet(int nUniqueId, int nResultIndex, int nArtistIndex, ref int nCount)
        {
            short nValue = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.RecognizeResultArtistRolesCountGet(nUniqueId, (short)nResultIndex, (short)nArtistIndex, ref nValue);
            nCount = nValue;
            return m_djStudio.m_errorLast;
        }

        public String ResultArtistRoleInfoGet(int nUniqueId, int nResultIndex, int nArtistIndex, int nRoleIndex)
        {
            int nLength = m_djStudio.szBuffer.Length;
            return BufferText(m_djStudio.DJ.RecognizeResultArtistRoleInfoGet(nUniqueId, (short)nResultIndex, (short)nArtistIndex, (short)nRoleIndex, m_djStudio.szBuffer, ref nLength));
        }

        public enumErrorCodes ResultGenresCountGet(int nUniqueId, int nResultIndex, ref int nCount)
        {
            short nValue = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.RecognizeResultGenresCountGet(nUniqueId, (short)nResultIndex, ref nValue);
            nCount = nValue;
            return m_djStudio.m_errorLast;
        }

        public String ResultGenreGet(int nUniqueId, int nResultIndex, int nGenreIndex)
        {
            int nLength = m_djStudio.szBuffer.Length;
            return BufferText(m_djStudio.DJ.RecognizeResultGenreGet(nUniqueId, (short)nResultIndex, (short)nGenreIndex, m_djStudio.szBuffer, ref nLength));
        }
    }
}
