/*
 * Exposes playlist-item volume automation points and cue points, EAX effect settings,
 * internet-stream and encrypted or synchronous loading, sound and tag information, output and
 * mixer device listing, and CD audio as methods of AudioDjStudioApiObj, each forwarding to a
 * matching DJ call. Public player indexes become internal IDs by adding m_nFirstPlayerID, or
 * through GetInternalPlayerIndex for per-player EAX calls, while output, mixer and CD drive
 * indexes pass unchanged. Most methods cast the integer result to enumErrorCodes and keep it in
 * m_errorLast, which is the only failure signal for methods returning strings, booleans or counts.
 * String results are written into the shared szBuffer with a capacity of 2048 * 10 = 20480 and
 * read out through BufferToString before the next call reuses it. Loaders first rewrite the path
 * with CheckUnicodePathname, then pick the mixing or plain variant by m_bEnableMixingFeatures.
 */
using System;
using System.ComponentModel;

namespace AudioDjStudioApi
{
    /// <summary>
    /// The C# Class that corresponds to the VB COM object (this one can be part of public namespace)
    /// Process DotNet exportable only
    /// </summary>
    public partial class AudioDjStudioApiObj : IAudioDjStudioApiObj
    {
        /// <summary>
        /// Gets the point name
        /// </summary>
        public string PlayListItemVolAutomPointNameGet(short nPlayerIndex, int nItemIndex,
                                               short nPointIndex)
        {
            // Capacity for szBuffer, 2048 * 10 = 20480, the same figure the other string getters
            // pass by value; here it must be a local because the call takes it by ref. nItemIndex
            // is narrowed to short in the call below, so in the default unchecked context an int
            // above 32767 wraps, for example 40000 becomes -25536.
            int nBuffLen = 2048 * 10;

            // Execute function
            int nRet = DJ.PlayListItemVolAutomPointNameGet((short)(m_nFirstPlayerID + nPlayerIndex),
                                                (short)nItemIndex, nPointIndex, szBuffer, ref nBuffLen); 

            // Evaluate Result
            if (nRet == (int)enumErrorCodes.ERR_NOERROR)
            {
                // Success resets m_errorLast explicitly, so a failure code left by an earlier
                // method does not stay visible after this one.
                m_errorLast = enumErrorCodes.ERR_NOERROR;

                // Fetch and trim the result
                // The string is built from the entire shared buffer, not just the part the engine
                // wrote, and then white space is trimmed from both ends. Every string getter in
                // this class works this way, so callers receive text with no surrounding spaces.
                return BufferToString(szBuffer).Trim();
            }
            else
            {
                // Any nonzero result is cast straight to enumErrorCodes and kept for the caller to
                // inspect.
                m_errorLast = (enumErrorCodes)nRet;
                // An empty string on failure looks the same as an empty name, so callers must
                // check m_errorLast to tell them apart.
                return "";
            }
        }



        /// <summary>
        /// Gets the parms of the point at the specified name
        /// </summary>
        public enumErrorCodes PlayListItemVolAutomPointParamsGet(short nPlayerIndex, int nItemIndex,
                      string strVolumePointName, enumVolumeAutomationPosUnits nPositionUnit, ref float fPosition,
                      enumVolumeScales nVolumeScaleType, ref float fVolumeLevel, ref enumVolumeCurves nCurveType,
                      ref short nLeftX, ref short nLeftY, ref short nRightX, ref short nRightY)
        {

            //local
            short nTmpCurve = 0;

            // Execute function
            m_errorLast = (enumErrorCodes)DJ.PlayListItemVolAutomPointParamsGet((short)(m_nFirstPlayerID + nPlayerIndex),
                        (short)nItemIndex, strVolumePointName, (short)nPositionUnit, ref fPosition, 
                        (short)nVolumeScaleType, ref fVolumeLevel, ref nTmpCurve, ref nLeftX, ref nLeftY, ref nRightX, ref nRightY);

            // The curve comes back through the short nTmpCurve because a ref enumVolumeCurves
            // cannot stand in for a ref short; it is cast back here. This assignment runs whatever
            // the result code was, so after a failure nCurveType holds whatever nTmpCurve holds,
            // which starts at 0, cast to the enum.
            nCurveType = (enumVolumeCurves)nTmpCurve;
            // The point is found by strVolumePointName, and position and volume are expressed in
            // the units picked by nPositionUnit and nVolumeScaleType. The position, volume and
            // four short coordinates are passed by ref straight through, so read them only when
            // this returns ERR_NOERROR.
            return m_errorLast;
        }


        /// <summary>
        /// Adds a volume point to the automation map
        /// If no CurveType is set just after the first volume point was added, 
        /// then the CurveType is automatically determined to be VolumeCurves.Zero
        /// </summary>
        public enumErrorCodes PlayListItemVolAutomPointAdd(short nPlayerIndex, int nItemIndex,
                          string strVolumePointName, enumVolumeAutomationPosUnits nPositionUnit, float fPosition,
                          enumVolumeScales nVolumeScaleType, float fVolumeLevel, enumVolumeCurves nCurveType,
                          int nDesignerUniqueId)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.PlayListItemVolAutomPointAdd((short) (m_nFirstPlayerID + nPlayerIndex),
                        (short) nItemIndex, strVolumePointName, (short) nPositionUnit, fPosition,
                        (short) nVolumeScaleType, fVolumeLevel, (short) nCurveType, nDesignerUniqueId);

            // Every enum argument and nItemIndex are narrowed to short before the call, while
            // nDesignerUniqueId goes through as int. The raw result becomes both m_errorLast and
            // the return value, so callers may check either one.
            return m_errorLast;
        }


        /// <summary>
        /// Sets the parms of the point at the specified name to the provided parms
        /// </summary>
        public enumErrorCodes PlayListItemVolAutomPointModify(short nPlayerIndex, int nItemIndex,
                       string strVolumePointName, enumVolumeAutomationPosUnits nPositionUnit, float fPosition,
                       enumVolumeScales nVolumeScaleType, float fVolumeLevel, enumVolumeCurves nCurveType,
                       int nDesignerUniqueId)
        {

            // Execute function
            m_errorLast = (enumErrorCodes)DJ.PlayListItemVolAutomPointModify((short)(m_nFirstPlayerID + nPlayerIndex),
                        (short)nItemIndex, strVolumePointName, (short)nPositionUnit, fPosition, (short)nVolumeScaleType,
                        fVolumeLevel, (short)nCurveType, nDesignerUniqueId);

            // Argument shaping matches PlayListItemVolAutomPointAdd. The point to change is
            // located by strVolumePointName, not by position in the map, while
            // PlayListItemVolAutomPointNameGet reads names by nPointIndex.
            return m_errorLast;
        }


