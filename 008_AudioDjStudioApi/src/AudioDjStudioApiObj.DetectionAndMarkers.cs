/*
 * Wraps the native DJ engine object `DJ` with a managed API for silence and beat detection,
 * speaker layout, WAV export, CD cover and CDDB lookups, triggers, cue points, LRC lyrics and
 * raw-file loading. Most public methods turn a caller's player index into an engine player ID by
 * adding m_nFirstPlayerID, forward the call, and store the engine's result in m_errorLast before
 * returning it. Methods that return data rather than a status treat a non-negative engine result
 * as the data and a negative one as an error code, which they record and return in the data's
 * type. Text results are written by the engine into the shared szBuffer and read back with
 * BufferToString, or into a local char array for the UTF-8 CDDB calls. m_errorLast is the shared
 * state every such call overwrites, so it only ever describes the most recent call.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using AudioDjStudioApi;
using JalteBex;

namespace AudioDjStudioApi 
{
    public partial class AudioDjStudioApiObj : IAudioDjStudioApiObj
    {
#region GENERAL FUNCTIONS

        //=========================================
        public enumErrorCodes SilenceDetectionOnPlayerLoadAutoSet(Boolean bAutomatic, int nThresholdInitial, int nThresholdFinal)
        {
            // The engine takes the flag as a short, so true maps to 1 and false to 0.
            short nAutomatic = 1;
            if (bAutomatic == false)
            {
                nAutomatic = 0;
            }
            DJ.SetAutomaticSilenceDetection(nAutomatic, nThresholdInitial, nThresholdFinal);
            // The engine call's result is not read, so this method always reports success
            // regardless of the thresholds passed.
            m_errorLast = enumErrorCodes.ERR_NOERROR;
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes SilenceDetectionOnPlayerRequest(short nPlayerIndex, int nThresholdInitial, int nThresholdFinal)
        {
            // The caller's index is relative; adding m_nFirstPlayerID gives the engine's player
            // ID, e.g. first ID 2 and index 1 give engine player 3. The engine status is cast
            // straight to enumErrorCodes.
            m_errorLast = (enumErrorCodes)DJ.AnalyseSoundSilence((short)(m_nFirstPlayerID + nPlayerIndex), nThresholdInitial, nThresholdFinal);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes SilenceDetectionOnPlayer(short nPlayerIndex, int nThresholdInitial, int nThresholdFinal, ref int nInitialPosition, ref int nFinalPosition)
        {
            // The synchronous engine call writes the detected start and end positions into the two
            // ref arguments; their values are only meaningful when the returned code is
            // ERR_NOERROR.
            m_errorLast = (enumErrorCodes)DJ.AnalyseSoundSilenceSync((short)(m_nFirstPlayerID + nPlayerIndex), nThresholdInitial, nThresholdFinal, ref nInitialPosition, ref nFinalPosition);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes SilenceDetectionOnFile(string strPathname, int nThresholdInitial, int nThresholdFinal, ref int nInitialPosition, ref int nFinalPosition, ref int nSoundDuration)
        {
            // Across this file the second CheckUnicodePathname argument is false for paths that
            // are read and true only for the export and cue-save paths that are written.
            strPathname = CheckUnicodePathname(strPathname, false);
            // Besides the two silence positions, the engine also returns the whole sound's
            // duration through nSoundDuration.
            m_errorLast = (enumErrorCodes)DJ.AnalyseFileSoundSilenceSync(strPathname, nThresholdInitial, nThresholdFinal, ref nInitialPosition, ref nFinalPosition, ref nSoundDuration);
            return m_errorLast;
        }

        //=========================================
        public Int16 GetOutputSpeakersCount(Int16 nOutputIndex)
        {
            // Output indexes go to the engine unchanged; only player indexes are offset. A
            // non-negative result is the speaker count, a negative one an error code.
            Int16 nDataRead = DJ.GetOutputSpeakersCount(nOutputIndex);
            if (nDataRead >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDataRead;
            }
            // On failure the error code itself is returned, so a caller sees a negative count,
            // e.g. an engine result of -5 is stored and returned as -5.
            m_errorLast = (enumErrorCodes)nDataRead;
            return (Int16)m_errorLast;
        }

        //=========================================
        public Int16 GetPlayerSpeakersCount(Int16 nPlayerIndex)
        {
            // Unlike most methods here, the engine ID comes from GetInternalPlayerIndex instead of
            // adding m_nFirstPlayerID inline.
            Int16 nDataRead = DJ.GetPlayerSpeakersCount(GetInternalPlayerIndex(nPlayerIndex));
            if (nDataRead >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDataRead;
            }
            m_errorLast = (enumErrorCodes)nDataRead;
            return (Int16)m_errorLast;
        }

        //=========================================
        public enumSpeakersConfig GetOutputSpeakersConfig(Int16 nOutputIndex)
        {
            // A non-negative result is cast to the speaker-layout enum; a negative one is an error
            // code.
            Int16 nDataRead = DJ.GetOutputSpeakersConfig(nOutputIndex);
            if (nDataRead >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return (enumSpeakersConfig)nDataRead;
            }
            m_errorLast = (enumErrorCodes)nDataRead;
            // On failure the negative error value is returned cast to enumSpeakersConfig, so
            // callers must check m_errorLast or the sign rather than treat it as a layout.
            return (enumSpeakersConfig)m_errorLast;
        }

        //=========================================
        public enumErrorCodes SetOutputSpeakersConfig(Int16 nOutputIndex, enumSpeakersConfig nNewConfig)
        {
            // The enum is narrowed to Int16 because that is the engine's parameter type.
            m_errorLast = (enumErrorCodes)DJ.SetOutputSpeakersConfig(nOutputIndex, (Int16)nNewConfig);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes ForceSpeakersAssignment(Int16 nOutputIndex)
        {
            // Takes the output index directly, like the other output-level speaker calls.
            m_errorLast = (enumErrorCodes)DJ.ForceSpeakersAssignment(nOutputIndex);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes StreamOutputSpeakersRearAndCenterSwap(Int16 nPlayerIndex)
        {
            // The player ID is resolved through GetInternalPlayerIndex, as in
            // GetPlayerSpeakersCount.
            m_errorLast = (enumErrorCodes)DJ.SwapSpeakersRearAndCenter(GetInternalPlayerIndex(nPlayerIndex));
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes RequestSoundExportToWav(Int16 nPlayerIndex, string strPathname, int nStartPosInMs, int nFinalPosInMs)
        {
            // This is one of the two calls that pass true to CheckUnicodePathname, because the
            // path is the destination of the export; the start and end positions are passed in
            // milliseconds.
            strPathname = CheckUnicodePathname(strPathname, true);
            m_errorLast = (enumErrorCodes)DJ.ExportSoundToWav((short)(m_nFirstPlayerID + nPlayerIndex), strPathname, nStartPosInMs, nFinalPosInMs);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes CopyExportedWavToMemory(Int16 nPlayerIndex, Byte[] pBuffer, Int32 nBufferLength)
        {
            // The copy is attempted first, and the exported data is then freed whatever the copy
            // returned, so the status returned is only the copy's result.
            m_errorLast = (enumErrorCodes)DJ.CopyMemoryExportedWav((short)(m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            DJ.FreeMemoryExportedWav((short)(m_nFirstPlayerID + nPlayerIndex)); // Free Exported WAV memory
            return m_errorLast;
        }
        /// <summary>
        /// Hidden from editor IntelliSense; same copy-then-free sequence as the byte-array
        /// overload, but writing to unmanaged memory supplied by the caller.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes CopyExportedWavToMemory(Int16 nPlayerIndex, IntPtr pBuffer, Int32 nBufferLength)
        {
            m_errorLast = (enumErrorCodes)DJ.CopyMemoryExportedWav((short)(m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            DJ.FreeMemoryExportedWav((short)(m_nFirstPlayerID + nPlayerIndex)); // Free Exported WAV memory
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes PlaySoundFromRecorderEx(Int16 nPlayerIndex, IntPtr hWndRecorderCtrl, bool bMono, Int16 nInputDevice, Int16 nInputChannel)
        {
            // IntPtr.ToInt32 throws OverflowException if the handle value does not fit in 32 bits,
            // so the handle must be representable as an Int32.
            m_errorLast = (enumErrorCodes)DJ.PlaySoundFromRecorderEx((short)(m_nFirstPlayerID + nPlayerIndex), hWndRecorderCtrl.ToInt32(), bMono, nInputDevice, nInputChannel);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes StopSoundFromRecorder(Int16 nPlayerIndex, IntPtr hWndRecorderCtrl)
        {
            // Uses the same player-ID offset and 32-bit handle conversion as
            // PlaySoundFromRecorderEx.
            m_errorLast = (enumErrorCodes)DJ.StopSoundFromRecorder((short)(m_nFirstPlayerID + nPlayerIndex), hWndRecorderCtrl.ToInt32());
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes LoadSoundFromRecordingSession(Int16 nPlayerIndex, IntPtr hWndRecorderCtrl)
        {
            // The recorder control is identified by its window handle, again converted with
            // ToInt32.
            m_errorLast = (enumErrorCodes)DJ.LoadSoundFromRecordingSession((short)(m_nFirstPlayerID + nPlayerIndex), hWndRecorderCtrl.ToInt32());
            return m_errorLast;
        }

        //=========================================
        public string GetCdCoverPictureURL(int nCdDriveIndex, enumCdCoverSizes nCoverSize)
        {
            // The size argument is in bytes: sizeof(char) is 2, so 2 * 10240 = 20480 bytes,
            // matching a 10240-character szBuffer shared with the other text-returning calls,
            // which each overwrite it.
            UInt32 nError = DJ.GetCdCoverPictureURLDotNet((Int16)nCdDriveIndex, (Int16)nCoverSize, szBuffer, sizeof(char) * 10240);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Convert char[] into string
                // The string is built from the whole buffer, and Trim only strips whitespace from
                // the ends.
                return BufferToString(szBuffer).Trim();
            }
            // On failure an empty string is returned; it is not distinguishable from an empty URL,
            // so callers should check m_errorLast.
            m_errorLast = (enumErrorCodes)nError;
            return "";
        }

        //=========================================
        public string GetCdCoverPictureFile(int nCdDriveIndex, enumCdCoverSizes nCoverSize)
        {
            // Same buffer and size handling as GetCdCoverPictureURL, but the engine writes a file
            // path instead of a URL.
            UInt32 nError = DJ.GetCdCoverPictureFileDotNet((Int16)nCdDriveIndex, (Int16)nCoverSize, szBuffer, sizeof(char) * 10240);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Convert char[] into string
                return BufferToString(szBuffer).Trim();
            }
            // An empty string plus the recorded error code signals failure.
            m_errorLast = (enumErrorCodes)nError;
            return "";
        }

        //=========================================
        public enumErrorCodes CddbRequestServersList()
        {
            m_errorLast = (enumErrorCodes)DJ.CDDBRequestServersList(0); // CddbReqArtist (Not used here)
            return m_errorLast;
        }

        //=========================================
        public string CddbGetServerName(int nServerIndex)
        {
            // The int index is narrowed to Int16 without a checked context, so values outside
            // -32768..32767 wrap, e.g. 40000 becomes -25536.
            UInt32 nError = DJ.CDDBGetServerNameDotNet((Int16)nServerIndex, szBuffer, sizeof(char) * 10240);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Convert char[] into string
                return BufferToString(szBuffer).Trim();
            }
            // Failure yields an empty string with the engine code kept in m_errorLast.
            m_errorLast = (enumErrorCodes)nError;
            return "";
        }

        //=========================================
        public enumErrorCodes CddbRequestAlbumInfo(int nCdDriveIndex, short nServerIndex)
        {
            // The drive index is narrowed to Int16; the server index is already a short and goes
            // through as is.
            m_errorLast = (enumErrorCodes)DJ.CDDBRequestAlbumInfo((Int16)nCdDriveIndex, 0, nServerIndex); // 0 = CddbReqArtist (Not used here)
            return m_errorLast;
        }

        //=========================================
        public string CddbGetAlbumInfo(int nCdDriveIndex, enumCddbAlbumInfo nInfo)
        {
            // The UTF-8 CDDB calls use a local 1024-character array instead of szBuffer, so this
            // result does not disturb text held in the shared buffer.
            UInt32 nSizeOfBuffer = 1024;
            char[] nBuffer = new char[nSizeOfBuffer];
            // The size is passed by reference, so the engine may update nSizeOfBuffer; the string
            // below is still built from the whole array.
            UInt32 nError = DJ.CDDBGetCdAlbumInfoUtf8DotNet((Int16)nCdDriveIndex, (Int16)nInfo, nBuffer, ref nSizeOfBuffer);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Convert char[] into string
                string strInfo = new string(nBuffer);
                // new string(nBuffer) keeps all 1024 characters including trailing NULs; trimming
                // '\0' from both ends leaves just the text, e.g. "Title" followed by 1019 NULs
                // becomes "Title". Whitespace is not trimmed here.
                char[] nChar = { '\0', '\0' };
                return strInfo.Trim(nChar);
            }
            m_errorLast = (enumErrorCodes)nError;
            return "";
        }

        //=========================================
        public void CddbSetProxyDetails(string strHost, int nPort, string strUsername, string strPassword)
        {
            // Nothing is returned and m_errorLast is not touched, so a following error check still
            // reflects the previous call.
            DJ.CDDBSetProxyDetails(strHost, nPort, strUsername, strPassword);
        }

        //=========================================
        public string CddbGetTrackTitle(int nCdDriveIndex, int nTrackIndex)
        {
            // Same local 1024-character buffer and by-reference size as CddbGetAlbumInfo, with the
            // track index narrowed to Int16.
            UInt32 nSizeOfBuffer = 1024;
            char[] nBuffer = new char[nSizeOfBuffer];
            UInt32 nError = DJ.CDDBGetCdTrackTitleUtf8DotNet((Int16)nCdDriveIndex, (Int16)nTrackIndex, nBuffer, ref nSizeOfBuffer);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Convert char[] into string
                string strTitle = new string(nBuffer);
                // Strips the NUL padding left by building the string from the full array.
                char[] nChar = { '\0', '\0' };
                return strTitle.Trim(nChar);
            }
            m_errorLast = (enumErrorCodes)nError;
            return "";
        }

        //=========================================
        public enumErrorCodes CreateSoundFromPCMBuffer(Int16 nPlayerIndex, WAVEFORMATEX wavFormat, Byte[] pBuffer, Int32 nBufferLength, bool bRoundBuffer)
        {
            // The public WAVEFORMATEX is copied field by field into the engine's own struct type;
            // a field added to one type must also be copied here and in the IntPtr overload.
            JalteBex.WAVEFORMATEX_DLL dllFormat = new JalteBex.WAVEFORMATEX_DLL();
            dllFormat.wFormatTag = wavFormat.wFormatTag;
            dllFormat.nChannels = wavFormat.nChannels;
            dllFormat.nSamplesPerSec = wavFormat.nSamplesPerSec;
            dllFormat.nAvgBytesPerSec = wavFormat.nAvgBytesPerSec;
            dllFormat.nBlockAlign = wavFormat.nBlockAlign;
            dllFormat.wBitsPerSample = wavFormat.wBitsPerSample;
            dllFormat.cbSize = wavFormat.cbSize;
            // nBufferLength is passed separately from the array, so it is the count the engine
            // uses.
            m_errorLast = (enumErrorCodes)DJ.CreateSoundFromPCMBuffer((Int16)(m_nFirstPlayerID + nPlayerIndex), dllFormat, pBuffer, nBufferLength, bRoundBuffer);
            return m_errorLast;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes CreateSoundFromPCMBuffer(Int16 nPlayerIndex, WAVEFORMATEX wavFormat, IntPtr pBuffer, Int32 nBufferLength, bool bRoundBuffer)
        {
            // Hidden from editor IntelliSense; identical format copy, with the PCM data given as
            // an unmanaged pointer.
            JalteBex.WAVEFORMATEX_DLL dllFormat = new JalteBex.WAVEFORMATEX_DLL();
            dllFormat.wFormatTag = wavFormat.wFormatTag;
            dllFormat.nChannels = wavFormat.nChannels;
            dllFormat.nSamplesPerSec = wavFormat.nSamplesPerSec;
            dllFormat.nAvgBytesPerSec = wavFormat.nAvgBytesPerSec;
            dllFormat.nBlockAlign = wavFormat.nBlockAlign;
            dllFormat.wBitsPerSample = wavFormat.wBitsPerSample;
            dllFormat.cbSize = wavFormat.cbSize;
            m_errorLast = (enumErrorCodes)DJ.CreateSoundFromPCMBuffer((Int16)(m_nFirstPlayerID + nPlayerIndex), dllFormat, pBuffer, nBufferLength, bRoundBuffer);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes SetTotalPCMSize(Int16 nPlayerIndex, Int32 nTotalSize)
        {
            // The player ID gets the same m_nFirstPlayerID offset as the PCM-buffer creation calls
            // above.
            m_errorLast = (enumErrorCodes)DJ.SetTotalPCMSize((Int16)(m_nFirstPlayerID + nPlayerIndex), nTotalSize);
            return m_errorLast;
        }

        //=========================================
        public void ResetEngine()
        {
            // Marks the object uninitialised before the engine is reset; m_nFirstPlayerID and
            // m_nPlayersCreated are left as they are, unlike ResetControl.
            m_bInitialized = false;
            DJ.GetInitInfo(0, "adjstudnetapi");
            string strActivationFilename = "rum.st;Trum.st;";
            // No result is read from either engine call and m_errorLast is not updated.
            DJ.ResetEngineDotNet(strActivationFilename);
        }

        //=========================================
        public Int16 ResetControl(Int16 nTotalPlayers, Int16 nOutput0, Int16 nOutput1, Int16 nOutput2, Int16 nOutput3)
        {
            // Player numbering restarts from zero and the last error is cleared before
            // re-initialising, so InitSoundSystemEx starts from a clean state.
            m_nFirstPlayerID = m_nPlayersCreated = 0;
            m_errorLast = enumErrorCodes.ERR_NOERROR;
            m_bInitialized = false;
            // The return value is whatever InitSoundSystemEx returns; the final -1 is passed
            // unchanged.
            return InitSoundSystemEx(nTotalPlayers, nOutput0, nOutput1, nOutput2, nOutput3, -1);
        }

        //=========================================
        public void EnableCdTracksPrebuff(Boolean bEnable)
        {
            // Forwarded without a result, so m_errorLast keeps its previous value.
            DJ.EnableCdTracksPrebuff(bEnable);
        }

        //=========================================
        public enumErrorCodes CdRequestAlbumInfo(string strArtist, string strAlbum, string strReserved)
        {
            // The engine request receives 0 as its first argument, with the artist, album and
            // reserved strings passed through.
            m_errorLast = (enumErrorCodes)DJ.CdRequestAlbumInfo(0, strArtist, strAlbum, strReserved);
            return m_errorLast;
        }

        //=========================================
        public string CdAlbumCoverFileGetSync(string strArtist, string strAlbum, string strReserved, enumCdCoverSizes nCoverSize)
        {
            // Returns an Int32 status, unlike the UInt32 of the other buffer calls, but uses the
            // same 20480-byte szBuffer size.
            Int32 nError = DJ.CdRequestAlbumCoverSync(strArtist, strAlbum, strReserved, (Int16)nCoverSize, szBuffer, sizeof(char) * 10240);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Convert char[] into string
                return BufferToString(szBuffer).Trim();
            }
            // A failed lookup returns an empty string and keeps the engine code in m_errorLast.
            m_errorLast = (enumErrorCodes)nError;
            return "";
        }

        //=========================================
        public enumErrorCodes SoundDirectionEnable(Int16 nPlayerIndex, Boolean bEnable)
        {
            // Only the player ID is offset; the flag goes to the engine unchanged.
            m_errorLast = (enumErrorCodes)DJ.SoundDirectionEnable((Int16)(m_nFirstPlayerID + nPlayerIndex), bEnable);
            return m_errorLast;
        }

        //=========================================
        public enumSoundDirections SoundDirectionGet(Int16 nPlayerIndex)
        {
            // A non-negative value is a direction and a negative one is an error code.
            Int16 nDirection = DJ.SoundDirectionGet((Int16)(m_nFirstPlayerID + nPlayerIndex));
            if (nDirection >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return (enumSoundDirections)nDirection;
            }
            // On failure the negative error value is returned cast to enumSoundDirections, so the
            // result is only a direction when m_errorLast is ERR_NOERROR.
            m_errorLast = (enumErrorCodes)nDirection;
            return (enumSoundDirections)m_errorLast;
        }

        //=========================================
        public enumErrorCodes SoundDirectionSet(Int16 nPlayerIndex, enumSoundDirections nDirection)
        {
            // The direction enum is narrowed to Int16 for the engine.
            m_errorLast = (enumErrorCodes)DJ.SoundDirectionSet((Int16)(m_nFirstPlayerID + nPlayerIndex), (Int16)nDirection);
            return m_errorLast;
        }

        //=========================================
        public int GetSoundFileDuration(string strPathname)
        {
            // The path is normalised for reading before the duration query.
            strPathname = CheckUnicodePathname(strPathname, false);
            int nDuration = DJ.GetSoundFileDuration(strPathname);
            // A non-negative result is the duration; a negative one is an error code returned as
            // is.
            if (nDuration >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDuration;
            }
            m_errorLast = (enumErrorCodes)nDuration;
            return (int)m_errorLast;
        }

        //=========================================
        public string GetFormattedSoundFileDuration(string strPathname)
        {
            strPathname = CheckUnicodePathname(strPathname, false);
            // Same 20480-byte szBuffer protocol as the other text getters, but the engine writes a
            // formatted duration string.
            UInt32 nError = DJ.GetFormattedSoundFileDuration(strPathname, szBuffer, sizeof(char) * 10240);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();
            }
            m_errorLast = (enumErrorCodes)nError;
            return "";
        }

        //=========================================
        public enumErrorCodes LoadSoundFromEditingSession(Int16 nPlayerIndex, IntPtr hWndEditorCtrl)
        {
            // The editor control is identified by its window handle, converted with ToInt32 like
            // the recorder calls.
            m_errorLast = (enumErrorCodes)DJ.LoadSoundFromEditingSession((Int16)(m_nFirstPlayerID + nPlayerIndex), hWndEditorCtrl.ToInt32());
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes BeatsDetectGetParams(Int16 nPlayerIndex, ref float fBandwidth, ref float fCenterFreq, ref float fBeatReleaseTime)
        {
            // The three detection parameters are written into the ref arguments; they are only
            // meaningful when ERR_NOERROR is returned.
            m_errorLast = (enumErrorCodes)DJ.BeatsDetectionGetParams((Int16)(m_nFirstPlayerID + nPlayerIndex), ref fBandwidth, ref fCenterFreq, ref fBeatReleaseTime);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes BeatsDetectSetParams(Int16 nPlayerIndex, float fBandwidth, float fCenterFreq, float fBeatReleaseTime)
        {
            // Sets the same three parameters that BeatsDetectGetParams reads back.
            m_errorLast = (enumErrorCodes)DJ.BeatsDetectionSetParams((Int16)(m_nFirstPlayerID + nPlayerIndex), fBandwidth, fCenterFreq, fBeatReleaseTime);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes BeatsDetectEnableRT(Int16 nPlayerIndex, Boolean bEnable)
        {
            // Toggles real-time detection for one player; the result is stored in m_errorLast like
            // every status call here.
            m_errorLast = (enumErrorCodes)DJ.BeatsDetectionRealTimeEnable((Int16)(m_nFirstPlayerID + nPlayerIndex), bEnable);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes BeatsDetectRequest(Int16 nPlayerIndex)
        {
            // Starts offline detection; BeatsDetectSetRange sets the analysed range and
            // BeatsDetectGetBeatsCount and BeatsDetectGetBeatPos read the results.
            m_errorLast = (enumErrorCodes)DJ.BeatsDetectionOfflineRequest((Int16)(m_nFirstPlayerID + nPlayerIndex));
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes BeatsDetectSetRange(Int16 nPlayerIndex, int nStartPosition, int nEndPosition)
        {
            // Start and end positions go to the engine unchanged.
            m_errorLast = (enumErrorCodes)DJ.BeatsDetectionOfflineSetRange((Int16)(m_nFirstPlayerID + nPlayerIndex), nStartPosition, nEndPosition);
            return m_errorLast;
        }

        //=========================================
        public int BeatsDetectGetBeatsCount(Int16 nPlayerIndex)
        {
            // A non-negative result is the number of detected beats; a negative one is an error
            // code.
            int nBeatsCount = DJ.BeatsDetectionOfflineGetBeatsCount((Int16)(m_nFirstPlayerID + nPlayerIndex));
            if (nBeatsCount >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nBeatsCount;
            }
            m_errorLast = (enumErrorCodes)nBeatsCount;
            // The error is narrowed to Int16 and widened back to int, which keeps it unchanged
            // while it lies within -32768..32767.
            return (Int16)m_errorLast;
        }

        //=========================================
        public int BeatsDetectGetBeatPos(Int16 nPlayerIndex, int nBeatIndex)
        {
            // nBeatIndex selects a beat among those counted by BeatsDetectGetBeatsCount; a
            // non-negative result is its position.
            int nPosition = DJ.BeatsDetectionOfflineGetBeatPosition((Int16)(m_nFirstPlayerID + nPlayerIndex), nBeatIndex);
            if (nPosition >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nPosition;
            }
            m_errorLast = (enumErrorCodes)nPosition;
            return (Int16)m_errorLast;
        }

        //=========================================
        public string GetLoadedSoundFile(Int16 nPlayerIndex)
        {
            // Reads the loaded file's path into szBuffer with the usual 20480-byte size.
            UInt32 nError = DJ.GetLoadedSoundFileDotNet((Int16)(m_nFirstPlayerID + nPlayerIndex), szBuffer, sizeof(char) * 10240);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();
            }
            m_errorLast = (enumErrorCodes)nError;
            return "";
        }
#endregion

#region TRIGGERS FUNCTIONS

        //=========================================
        public enumErrorCodes TriggersAdd(Int16 nPlayerIndex, Int32 nTriggerID, Int32 nTriggerPos)
        {
            // Adds a trigger identified by nTriggerID at an absolute position.
            m_errorLast = (enumErrorCodes)DJ.TriggersAdd((Int16)(m_nFirstPlayerID + nPlayerIndex), nTriggerID, nTriggerPos);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes TriggersAddPerc(Int16 nPlayerIndex, Int32 nTriggerID, float fTriggerPosPerc)
        {
            // Same as TriggersAdd but with the position given as a percentage float.
            m_errorLast = (enumErrorCodes)DJ.TriggersAddPerc((Int16)(m_nFirstPlayerID + nPlayerIndex), nTriggerID, fTriggerPosPerc);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes TriggersRemove(Int16 nPlayerIndex, Int32 nTriggerID)
        {
            // Removes the trigger with that ID from the mapped player.
            m_errorLast = (enumErrorCodes)DJ.TriggersRemove((Int16)(m_nFirstPlayerID + nPlayerIndex), nTriggerID);
            return m_errorLast;
        }

        //=========================================
        public int TriggersGetCount(Int16 nPlayerIndex)
        {
            // A non-negative result is the trigger count; a negative one is an error code passed
            // back through an Int16 cast.
            Int32 nDataRead = DJ.TriggersGetCount((Int16)(m_nFirstPlayerID + nPlayerIndex));
            if (nDataRead >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDataRead;
            }
            m_errorLast = (enumErrorCodes)nDataRead;
            return (Int16)m_errorLast;
        }

        //=========================================
        public int TriggersGetPos(Int16 nPlayerIndex, Int32 nTriggerID)
        {
            // A non-negative result is the trigger's position; a negative one is an error code.
            Int32 nDataRead = DJ.TriggersGetPos((Int16)(m_nFirstPlayerID + nPlayerIndex), nTriggerID);
            if (nDataRead >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDataRead;
            }
            m_errorLast = (enumErrorCodes)nDataRead;
            return (Int16)m_errorLast;
        }

        //=========================================
        public float TriggersGetPosPerc(Int16 nPlayerIndex, Int32 nTriggerID)
        {
            // The engine reports this value as a float, so the sign test is done on the float.
            float fDataRead = DJ.TriggersGetPosPerc((Int16)(m_nFirstPlayerID + nPlayerIndex), nTriggerID);
            if (fDataRead >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return fDataRead;
            }
            // Converting a negative float to the enum truncates toward zero, e.g. -3.0f becomes -3
            // and -2.7f becomes -2.
            m_errorLast = (enumErrorCodes)fDataRead;
            return (Int16)m_errorLast;
        }

        //=========================================
        public enumErrorCodes TriggersSetPos(Int16 nPlayerIndex, Int32 nTriggerID, Int32 nTriggerPos)
        {
            // Moves an existing trigger to an absolute position.
            m_errorLast = (enumErrorCodes)DJ.TriggersSetPos((Int16)(m_nFirstPlayerID + nPlayerIndex), nTriggerID, nTriggerPos);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes TriggersSetPosPerc(Int16 nPlayerIndex, Int32 nTriggerID, float fTriggerPosPerc)
        {
            // Moves an existing trigger to a percentage position.
            m_errorLast = (enumErrorCodes)DJ.TriggersSetPosPerc((Int16)(m_nFirstPlayerID + nPlayerIndex), nTriggerID, fTriggerPosPerc);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes TriggersEnable(Int16 nPlayerIndex, Int32 nTriggerID, Boolean bEnable)
        {
            // Enables or disables one trigger by its ID.
            m_errorLast = (enumErrorCodes)DJ.TriggersEnable((Int16)(m_nFirstPlayerID + nPlayerIndex), nTriggerID, bEnable);
            return m_errorLast;
        }

        //=========================================
        public Boolean TriggersIsEnabled(Int16 nPlayerIndex, Int32 nTriggerID)
        {
            // The engine returns a short: positive means enabled, zero disabled, negative an error
            // code.
            Int16 nEnable = DJ.TriggersIsEnabled((Int16)(m_nFirstPlayerID + nPlayerIndex), nTriggerID);
            if (nEnable >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                if (nEnable > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // An error also returns false, so only m_errorLast tells a failed query apart from a
            // disabled trigger.
            m_errorLast = (enumErrorCodes)nEnable;
            return false;
        }
#endregion

#region CUE POINTS FUNCTIONS

        //=========================================
        public enumErrorCodes CuePointsAdd(Int16 nPlayerIndex, string strCuePointName, Int32 nCuePointPos)
        {
            // Cue points are addressed by name rather than by numeric ID as triggers are.
            m_errorLast = (enumErrorCodes)DJ.CuePointsAdd((Int16)(m_nFirstPlayerID + nPlayerIndex), strCuePointName, nCuePointPos);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes CuePointsRemove(Int16 nPlayerIndex, string strCuePointName)
        {
            // Removes the cue point with that name from the mapped player.
            m_errorLast = (enumErrorCodes)DJ.CuePointsRemove((Int16)(m_nFirstPlayerID + nPlayerIndex), strCuePointName);
            return m_errorLast;
        }

        //=========================================
        public int CuePointsGetCount(Int16 nPlayerIndex)
        {
            // A non-negative result is the cue-point count; a negative one is an error code.
            Int32 nDataRead = DJ.CuePointsGetCount((Int16)(m_nFirstPlayerID + nPlayerIndex));
            if (nDataRead >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDataRead;
            }
            m_errorLast = (enumErrorCodes)nDataRead;
            return (Int16)m_errorLast;
        }

        //=========================================
        public int CuePointsGetPos(Int16 nPlayerIndex, string strCuePointName)
        {
            // Looks the cue point up by name; a non-negative result is its position.
            Int32 nDataRead = DJ.CuePointsGetPos((Int16)(m_nFirstPlayerID + nPlayerIndex), strCuePointName);
            if (nDataRead >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDataRead;
            }
            m_errorLast = (enumErrorCodes)nDataRead;
            return (Int16)m_errorLast;
        }

        //=========================================
        public enumErrorCodes CuePointsSetPos(Int16 nPlayerIndex, string strCuePointName, Int32 nCuePointPos)
        {
            // Moves the named cue point to a new position.
            m_errorLast = (enumErrorCodes)DJ.CuePointsSetPos((Int16)(m_nFirstPlayerID + nPlayerIndex), strCuePointName, nCuePointPos);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes CuePointsEnable(Int16 nPlayerIndex, string strCuePointName, Boolean bEnable)
        {
            // Enables or disables the named cue point.
            m_errorLast = (enumErrorCodes)DJ.CuePointsEnable((Int16)(m_nFirstPlayerID + nPlayerIndex), strCuePointName, bEnable);
            return m_errorLast;
        }

        //=========================================
        public Boolean CuePointsIsEnabled(Int16 nPlayerIndex, string strCuePointName)
        {
            // Same positive, zero and negative convention as TriggersIsEnabled.
            Int16 nEnable = DJ.CuePointsIsEnabled((Int16)(m_nFirstPlayerID + nPlayerIndex), strCuePointName);
            if (nEnable >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                if (nEnable > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // false is returned on error as well, with the code kept in m_errorLast.
            m_errorLast = (enumErrorCodes)nEnable;
            return false;
        }

        //=========================================
        public enumErrorCodes CuePointsLoadFromFile(Int16 nPlayerIndex, string strPathname)
        {
            // The path is normalised for reading before the engine loads cue points from it.
            strPathname = CheckUnicodePathname(strPathname, false);
            m_errorLast = (enumErrorCodes)DJ.CuePointsLoadFromFile((Int16)(m_nFirstPlayerID + nPlayerIndex), strPathname);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes CuePointsLoadFromMemoryStream(Int16 nPlayerIndex, System.IO.MemoryStream ms)
        {
            // GetBuffer returns the stream's underlying array, which can be longer than the data,
            // and throws UnauthorizedAccessException if the stream's buffer is not exposable.
            Byte[] pBuffer = ms.GetBuffer();
            // Length, not the array size, bounds the data, so only the stream's written bytes
            // reach the engine, e.g. a 256-byte array holding 180 bytes passes 180.
            int nBufferLength = (int)ms.Length;
            m_errorLast = (enumErrorCodes)DJ.CuePointsLoadFromBuffer((Int16)(m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes CuePointsSaveToFile(Int16 nPlayerIndex, string strPathname)
        {
            // This is the other call that passes true to CheckUnicodePathname, as the path is
            // written.
            strPathname = CheckUnicodePathname(strPathname, true);
            m_errorLast = (enumErrorCodes)DJ.CuePointsSaveToFile((Int16)(m_nFirstPlayerID + nPlayerIndex), strPathname);
            return m_errorLast;
        }

        //=========================================
        public enumErrorCodes CuePointsSaveToMemoryStream(Int16 nPlayerIndex, System.IO.MemoryStream ms)
        {
            // Saving is done in two steps: the engine first reports the serialized size, then
            // fills a buffer of that size.
            Int32 nBufferLength = 0;
            m_errorLast = (enumErrorCodes)DJ.CuePointsSaveToBufferGetLength((Int16)(m_nFirstPlayerID + nPlayerIndex), ref nBufferLength);
            // On failure the stream is returned untouched, before any resizing.
            if (m_errorLast != enumErrorCodes.ERR_NOERROR)
            {
                return m_errorLast;
            }
            // Resizing first ensures the array obtained next is at least nBufferLength bytes, e.g.
            // a reported 300 bytes yields a 300-byte stream whose buffer holds at least 300.
            ms.SetLength(nBufferLength);
            Byte[] pBuffer = ms.GetBuffer();
            // Re-reading Length makes the count passed to the engine match the stream's size after
            // SetLength.
            nBufferLength = (int)ms.Length;
            m_errorLast = (enumErrorCodes)DJ.CuePointsSaveToBuffer((Int16)(m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            return m_errorLast;
        }

        //=========================================
        public string CuePointsGetName(Int16 nPlayerIndex, int nIndex)
        {
            // nIndex is an index into the cue-point list, as counted by CuePointsGetCount, and the
            // name is written into szBuffer.
            Int32 nError = DJ.CuePointsGetNameByPos((Int16)(m_nFirstPlayerID + nPlayerIndex), nIndex, szBuffer, sizeof(char) * 10240);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();
            }
            m_errorLast = (enumErrorCodes)nError;
            return "";
        }
#endregion

#region LRC FUNCTIONS

        //=========================================
        public enumErrorCodes LrcLoad(Int16 nPlayerIndex, string strPathname)
        {
            // The LRC path is normalised for reading before the engine loads it for the mapped
            // player.
            strPathname = CheckUnicodePathname(strPathname, false);
            m_errorLast = (enumErrorCodes)DJ.LrcLoadFile((Int16)(m_nFirstPlayerID + nPlayerIndex), strPathname);
            return m_errorLast;
        }

        //=========================================
        public string LrcIdTagGet(Int16 nPlayerIndex, enumLrcFileIdTags nTagType)
        {
            // The tag type enum is narrowed to Int16, and the tag text is returned through
            // szBuffer.
            Int32 nError = DJ.LrcFileIdTagGet((Int16)(m_nFirstPlayerID + nPlayerIndex), (Int16)nTagType, szBuffer, sizeof(char) * 10240);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();
            }
            m_errorLast = (enumErrorCodes)nError;
            return "";
        }

        //=========================================
        public int LrcTimeTagsSimpleGetCount(Int16 nPlayerIndex)
        {
            // A non-negative result is the number of simple time tags; a negative one is an error
            // code.
            int nNumOfItems = DJ.LrcFileTimeTagsGetCount((Int16)(m_nFirstPlayerID + nPlayerIndex));
            if (nNumOfItems >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nNumOfItems;
            }
            m_errorLast = (enumErrorCodes)nNumOfItems;
            return (Int16)m_errorLast;
        }

        //=========================================
        public string LrcTimeTagsSimpleGetAt(Int16 nPlayerIndex, int nIndex, ref int nPosition)
        {
            // The tag's text comes back through szBuffer and its position through the ref
            // argument.
            Int32 nError = DJ.LrcFileTimeTagsGetAt((Int16)(m_nFirstPlayerID + nPlayerIndex), nIndex, szBuffer, sizeof(char) * 10240, ref nPosition);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();
            }
            m_errorLast = (enumErrorCodes)nError;
            return "";
        }

        //=========================================
        public int LrcTimeTagsEnhGetCount(Int16 nPlayerIndex)
        {
            // Counts the enhanced time tags, with the same sign convention as
            // LrcTimeTagsSimpleGetCount.
            int nNumOfItems = DJ.LrcFileTimeEnhancedTagsGetCount((Int16)(m_nFirstPlayerID + nPlayerIndex));
            if (nNumOfItems >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nNumOfItems;
            }
            m_errorLast = (enumErrorCodes)nNumOfItems;
            return (Int16)m_errorLast;
        }

        //=========================================
        public string LrcTimeTagsEnhGetAt(Int16 nPlayerIndex, int nIndex, ref int nPosition, ref int nDuration)
        {
            // Enhanced tags return both a position and a duration through ref arguments, along
            // with the text.
            Int32 nError = DJ.LrcFileTimeEnhancedTagsGetAt((Int16)(m_nFirstPlayerID + nPlayerIndex), nIndex, szBuffer, sizeof(char) * 10240, ref nPosition, ref nDuration);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // After trimming, every "£" in the text is replaced with a space before it is
                // returned.
                return BufferToString(szBuffer).Trim().Replace("£", " ");
            }
            m_errorLast = (enumErrorCodes)nError;
            return "";
        }

        //=========================================
        public Boolean LrcNotifEnableGet()
        {
            // The engine flag is returned directly, and the last error is always set to no error.
            m_errorLast = enumErrorCodes.ERR_NOERROR;
            return DJ.LrcNotificationsEnableGet();
        }

        //=========================================
        public enumErrorCodes LrcNotifEnableSet(Boolean bEnable)
        {
            // The engine's status for the change is stored and returned.
            m_errorLast = (enumErrorCodes)DJ.LrcNotificationsEnableSet(bEnable);
            return m_errorLast;
        }

        //=========================================
        public void LrcNotifTimingsGet(ref int nAdvanceTimeFullLine, ref int nRealTimeCompensation)
        {
            // The two timings are written into the ref arguments; no status is returned and
            // m_errorLast is left unchanged.
            DJ.LrcNotificationsTimingsGet(ref nAdvanceTimeFullLine, ref nRealTimeCompensation);
        }

        //=========================================
        public void LrcNotifTimingsSet(int nAdvanceTimeFullLine, int nRealTimeCompensation)
        {
            // Sets the same two timings that LrcNotifTimingsGet reads, again without touching
            // m_errorLast.
            DJ.LrcNotificationsTimingsSet(nAdvanceTimeFullLine, nRealTimeCompensation);
        }
#endregion

#region RAW FUNCTIONS

        //=========================================
        public enumErrorCodes LoadSoundFromRawFile(Int16 nPlayerIndex, string strPathname, enumRAWEncodeModes nEncodeMode, Boolean bIsBigEndian, Int32 nFrequency, Int32 nChannels)
        {
            // m_bEnableMixingFeatures chooses between two engine loaders; both branches normalise
            // the path the same way and pass the same arguments.
            if (m_bEnableMixingFeatures)
            {
                strPathname = CheckUnicodePathname(strPathname, false);
                // Mixing variant; the encode mode enum is narrowed to Int16.
                m_errorLast = (enumErrorCodes)DJ.LoadSoundFromRawFileForMixing((Int16)(m_nFirstPlayerID + nPlayerIndex), strPathname, (Int16)nEncodeMode, bIsBigEndian, nFrequency, nChannels);
            }
            else
            {
                strPathname = CheckUnicodePathname(strPathname, false);
                // Standard variant, with the same encode mode, byte order, frequency and channel
                // arguments.
                m_errorLast = (enumErrorCodes)DJ.LoadSoundFromRawFile((Int16)(m_nFirstPlayerID + nPlayerIndex), strPathname, (Int16)nEncodeMode, bIsBigEndian, nFrequency, nChannels);
            }
            return m_errorLast;
        }
#endregion

    }
}