        /// <summary>
        /// Remove the volume point that has the specified name
        /// </summary>
        public enumErrorCodes PlayListItemVolAutomPointRemove(short nPlayerIndex, int nItemIndex, 
                                                              string strVolumePointName)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.PlayListItemVolAutomPointRemove((short)(m_nFirstPlayerID + nPlayerIndex),
                                                    (short)nItemIndex, strVolumePointName);
            // Removal also works by name. A caller holding only an index can first get the name
            // from PlayListItemVolAutomPointNameGet and pass it here.
            return m_errorLast;
        }


        /// <summary>
        /// Retrieve the count of cues
        /// </summary>
        public enumErrorCodes PlayListItemCuePointCountGet(short nPlayerIndex, int nItemIndex, ref short nCount)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.PlayListItemCuePointCountGet((short)(m_nFirstPlayerID + nPlayerIndex),
                                                    (short)nItemIndex, ref nCount);
            // nCount is passed by ref straight through, so its value is only meaningful when the
            // returned code is ERR_NOERROR.
            return m_errorLast;
        }


        /// <summary>
        /// Gets information for the specified cue
        /// </summary>
        public string PlayListItemCuePointGet(short nPlayerIndex, int nItemIndex, short nCuePointIndex,
                                      enumVolumeAutomationPosUnits nPositionUnit, ref float fPosition)
        {
            // Same 20480-character capacity as the volume point name getter. The string result
            // comes back in szBuffer, and the position comes back through fPosition in the unit
            // chosen by nPositionUnit.
            int nBuffLen = 2048 * 10;

            // Execute function
            short nRet = DJ.PlayListItemCuePointGet((short)(m_nFirstPlayerID + nPlayerIndex), (short)nItemIndex,
                     nCuePointIndex, szBuffer, ref nBuffLen, (short)nPositionUnit, ref fPosition);

            // Evaluate Result
            if (nRet == (int)enumErrorCodes.ERR_NOERROR)
            {
                // nRet is a short here, and comparing it with the int value of ERR_NOERROR widens
                // it, so negative codes compare correctly. On success the stale error is cleared.
                m_errorLast = enumErrorCodes.ERR_NOERROR;

                // Fetch and trim the result
                return BufferToString(szBuffer).Trim();
            }
            else
            {
                // The short code is cast to enumErrorCodes unchanged.
                m_errorLast = (enumErrorCodes)nRet;
                // As with the other string getters, failure yields "" and only m_errorLast says
                // why.
                return "";
            }
        }


        /// <summary>
        /// Adds a cue at the specified position
        /// </summary>
        public enumErrorCodes PlayListItemCuePointAdd(short nPlayerIndex, int nItemIndex,
             string strCuePointName, enumVolumeAutomationPosUnits nPositionUnit, float fPosition)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.PlayListItemCuePointAdd((short)(m_nFirstPlayerID + nPlayerIndex),
                        (short)nItemIndex, strCuePointName, (short)nPositionUnit, fPosition);

            // A cue is added by name and position, and nPositionUnit tells how fPosition is to be
            // read. The result is stored in m_errorLast and returned.
            return m_errorLast;
        }


        /// <summary>
        /// Remove the cue that has the specified name
        /// </summary>
        public enumErrorCodes PlayListItemCuePointRemove(short nPlayerIndex, int nItemIndex, 
                                                      string strCuePointName)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.PlayListItemCuePointRemove((short)(m_nFirstPlayerID + nPlayerIndex),
                                                    (short)nItemIndex, strCuePointName);
            // Cues are removed by name, the same scheme as PlayListItemVolAutomPointRemove.
            return m_errorLast; 
        }


        /// <summary>
        /// Get the requested EAX Parameters
        /// </summary>
        public enumErrorCodes GetEAXEffectParams(short nOutputIndex, ref enumEaxEffects nEffect, 
                     ref float fReverbVolume, ref float fReverbDecayTime, ref float fReverbDecayHFRatio)
        {
            // A fresh descriptor is built on each call. Only nOutputIndex is set before the query,
            // and the effect and reverb fields are read back from the descriptor afterwards. The
            // output index goes in without m_nFirstPlayerID because these parameters are addressed
            // per output, not per player.
            JalteBex.EAX_PARAMS_DESC eaxDesc = new JalteBex.EAX_PARAMS_DESC();

            // Prepare the ID requested
            eaxDesc.nOutputIndex = nOutputIndex;

            // Execute function
            m_errorLast = (enumErrorCodes)DJ.GetEAXEffectParameters(eaxDesc);
            // On failure the method returns before touching the ref parameters, so nEffect and the
            // three reverb values keep whatever the caller passed in.
            if (m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_errorLast; // error

            // Parse the result
            nEffect = (enumEaxEffects) eaxDesc.nEffect;
            // nEffect, just above, is held in the descriptor as a number and cast back to
            // enumEaxEffects. The floats are copied as they are.
            fReverbVolume = eaxDesc.fReverbVolume;
            fReverbDecayTime = eaxDesc.fReverbDecayTime;
            fReverbDecayHFRatio = eaxDesc.fReverbDecayHFRatio;

            // Getting here means the query succeeded, so this returns ERR_NOERROR.
            return m_errorLast;
        }


        /// <summary>
        /// Sets the requested EAX Parameters
        /// </summary>
        public enumErrorCodes SetEAXEffectParams(short nOutputIndex, enumEaxEffects nEffect,
                          float fReverbVolume, float fReverbDecayTime, float fReverbDecayHFRatio)
        {
            // This mirrors GetEAXEffectParams: every descriptor field is filled before the call,
            // with the effect enum cast to int, and the whole descriptor is handed over in a
            // single call.
            JalteBex.EAX_PARAMS_DESC eaxDesc = new JalteBex.EAX_PARAMS_DESC();

            // Prepare the data requested
            eaxDesc.nOutputIndex = nOutputIndex;
            eaxDesc.nEffect = (int)nEffect;
            eaxDesc.fReverbVolume = fReverbVolume;
            eaxDesc.fReverbDecayTime = fReverbDecayTime;
            eaxDesc.fReverbDecayHFRatio = fReverbDecayHFRatio;

            // Execute function
            m_errorLast = (enumErrorCodes)DJ.SetEAXEffectParameters(eaxDesc);

            // The result code of the single call is stored and returned.
            return m_errorLast;
        }


        /// <summary>
        /// Sets the EAX Effect for the requested player
        /// </summary>
        public enumErrorCodes SetEAXEffect(short nPlayerIndex, enumEaxEffects nEffect)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.SetEAXEffect(GetInternalPlayerIndex(nPlayerIndex),
                                                            (short)nEffect);

            // Per-player EAX calls convert the public index through GetInternalPlayerIndex instead
            // of adding m_nFirstPlayerID inline as the playlist and load methods do. The effect
            // enum is narrowed to short.
            return m_errorLast;
        }


        /// <summary>
        /// Set the preset EAX Effect for the requested output
        /// </summary>
        public enumErrorCodes SetEAXEffectPresets(short nOutputIndex, enumEaxEffects nEffect)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.SetEAXEffectPresets(nOutputIndex,
                                                            (short)nEffect);

            // Presets are applied per output device, so nOutputIndex goes through with no player
            // offset.
            return m_errorLast;
        }


        /// <summary>
        /// Gets the EAX Effect Wet/Dry Mix
        /// </summary>
        public enumErrorCodes GetEAXEffectWetDryMix(short nPlayerIndex, ref float fWetDryMixRatio)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.GetEAXEffectWetDryMix(GetInternalPlayerIndex(nPlayerIndex),
                                                            ref fWetDryMixRatio);

            // fWetDryMixRatio is passed by ref straight through, so read it only when the returned
            // code is ERR_NOERROR.
            return m_errorLast;
        }


        /// <summary>
        /// Set the EAX Effect Wet/Dry Mix
        /// </summary>
        public enumErrorCodes SetEAXEffectWetDryMix(short nPlayerIndex, float fWetDryMixRatio)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.SetEAXEffectWetDryMix(GetInternalPlayerIndex(nPlayerIndex),
                                                            fWetDryMixRatio);

            // Same player-index conversion as GetEAXEffectWetDryMix. The ratio is passed as given.
            return m_errorLast;
        }


        /// <summary>
        /// Check on EAX Availablity
        /// </summary>
        public bool IsEAXAvailable(short nPlayerIndex)
        {
            // Execute function
            m_errorLast = enumErrorCodes.ERR_NOERROR;
            // m_errorLast is cleared first because a boolean result carries no error code. Without
            // this reset, a failure from an earlier method would still show after this check.
            return DJ.IsEaxAvailable(GetInternalPlayerIndex(nPlayerIndex));
        }


        /// <summary>
        /// Check on EAX Availablity
        /// </summary>
        public bool IsEAXAvailableOnOutputDevice(short nOutputIndex)
        {
            // Execute function
            m_errorLast = enumErrorCodes.ERR_NOERROR;
            // Same as IsEAXAvailable but keyed by output index rather than player, so no index
            // conversion is done.
            return DJ.IsEaxAvailableOnOutput(nOutputIndex);
        }


        /// <summary>
        /// Functions to check on current environment capabilities
        /// </summary>
        public bool IsDirectX8Available()
        {
            // Execute function
            m_errorLast = enumErrorCodes.ERR_NOERROR;
            // A fixed argument of 0 is passed and the boolean result is returned as is, after
            // m_errorLast has been cleared.
            return DJ.IsDX8Available(0);
        }


        /// <summary>
        /// Functions to check on current environment capabilities
        /// </summary>
        public bool IsWmaAvailable()
        {
            // Execute function
            return DJ.IsWmaAvailable();
        }


        /// <summary>
        /// URL Load Support
        /// </summary>
        public enumErrorCodes LoadInternetStream(short nPlayerIndex, string strURL)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.LoadInternetStream ((short)(m_nFirstPlayerID + nPlayerIndex), strURL);
            // The URL string is passed unchanged. Unlike the file loaders, it does not go through
            // CheckUnicodePathname and does not choose a mixing variant by
            // m_bEnableMixingFeatures.
            return m_errorLast;
        }


        /// <summary>
        /// URL Load Support
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes LoadInternetStreamWithFormat(short nPlayerIndex, string strURL, enumFileTypes nFormat)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.LoadInternetStreamWithFormat((short)(m_nFirstPlayerID + nPlayerIndex),
                                                        strURL, (short)nFormat);
            // EditorBrowsableState.Never keeps this public method out of editor completion lists.
            // The format enum is narrowed to short.
            return m_errorLast;
        }


        /// <summary>
        /// URL Load Support
        /// </summary>
        public enumErrorCodes LoadInternetStreamEx(short nPlayerIndex, string strURL, enumFileTypes nFormat,
                               int nOffsetInSizePerc)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.LoadSoundFromUrl((short)(m_nFirstPlayerID + nPlayerIndex),
                                    strURL, (short)nFormat, nOffsetInSizePerc);
            // The Ex form goes to LoadSoundFromUrl rather than LoadInternetStreamWithFormat, and
            // adds nOffsetInSizePerc as an int next to the format.
            return m_errorLast;
        }


        /// <summary>
        /// Functions to get sound multimedia information
        /// </summary>
        public string GetTagString(short nPlayerIndex, enumTagTypes nTagType, short nStringIndex)
        {
            // Execute function
            uint uRet = DJ.GetTagStringDotNet((short)(m_nFirstPlayerID + nPlayerIndex), (short)nTagType, 
                                                        nStringIndex, szBuffer, 2048 * 10);
            // Here the 20480 capacity is passed by value. The uint result is compared with the
            // ERR_NOERROR value, so any nonzero return takes the failure branch, including a
            // negative code seen as a large uint.
            if (uRet == (int)enumErrorCodes.ERR_NOERROR)
            {
                // Success clears m_errorLast before the buffer is read.
                m_errorLast = enumErrorCodes.ERR_NOERROR;

                // Fetch and trim the result
                return BufferToString(szBuffer).Trim();
            }
            else
            {
                // Casting the uint back to an int-based enum restores the negative code; for
                // example 4294967294 becomes -2.
                m_errorLast = (enumErrorCodes)uRet;
                return "";
            }
        }


        /// <summary>
        /// Support function to detect whether a sound is an Internet sound or not (based on prefixed protocol header)
        /// </summary>
        public bool IsFromInternet(short nPlayerIndex)
        {
            // Execute function
            uint uRet = DJ.IsFromInternet((short) (m_nFirstPlayerID + nPlayerIndex));
            // 1 for a stream, 0 for a file; a negative value (as int) is an error code.
            if ((int)uRet >= 0)
            {
                // Reading the uint as int splits its range: 0 to 2147483647 count as success, and
                // any value with the top bit set is a negative error code.
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Any nonzero success value reports true, not only 1.
                return uRet != 0;
            }
            else
            {
                // The reinterpreted negative value is stored as the error code.
                m_errorLast = (enumErrorCodes) uRet;
                // On error false is returned, the same as a plain negative answer, so only
                // m_errorLast tells the two apart.
                return false;
            }
        }


        /// <summary>
        /// Determines whether this is a shoutcast URL
        /// </summary>
        public bool IsShoutcast(short nPlayerIndex)
        {
            // Execute function
            uint uRet = DJ.IsShoutcast((short)(m_nFirstPlayerID + nPlayerIndex));
            // Same sign test as IsFromInternet: the uint is read as int, and a nonnegative value
            // means success.
            if ((int)uRet >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Any nonzero nonnegative value counts as true.
                return uRet != 0;
            }
            else
            {
                m_errorLast = (enumErrorCodes)uRet;
                // Errors return false, so check m_errorLast to separate them from a real false.
                return false;
            }
        }



        /// <summary>
        /// Support function to detect whether the requested info type is present in the tags (if any)
        /// </summary>
        public short IsTagAvailable(short nPlayerIndex, enumTagTypes nTagType)
        {
            // Execute function
            short nRet = DJ.IsTagAvailable((short)(m_nFirstPlayerID + nPlayerIndex), (short)nTagType);
            // The result is already a short, so its sign is tested directly, and nonnegative
            // values are returned unchanged.
            if (nRet >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            else
            {
                m_errorLast = (enumErrorCodes) nRet;
                // Errors map to 0, the same value a zero result gives, so m_errorLast is the only
                // way to tell them apart.
                return 0;
            }
        }


        /// <summary>
        /// Obtains a SoundInfo2 structure UDT for the current sound
        /// </summary>
        public enumErrorCodes SoundInfoGet(short nPlayerIndex, ref SoundInfo2 info)
        {
            // Execute function
            uint uRet = DJ.AnalyzeFile((short)(m_nFirstPlayerID + nPlayerIndex));

            // Evaluate
            if ((int)uRet >= 0)
                m_errorLast = enumErrorCodes.ERR_NOERROR;
            else
                m_errorLast = (enumErrorCodes)uRet;
            // AnalyzeFile must succeed before any field is read. On failure info goes back
            // untouched, because none of its fields has been assigned yet.
            if (m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_errorLast;

            // Note: could be optimized with a structure there is no reason not to do this
            info.nFileType = (enumFileTypes)DJ.GetFileType((short)(m_nFirstPlayerID + nPlayerIndex));

            // Each numeric field comes from its own GetFileNumericInfo call, keyed by an
            // enumGetFileInfoCommand value, on the same internal player ID. Results are assigned
            // as returned, with no sign test.
            info.nChannels = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                                         (int)enumGetFileInfoCommand.FILEINFO_NBCHANNELS);
            info.nFrequency = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                                         (int)enumGetFileInfoCommand.FILEINFO_FREQUENCY);


            // The WAV fields are queried whatever nFileType turned out to be, so they are filled
            // for every file type.
            info.nWAVBitsPerSample = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                                         (int)enumGetFileInfoCommand.FILEINFO_WAV_BITSPERSAMPLE);
            info.nWAVBlockAlign = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                                         (int)enumGetFileInfoCommand.FILEINFO_WAV_BLOCKALIGN);
            info.nWAVBytesPerSec = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                                         (int)enumGetFileInfoCommand.FILEINFO_WAV_BYTESPERSEC);
            info.nWAVFormatTag = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                                         (int)enumGetFileInfoCommand.FILEINFO_WAV_TAG);

            // The MP3 fields work the same way. Of these, only nMP3TagVersion is cast to an enum,
            // enumTagId3Versions; the rest are stored as raw numbers.
            info.nMP3Frames = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                                         (int)enumGetFileInfoCommand.FILEINFO_MP3_NBFRAMES);
            info.nMP3StreamTypeBitRate = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                                         (int)enumGetFileInfoCommand.FILEINFO_MP3_BITRATE);
            info.nMP3StreamTypeLayer = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                                         (int)enumGetFileInfoCommand.FILEINFO_MP3_LAYER);
            info.nMP3StreamTypeLevel = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                                         (int)enumGetFileInfoCommand.FILEINFO_MP3_LEVEL);
            info.nMP3StreamTypeMode = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                                         (int)enumGetFileInfoCommand.FILEINFO_MP3_MODE);
            info.nMP3TagVersion = (enumTagId3Versions)DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                                         (int)enumGetFileInfoCommand.FILEINFO_MP3_TAGVERSION);

            // the Strings (buffer of 2048 * 10 characters)
            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                (int)enumGetStringCommand.STRING_TWOCC, szBuffer, 2048 * 10);
            // The string call's return code is not examined. The buffer is converted right after
            // each call because the next call reuses the same szBuffer, so reordering these pairs
            // would mix up the fields.
            info.strWAVTagString = BufferToString(szBuffer);
            // Trimming in a second assignment gives the same text as the one-line
            // BufferToString(...).Trim() used by the single getters.
            info.strWAVTagString = info.strWAVTagString.Trim();

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                (int)enumGetStringCommand.STRING_MP3_TAG1_ALBUM, szBuffer, 2048 * 10);
            info.strMP3Tag1Album = BufferToString(szBuffer);
            info.strMP3Tag1Album = info.strMP3Tag1Album.Trim();

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                (int)enumGetStringCommand.STRING_MP3_TAG1_ARTIST, szBuffer, 2048 * 10);
            info.strMP3Tag1Artist = BufferToString(szBuffer);
            info.strMP3Tag1Artist = info.strMP3Tag1Artist.Trim();

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                (int)enumGetStringCommand.STRING_MP3_TAG1_COMMENT, szBuffer, 2048 * 10);
            info.strMP3Tag1Comment = BufferToString(szBuffer);
            info.strMP3Tag1Comment = info.strMP3Tag1Comment.Trim();

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                (int)enumGetStringCommand.STRING_MP3_TAG1_GENRE_CODE, szBuffer, 2048 * 10);
            // Genre is read twice with separate commands, once as a code and once as a string, and
            // both are kept as text.
            info.strMP3Tag1GenreCode = BufferToString(szBuffer);
            info.strMP3Tag1GenreCode = info.strMP3Tag1GenreCode.Trim();

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                (int)enumGetStringCommand.STRING_MP3_TAG1_GENRE_STRING, szBuffer, 2048 * 10);
            info.strMP3Tag1GenreString = BufferToString(szBuffer);
            info.strMP3Tag1GenreString = info.strMP3Tag1GenreString.Trim();

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                (int)enumGetStringCommand.STRING_MP3_TAG1_TITLE, szBuffer, 2048 * 10);
            info.strMP3Tag1Title = BufferToString(szBuffer);
            info.strMP3Tag1Title = info.strMP3Tag1Title.Trim();

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                (int)enumGetStringCommand.STRING_MP3_TAG1_TRACK, szBuffer, 2048 * 10);
            info.strMP3Tag1Track = BufferToString(szBuffer);
            info.strMP3Tag1Track = info.strMP3Tag1Track.Trim();

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex), 
                                                (int)enumGetStringCommand.STRING_MP3_TAG1_YEAR, szBuffer, 2048 * 10);
            info.strMP3Tag1Year = BufferToString(szBuffer);
            info.strMP3Tag1Year = info.strMP3Tag1Year.Trim();

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                                                (int)enumGetStringCommand.STRING_WMA_CODEC, szBuffer, 2048 * 10);
            // The WMA codec text is also queried for every file type, not only WMA.
            info.strWMACodecString = BufferToString(szBuffer);
            info.strWMACodecString = info.strWMACodecString.Trim();

            // ERR_NOERROR is returned whenever AnalyzeFile succeeded. m_errorLast stays
            // ERR_NOERROR from that check, because none of the field queries update it.
            return enumErrorCodes.ERR_NOERROR;
        }


        /// <summary>
        /// Obtains a SoundInfo2 structure UDT for the current sound
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SoundInfoGet(short nPlayerIndex, ref SoundInfo2_DLL info)
        {
            // Execute function
            uint uRet = DJ.AnalyzeFile((short)(m_nFirstPlayerID + nPlayerIndex));

            // Evaluate
            if ((int)uRet >= 0)
                m_errorLast = enumErrorCodes.ERR_NOERROR;
            else
                m_errorLast = (enumErrorCodes)uRet;
            // Same gate as the SoundInfo2 overload: a failed AnalyzeFile returns before any field
            // of info is written.
            if (m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_errorLast;

            //Simple member assign
            info.nFileType = DJ.GetFileType((short)(m_nFirstPlayerID + nPlayerIndex));

            // Unlike the SoundInfo2 overload, nFileType, just above, and nMP3TagVersion further
            // down are assigned without enum casts, so these fields take the raw numbers.
            info.nChannels = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex),
                        (int)enumGetFileInfoCommand.FILEINFO_NBCHANNELS);
            info.nFrequency = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex),
                        (int)enumGetFileInfoCommand.FILEINFO_FREQUENCY);


            info.nWAVBitsPerSample = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex),
                                                                        (int)enumGetFileInfoCommand.FILEINFO_WAV_BITSPERSAMPLE);
            info.nWAVBlockAlign = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex),
                                                                        (int)enumGetFileInfoCommand.FILEINFO_WAV_BLOCKALIGN);
            info.nWAVBytesPerSec = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex),
                                                                        (int)enumGetFileInfoCommand.FILEINFO_WAV_BYTESPERSEC);
            info.nWAVFormatTag = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex),
                                                                        (int)enumGetFileInfoCommand.FILEINFO_WAV_TAG);

            info.nMP3Frames = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex),
                                                                        (int)enumGetFileInfoCommand.FILEINFO_MP3_NBFRAMES);
            info.nMP3StreamTypeBitRate = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex),
                                                                        (int)enumGetFileInfoCommand.FILEINFO_MP3_BITRATE);
            info.nMP3StreamTypeLayer = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex),
                                                                        (int)enumGetFileInfoCommand.FILEINFO_MP3_LAYER);
            info.nMP3StreamTypeLevel = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex),
                                                                        (int)enumGetFileInfoCommand.FILEINFO_MP3_LEVEL);
            info.nMP3StreamTypeMode = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex),
                                                                        (int)enumGetFileInfoCommand.FILEINFO_MP3_MODE);
            // The tag version stays a raw number here as well.
            info.nMP3TagVersion = DJ.GetFileNumericInfo((short)(m_nFirstPlayerID + nPlayerIndex),
                                                                        (int)enumGetFileInfoCommand.FILEINFO_MP3_TAGVERSION);

            // the Strings

            // Get 20KB of data + null terminal
            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                            (int)enumGetStringCommand.STRING_TWOCC, szBuffer, 2048 * 10);
            // Each string passes through the reused strTemp: converted from szBuffer, trimmed,
            // then turned into a char array before the next call overwrites the buffer.
            string strTemp = BufferToString(szBuffer);
            strTemp = strTemp.Trim();
            // ToCharArray(0, Length) takes every character of the trimmed text, so the array
            // length equals the trimmed length; for example "  Abc " gives a 3-element array, and
            // blank text gives an empty array.
            info.strWAVTagString = strTemp.ToCharArray(0, strTemp.Length);

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                            (int)enumGetStringCommand.STRING_MP3_TAG1_ALBUM, szBuffer, 2048 * 10);
            strTemp = BufferToString(szBuffer);
            strTemp = strTemp.Trim();
            // The same convert, trim and copy steps follow for each tag field in turn.
            info.strMP3Tag1Album = strTemp.ToCharArray(0, strTemp.Length);

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                            (int)enumGetStringCommand.STRING_MP3_TAG1_ARTIST, szBuffer, 2048 * 10);
            strTemp = BufferToString(szBuffer);
            strTemp = strTemp.Trim();
            info.strMP3Tag1Artist = strTemp.ToCharArray(0, strTemp.Length);

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                            (int)enumGetStringCommand.STRING_MP3_TAG1_COMMENT, szBuffer, 2048 * 10);
            strTemp = BufferToString(szBuffer);
            strTemp = strTemp.Trim();
            info.strMP3Tag1Comment = strTemp.ToCharArray(0, strTemp.Length);

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                            (int)enumGetStringCommand.STRING_MP3_TAG1_GENRE_CODE, szBuffer, 2048 * 10);
            strTemp = BufferToString(szBuffer);
            strTemp = strTemp.Trim();
            // The genre code is copied as characters, the same as the other strings.
            info.strMP3Tag1GenreCode = strTemp.ToCharArray(0, strTemp.Length);

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                            (int)enumGetStringCommand.STRING_MP3_TAG1_GENRE_STRING, szBuffer, 2048 * 10);
            strTemp = BufferToString(szBuffer);
            strTemp = strTemp.Trim();
            info.strMP3Tag1GenreString = strTemp.ToCharArray(0, strTemp.Length);

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                            (int)enumGetStringCommand.STRING_MP3_TAG1_TITLE, szBuffer, 2048 * 10);
            strTemp = BufferToString(szBuffer);
            strTemp = strTemp.Trim();
            info.strMP3Tag1Title = strTemp.ToCharArray(0, strTemp.Length);

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                            (int)enumGetStringCommand.STRING_MP3_TAG1_TRACK, szBuffer, 2048 * 10);
            strTemp = BufferToString(szBuffer);
            strTemp = strTemp.Trim();
            info.strMP3Tag1Track = strTemp.ToCharArray(0, strTemp.Length);

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                            (int)enumGetStringCommand.STRING_MP3_TAG1_YEAR, szBuffer, 2048 * 10);
            strTemp = BufferToString(szBuffer);
            strTemp = strTemp.Trim();
            info.strMP3Tag1Year = strTemp.ToCharArray(0, strTemp.Length);

            DJ.GetFileStringInfoDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                                (int)enumGetStringCommand.STRING_WMA_CODEC, szBuffer, 2048 * 10);
            strTemp = BufferToString(szBuffer);
            strTemp = strTemp.Trim();
            // The WMA codec text becomes a char array like the rest.
            info.strWMACodecString = strTemp.ToCharArray(0, strTemp.Length);

            // As in the other overload, success of AnalyzeFile alone decides the returned code.
            return enumErrorCodes.ERR_NOERROR;
        }


        /// <summary>
        /// Obtains the number of output devices found
        /// </summary>
        public int GetOutputDevicesCount()
        {
            // Execute function
            return DJ.GetOutputsCount();
        }


        /// <summary>
        /// Obtains the output device description
        /// </summary>
        public string GetOutputDeviceDesc(short nOutputIndex)
        {
            // Execute function
            uint uRet = DJ.GetOutputDescDotNet(nOutputIndex, szBuffer, 2048 * 10);
            // Output indexes are device-level, so they go through without a player offset. Failure
            // gives "" with the code in m_errorLast.
            if (uRet == (int)enumErrorCodes.ERR_NOERROR)
            {
                // A stale error is cleared before the description is read.
                m_errorLast = enumErrorCodes.ERR_NOERROR;

                // Fetch and trim the result
                return BufferToString(szBuffer).Trim();
            }
            else
            {
                // The uint code is cast back to the enum unchanged.
                m_errorLast = (enumErrorCodes)uRet;
                // Callers must check m_errorLast to tell a failure from an empty description.
                return "";
            }
        }


        /// <summary>
        /// Obtains the output device unique ID
        /// </summary>
        public string GetOutputDeviceUniqueID(short nOutputIndex)
        {
            // Execute function
            uint uRet = DJ.GetOutputUniqueIDDotNet(nOutputIndex, szBuffer, 2048 * 10);
            // Same shape as GetOutputDeviceDesc, with the unique ID text read from szBuffer
            // instead.
            if (uRet == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;

                // Fetch and trim the result
                return BufferToString(szBuffer).Trim();
            }
            else
            {
                // The failure code is kept, and "" is returned.
                m_errorLast = (enumErrorCodes)uRet;
                return "";
            }
        }


        /// <summary>
        /// Gets the number of Mixers/Drivers (available FOR INPUT capture only) 
        /// </summary>
        public int MixerGetCount()
        {
            // The count is returned as is, and m_errorLast is not touched, so it still shows the
            // previous method's outcome.
            return DJ.GetMixersCount();
        }


        /// <summary>
        /// Gets the Description of the Mixer device
        /// </summary>
        public string MixerGetDesc(short nMixerIndex)
        {
            // Execute function
            uint uRet = DJ.GetMixerDescDotNet(nMixerIndex, szBuffer, 2048 * 10);
            // Mixer indexes are also passed without a player offset, and the uint result is
            // checked the same way as in the other string getters.
            if (uRet == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;

                // Fetch and trim the result
                return BufferToString(szBuffer).Trim();
            }
            else
            {
                // The failure code is stored for the caller.
                m_errorLast = (enumErrorCodes)uRet;
                return "";
            }
        }


        /// <summary>
        /// Obtains the output device latency
        /// </summary>
        public short GetOutputDeviceLatency(short nOutputIndex)
        {
            // Execute function
            short nRet = DJ.GetOutputDeviceLatency(nOutputIndex);

            // A nonnegative short is the latency. A negative one is an error code, which is both
            // stored and returned, so a result of -3 means error -3, not a latency.
            if (nRet >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            else
            {
                m_errorLast = (enumErrorCodes)nRet;
                // (short)m_errorLast equals nRet here, since the enum was just cast from it.
                return (short)m_errorLast;
            }
        }


        /// <summary>
        /// Obtains the output device minimum buffer length
        /// </summary>
        public short GetOutputDeviceMinBufferLength(short nOutputIndex)
        {
            // Execute function
            short nRet = DJ.GetOutputDeviceMinBufferLength(nOutputIndex);

            // Same sign rule as GetOutputDeviceLatency: nonnegative is the length, negative is the
            // error itself.
            if (nRet >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            else
            {
                m_errorLast = (enumErrorCodes)nRet;
                // The negative code comes back as the return value.
                return (short)m_errorLast;
            }
        }


        /// <summary>
        /// Functions to support CD Audio
        /// </summary>
        public void EnableCdMonitor(bool bEnable)
        {
            // Execute function
            DJ.EnableCdMonitor(bEnable);
        }


        /// <summary>
        /// Functions to support CD Audio
        /// </summary>
        public short GetCdDriveCount()
        {
            // Execute function
            return DJ.GetCdDrivesCount();
        }


        /// <summary>
        /// Functions to support CD Audio
        /// </summary>
        public string GetCdDriveDesc(int nDriveIndex)
        {
            // Execute function
            uint uRet = DJ.GetCdDriveDescDotNet((short)nDriveIndex, szBuffer, 2048 * 10);
            // nDriveIndex arrives as int and is narrowed to short for the call, so values above
            // 32767 wrap.
            if (uRet == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;

                // Fetch and trim the result
                return BufferToString(szBuffer).Trim();
            }
            else
            {
                // Failure stores the code and returns "".
                m_errorLast = (enumErrorCodes)uRet;
                return "";
            }
        }


        /// <summary>
        /// Functions to support CD Audio
        /// </summary>
        public string GetCdDriveLetter(int nDriveIndex)
        {
            // Execute function
            uint uRet = DJ.GetCdDriveLetterDotNet((short)nDriveIndex, szBuffer, 2048 * 10);
            // Same pattern as GetCdDriveDesc, reading the drive letter text from szBuffer.
            if (uRet == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;

                // Fetch and trim the result
                return BufferToString(szBuffer).Trim();
            }
            else
            {
                // An empty letter means failure; the reason is in m_errorLast.
                m_errorLast = (enumErrorCodes)uRet;
                return "";
            }
        }


        /// <summary>
        /// Functions to support CD Audio
        /// </summary>
        public short GetCdNumTracks(int nDriveIndex)
        {
            // Execute function
            short nRet = DJ.GetCdNumTracks((short)nDriveIndex);
            // The track count follows the same sign rule: negative values are error codes,
            // returned unchanged.
            if (nRet >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            else
            {
                m_errorLast = (enumErrorCodes) nRet;
                // The returned short equals the negative code.
                return (short) m_errorLast;
            }
        }


        /// <summary>
        /// Functions to support CD Audio
        /// </summary>
        public string GetCdIdentification(int nDriveIndex, enumCdIdCodes nIdentType)
        {
            // Execute function
            uint uRet = DJ.GetCdIdentificationDotNet((short)nDriveIndex, (short)nIdentType, szBuffer, 2048 * 10);
            // nIdentType picks which identification text is requested, and it is narrowed to short
            // together with the drive index.
            if (uRet == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;

                // Fetch and trim the result
                return BufferToString(szBuffer).Trim();
            }
            else
            {
                // Failure gives "" and the stored code.
                m_errorLast = (enumErrorCodes)uRet;
                return "";
            }
        }


        /// <summary>
        /// Functions to support CD Audio
        /// </summary>
        public Int32 GetCdTrackDuration(int nDriveIndex, int nTrackIndex)
        {
            // Execute function
            int nRet = DJ.GetCdTrackDuration((short)nDriveIndex, (short)nTrackIndex);
            // The raw value from GetCdTrackDuration is nonnegative on success.
            if (nRet >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Integer division by 1000 truncates, so a raw 215999 gives 215.
                // GetCdTrackDurationMs returns the raw value instead.
                return (nRet / 1000);
            }
            else
            {
                m_errorLast = (enumErrorCodes)nRet;
                // Errors skip the division and come back unscaled, so a negative result here is
                // always an error code and never a duration.
                return (Int32)m_errorLast;
            }
        }


        /// <summary>
        /// Functions to support CD Audio
        /// </summary>
        public Int32 GetCdTrackDurationMs(int nDriveIndex, int nTrackIndex)
        {
            // Execute function
            int nRet = DJ.GetCdTrackDuration((short)nDriveIndex, (short)nTrackIndex);
            // Same call and sign test as GetCdTrackDuration, without scaling.
            if (nRet >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                // The raw value is returned unchanged.
                return nRet;
            }
            else
            {
                m_errorLast = (enumErrorCodes)nRet;
                return (Int32)m_errorLast;
            }
        }

 
        /// <summary>
        /// Functions to support CD Audio
        /// </summary>
        public string GetCdTrackPathname(int nDriveIndex, int nTrackIndex)
        {
            // Execute function
            uint uRet = DJ.GetCdTrackPathnameDotNet((short)nDriveIndex, (short)nTrackIndex, szBuffer, 2048 * 10);
            // The track path text is read from szBuffer with the usual 20480 capacity.
            if (uRet == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;

                // Fetch and trim the result
                return BufferToString(szBuffer).Trim();
            }
            else
            {
                // The failure code is kept, and "" is returned.
                m_errorLast = (enumErrorCodes)uRet;
                return "";
            }
        }


        /// <summary>
        /// Functions to support CD Audio
        /// </summary>
        public enumCdStatus GetCdStatus(int nDriveIndex)
        {
            // Execute function
            return (enumCdStatus)DJ.GetCdStatus((short)nDriveIndex);
        }


        /// <summary>
        /// Functions to support CD Audio
        /// </summary>
        public enumErrorCodes LoadTrackFromCd(short nPlayerIndex, int nDriveIndex, int nTrackIndex)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.LoadTrackFromCdForMixing((short)(m_nFirstPlayerID + nPlayerIndex),
                                                              (short)nDriveIndex, (short)nTrackIndex);
            // CD tracks load through the ForMixing entry point whatever m_bEnableMixingFeatures
            // holds, unlike the file loaders. The CD path does not go through CheckUnicodePathname
            // either.
            return m_errorLast;
        }


        /// <summary>
        /// Functions to support CD Audio
        /// </summary>
        public enumErrorCodes PerformActionOnCd(int nDriveIndex, enumCdActions nAction)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.PerformActionOnCd((short)nDriveIndex, (short)nAction);
            // The action targets a drive, not a player, so no player offset is applied, and the
            // action enum is narrowed to short.
            return m_errorLast;
        }


        /// <summary>
        /// Gets the MP3 ID3v2 Tag size
        /// </summary>
        public int GetMp3Tag2Size(short nPlayerIndex)
        {
            // Execute function
            int nRet = DJ.GetMp3Tag2Size((short)(m_nFirstPlayerID + nPlayerIndex));
            // Same sign convention: a nonnegative value is the tag size, and a negative value is
            // an error code.
            if (nRet >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            else
            {
                m_errorLast = (enumErrorCodes)nRet;
                // The negative code is returned as the size result.
                return (int)m_errorLast;
            }
        }


        /// <summary>
        /// Gets the MP3 ID3v2 Tag raw data
        /// </summary>
        public enumErrorCodes GetMp3Tag2Data(short nPlayerIndex, Byte[] pBuffer, int nBufferLength)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.GetMp3Tag2DataDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                                                         pBuffer, nBufferLength);
            // The caller supplies both the array and the length to pass with it; GetMp3Tag2Size
            // reports the tag's size. The result code is stored and returned.
            return m_errorLast;
        }


        /// <summary>
        /// Gets the MP3 ID3v2 Tag raw data
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GetMp3Tag2Data(short nPlayerIndex, IntPtr pBuffer, int nBufferLength)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.GetMp3Tag2DataDotNet((short)(m_nFirstPlayerID + nPlayerIndex),
                                                         pBuffer, nBufferLength);
            // This overload takes caller-owned memory, which must stay valid for the duration of
            // the call. EditorBrowsableState.Never keeps it out of editor completion lists.
            return m_errorLast;
        }


        /// <summary>
        /// Functions to support Encryption - Please use LoadEncryptedSoundForMixing to load sounds for mixing
        /// </summary>
        public enumErrorCodes LoadEncryptedSound(short nPlayerIndex, string strPathname, 
            string strDecriptionKey)
        {
            // Takes care of pre ANSI files and get short Path nanes
            strPathname = CheckUnicodePathname(strPathname, false);

            // By this point the path has been replaced with CheckUnicodePathname's result.
            // m_bEnableMixingFeatures then picks the ForMixing variant or the plain one, and both
            // receive the same player ID, path and key.
            if (m_bEnableMixingFeatures)
                m_errorLast = (enumErrorCodes)DJ.LoadEncryptedSoundForMixing((short)(m_nFirstPlayerID + nPlayerIndex),
                                strPathname, strDecriptionKey);
            else
                m_errorLast = (enumErrorCodes)DJ.LoadEncryptedSound((short)(m_nFirstPlayerID + nPlayerIndex),
                                strPathname, strDecriptionKey);

            // Whichever branch ran, its code is stored and returned.
            return m_errorLast;
        }


        /// <summary>
        /// Functions to support Encryption (synch threading...)
        /// </summary>
        public enumErrorCodes LoadEncryptedSoundSync(short nPlayerIndex, string strPathname, 
              string strDecriptionKey)
        {
            // Takes care of pre ANSI files and get short Path nanes
            strPathname = CheckUnicodePathname(strPathname, false);

            // Same branch rule as LoadEncryptedSound, choosing between the Sync variants.
            if (m_bEnableMixingFeatures)
                m_errorLast = (enumErrorCodes)DJ.LoadEncryptedSoundSyncForMixing((short)(m_nFirstPlayerID + nPlayerIndex),
                    strPathname, strDecriptionKey);
            else
                m_errorLast = (enumErrorCodes)DJ.LoadEncryptedSoundSync((short)(m_nFirstPlayerID + nPlayerIndex),
                    strPathname, strDecriptionKey); 

            // The code from the selected variant is returned.
            return m_errorLast;
        }


        /// <summary>
        /// Loads a sound (synch loading)
        /// </summary>
        public enumErrorCodes LoadSoundSync(short nPlayerIndex, string strPathname)
        {
            // Takes care of pre ANSI files and get short Path nanes
            strPathname = CheckUnicodePathname (strPathname, false);

            // The path has already been replaced with CheckUnicodePathname's result before this
            // branch. The flag decides which synchronous loader is used.
            if (m_bEnableMixingFeatures)
            {
                // The mixing loader gets the same internal player ID, m_nFirstPlayerID +
                // nPlayerIndex, as every other per-player call in this file that does not use
                // GetInternalPlayerIndex.
                m_errorLast = (enumErrorCodes) DJ.LoadSoundSyncForMixing((short) (m_nFirstPlayerID + nPlayerIndex),
                                                                    strPathname);
            }
            else
            {
                // The plain loader runs when m_bEnableMixingFeatures is false.
                m_errorLast = (enumErrorCodes) DJ.LoadSoundSync((short) (m_nFirstPlayerID + nPlayerIndex),
                                                                  strPathname);
            }

            // The loader's code becomes both m_errorLast and the return value.
            return m_errorLast;
        }


        /// <summary>
        /// Reads the player's forward/rewind granularity into fGranularity, passed by ref straight
        /// through. The value is meaningful only when ERR_NOERROR is returned.
        /// </summary>
        public enumErrorCodes GetForwardRewindGranularity(short nPlayerIndex, ref float fGranularity)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.GetForwRewGranularity((short)(m_nFirstPlayerID + nPlayerIndex),
                                                                    ref fGranularity);
            // The result code is stored and returned.
            return m_errorLast;
        }


        /// <summary>
        /// Writes the player's forward/rewind granularity, passing fGranularity as given, with the
        /// player offset applied as in the getter above.
        /// </summary>
        public enumErrorCodes SetForwardRewindGranularity(short nPlayerIndex, float fGranularity)
        {
            // Execute function
            m_errorLast = (enumErrorCodes)DJ.SetForwRewGranularity((short)(m_nFirstPlayerID + nPlayerIndex),
                                                                   fGranularity);
            // The result code is stored and returned.
            return m_errorLast;
        }
    }

}
