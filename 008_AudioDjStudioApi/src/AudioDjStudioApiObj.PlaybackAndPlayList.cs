/*
 * Exposes a multi-player audio API whose public methods take a zero-based player index, add it to
 * m_nFirstPlayerID to get an absolute player ID, and forward the call to DJ. InitSoundSystem or
 * InitSoundSystemEx must run first: it reserves a block of consecutive player IDs, configures each
 * player, registers an error callback per player, and adds a fader when more than one player
 * exists. Most calls store the code returned by DJ in the shared m_errorLast field and also return
 * it. Position and duration getters return a negative value as an error code, and string getters
 * return an empty string on error. The m_bEnableMixingFeatures flag decides whether loading goes
 * through the ForMixing variants.
 */
using System;
using System.ComponentModel;

using JalteBex;

namespace AudioDjStudioApi
{
    public partial class AudioDjStudioApiObj : IAudioDjStudioApiObj
    {
        #region implementation
        // Delegates handed to native code, kept here so they stay reachable.
        private System.Collections.Generic.List<CallbackSetLastError> m_listCallbacksSetLastErrorKeepAlive = new System.Collections.Generic.List<CallbackSetLastError>();
        /// <summary>
        /// Takes an update time, clamps it to 5..100, and applies it to DJ immediately. For
        /// example, 3 is stored as 5 and 250 as 100.
        /// </summary>
        public short BufferUpdateTime
        {
            get { return m_nBufferUpdateTime; }
            set 
            { 
                if (value<5) 
                {
                    value=5; 
                }
                if (value>100)
                {
                    value=100;
                }
                m_nBufferUpdateTime = value;
                // Sends the stored buffer length again before the new update timing.
                DJ.SetBufferLength(m_nBufferLength);		
                DJ.SetDirectSoundBufferUpdateTiming(m_nBufferUpdateTime);		
            }
        }
        public bool CheckOutputDevicesLatency
        {
            get { return m_bCheckOutputDevicesLatency; }
            set { m_bCheckOutputDevicesLatency = value; }
        }
        public FaderObject Fader
        {
            get { return m_Fader; }
            // Copies each fade setting into the existing m_Fader rather than replacing the
            // reference. This keeps its m_nFaderID and Display, which InitSoundSystemEx assigned,
            // bound to the fader DJ created.
            set
            {
                m_Fader.FadeInEnabled = value.FadeInEnabled;
                m_Fader.FadeOutEnabled = value.FadeOutEnabled;
                m_Fader.FadeStartFromEnd = value.FadeStartFromEnd;
                m_Fader.FadeOutLength = value.FadeOutLength;
                m_Fader.FadeInLength = value.FadeInLength;
                m_Fader.FadeInSeekPos = value.FadeInSeekPos;
                m_Fader.FadeInDelayFromMixStart = value.FadeInDelayFromMixStart;
                m_Fader.FadeOutDelayFromMixStart = value.FadeOutDelayFromMixStart;
                m_Fader.FadeOutMode = value.FadeOutMode;
            }
        }
        /// <summary>
        /// Only stores the flag here; no DJ call is made when it changes.
        /// </summary>
        public bool EnableSpeakers
        {
            get { return m_bEnableSpeakers; }
            set { m_bEnableSpeakers = value; }
        }
        public bool EnableAutoEqualiz
        {
            get { return m_bEnableAutoEqualiz; }
            set 
            { 
                m_bEnableAutoEqualiz = value; 
                DJ.EnableAutoEqualiz(m_bEnableAutoEqualiz?true:false);
            }
        }
        /// <summary>
        /// Changing the flag also reconfigures every created player's DSP volume, and it selects
        /// which Load variants the loading methods below call.
        /// </summary>
        public bool EnableMixingFeatures
        {
            get { return m_bEnableMixingFeatures; }
            set 
            { 
                m_bEnableMixingFeatures = value;
                // Walks the absolute IDs m_nFirstPlayerID up to
                // m_nFirstPlayerID+m_nPlayersCreated-1. Before initialization m_nPlayersCreated
                // gives the range, so the loop only covers players that exist.
                for(short i=m_nFirstPlayerID; i<m_nFirstPlayerID+m_nPlayersCreated; i++) 
                {
                    DJ.UseDspVolumePlayer(i,m_bEnableMixingFeatures);
                }
            }
        }

        public void AboutBox()
        {
            AboutBoxForm f = new AboutBoxForm();
            f.ShowDialog();
        }		

        /// <summary>
        /// Reads the file version of the assembly that contains this code, not of the calling
        /// application.
        /// </summary>
        public string GetControlVersion()
        {	
		    return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;            
        }

        public string GetEngineVersion()
        {
	        // Normalises the engine version text by turning commas into dots and removing spaces,
	        // so "1, 2, 3" becomes "1.2.3".
	        string version = DJ.GetVersion().Replace(",", ".").Replace(" ",""); 
	        return version;
        }

        public string GetControlTitle()
        {
            return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileDescription;
        }
        public short GetMaxAvailablePlayers()
        {
            return DJ.DotNetGetMaxPlayers();
        }

        /// <summary>
        /// Same as InitSoundSystemEx with a buffer length of -1, which is passed on to
        /// DJ.InitOutputsEx as given.
        /// </summary>
        public short InitSoundSystem(short nTotalPlayers,short nOutput0,short nOutput1,short nOutput2,short nOutput3)
        {
	        return InitSoundSystemEx(nTotalPlayers,nOutput0,nOutput1,nOutput2,nOutput3,-1);
        }

        /// <summary>
        /// Returns the number of players created, 0 on failure, or ERR_ALREADY_INITIALIZED as a
        /// short on a second call. Outputs 0 to 3 go to the first four players; an output that
        /// fails DJ.CheckOutput is replaced with -1 first. If a later player fails to be added, the
        /// players already created are kept and their count is returned, while m_errorLast still
        /// holds the failure code. For example, asking for 3 players when the third fails returns
        /// 2.
        /// </summary>
        public short InitSoundSystemEx(short nTotalPlayers,short nOutput0, short nOutput1,short nOutput2,short nOutput3,short nBufferLength)
        {
	        CallbackSetLastError callbackSetLastError = null;
	        // Guards against a second setup, which would reserve another block of IDs and
	        // overwrite m_nFirstPlayerID.
	        if(m_bInitialized) 
            {
		        m_errorLast = enumErrorCodes.ERR_ALREADY_INITIALIZED;
                return ((short)m_errorLast);
	        }
	
	        // The latency check setting must reach DJ before the outputs are initialised.
	        DJ.SetCheckOutputDevicesLatency(m_bCheckOutputDevicesLatency);
	        DJ.InitOutputsEx(0,0,nBufferLength);
	        // Each requested output is checked only when it is not already -1, so an invalid
	        // device index falls back to -1 rather than failing the whole setup.
	        if(nOutput0!=-1 && !DJ.CheckOutput(nOutput0))	nOutput0=-1;
	        if(nOutput1!=-1 && !DJ.CheckOutput(nOutput1))	nOutput1=-1;
	        if(nOutput2!=-1 && !DJ.CheckOutput(nOutput2))	nOutput2=-1;
	        if(nOutput3!=-1 && !DJ.CheckOutput(nOutput3))	nOutput3=-1;
	        // A player count of zero or less is rejected after outputs are initialised but before
	        // any player is added.
	        if(nTotalPlayers<=0) 
            {
		        m_errorLast = enumErrorCodes.ERR_VALUE_OUT_OF_RANGE;
		        return 0;
	        }
	        // Reserves the first ID of a free consecutive block large enough for nTotalPlayers.
	        // All index-to-ID arithmetic in this class depends on this value.
	        m_nFirstPlayerID = DJ.GetFirstFreePlayerPos(nTotalPlayers);
	        short nPlayersCreated=0;
	        for(short nPlayerIndex=0; nPlayerIndex<nTotalPlayers; nPlayerIndex++) 
            {
		        short nOutput=0;
		        switch(nPlayerIndex) 
                {
		        case 0:
			        nOutput=nOutput0;
			        break;
		        case 1:
			        nOutput=nOutput1;
			        break;
		        case 2:
			        nOutput=nOutput2;
			        break;
		        case 3:
			        nOutput=nOutput3;
			        break;
		        // Players after the fourth keep output 0, unless DJ reports no outputs at all, in
		        // which case -1 is used.
		        default:
			        if(DJ.GetOutputsCount()==0)	nOutput=-1;
			        break;
		        }		
		        short ret = DJ.AddPlayerEx(0,nOutput,m_nFirstPlayerID);		
		        // A negative return from AddPlayerEx is an error code. Failing on the very first
		        // player returns 0, with the code in m_errorLast.
		        if(ret<0) 
                {			
			        m_errorLast=(enumErrorCodes)ret;		
			        if(nPlayersCreated>0) break;		
			        return 0;		
		        }		
		        // Absolute ID of this player. For example, with m_nFirstPlayerID 4, index 2 gives
		        // ID 6.
		        short nPlayerID = (short)((int)m_nFirstPlayerID+nPlayerIndex);		
		        // Pushes the settings currently held in the object's fields to the new player, so
		        // any changes made before initialization take effect. Rewind on stop is always
		        // switched on.
		        DJ.SetSoundsDir(nPlayerID,m_strSoundDir);
		        DJ.SetRwForwGranularityType(nPlayerID,(short)m_nFwRewGranularityType);
		        DJ.SetScaleUnits(nPlayerID,(short)m_nPosUnits);
		        DJ.SetRewindOnStop(nPlayerID,true);
		        DJ.SetRwForwGranularity(nPlayerID,m_nFwRewGranularity);
                DJ.SetSmoothingTimeLength(nPlayerID,0);	

                DJ.CreateFeedback(nPlayerID,-1,0);	            
                
		        // Passes m_hCtrlHandle by reference so DJ can fill it in. The same handle is then
		        // given to CallbackManagerCreate after the loop.
		        DJ.RequestUniqueIdInPlaceOfHwndCtrl(nPlayerID,ref m_hCtrlHandle);		
                // A new delegate is created for each player and added to the list, so every
                // registered callback stays referenced for the object's lifetime.
                callbackSetLastError = new CallbackSetLastError(this.SetLastErrorCallback);
		        DJ.CallbackSetLastErrorSet(nPlayerID,callbackSetLastError);		
		        m_listCallbacksSetLastErrorKeepAlive.Add(callbackSetLastError);
		        nPlayersCreated++;		
	        }		
	        // Runs once after all players exist, using the handle obtained in the loop.
	        DJ.CallbackManagerCreate(m_hCtrlHandle);		
	        DJ.SetBufferLength(m_nBufferLength);		
            DJ.SetDirectSoundBufferUpdateTiming(m_nBufferUpdateTime);	

	        // A fader is only created when at least two players exist. It is linked to the first
	        // player's ID, and its ID is copied into both the fader and its display before the
	        // configuration is read back and sent to the engine.
	        if(nPlayersCreated>1) 
            {
		        short faderID = DJ.GetFadersCount();		
		        DJ.AddFader(faderID, m_nFirstPlayerID);
		        m_Fader.m_nFaderID = faderID;
		        m_Fader.Display.m_nFaderID = faderID;
		        GetFaderConfig(m_Fader.m_nFaderID, ref m_Fader.m_config);
                m_Fader.SendConfigToEngine();
	        }
            // Applies the mixing flag using nTotalPlayers as the bound, not the number of players
            // actually created.
            for (short i = m_nFirstPlayerID; i < ((short)m_nFirstPlayerID + nTotalPlayers); i++)
            {
                DJ.UseDspVolumePlayer(i, m_bEnableMixingFeatures);
            }
	        // The count is recorded only on the paths that reach here; early returns leave
	        // m_bInitialized false.
	        m_bInitialized=true;		
	        m_nPlayersCreated=nPlayersCreated;		
	        return nPlayersCreated;  
        }

        /// <summary>
        /// Loads a file into one player, using the ForMixing load when mixing features are on, and
        /// returns DJ's code as an enumErrorCodes.
        /// </summary>
        public enumErrorCodes LoadSound(short nPlayerIndex, string strPathname)
        {
            // The path is run through CheckUnicodePathname with false before loading. The save
            // methods below pass true instead.
            strPathname = CheckUnicodePathname(strPathname, false);
            if (m_bEnableMixingFeatures)
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundForMixing((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname);
            }
            else
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSound((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname);
            }
            return (m_errorLast);
        }

        /// <summary>
        /// Same flow as LoadSound, but calls DJ's Fast load variants.
        /// </summary>
        public enumErrorCodes LoadSoundFast(short nPlayerIndex, string strPathname)
        {
            strPathname = CheckUnicodePathname(strPathname, false);
            if (m_bEnableMixingFeatures)
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundFastForMixing((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname);
            }
            else
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundFast((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname);
            }
            return (m_errorLast);
        }

        /// <summary>
        /// Picks one of four mono load calls from two flags. For example, mixing on with bFast
        /// false calls LoadSoundInMonoForMixing.
        /// </summary>
        public enumErrorCodes LoadSoundInMono(short nPlayerIndex, string strPathname, bool bFast)
        {
            strPathname = CheckUnicodePathname(strPathname, false);
            if (m_bEnableMixingFeatures)
            {
                if (bFast)
                {
                    m_errorLast = (enumErrorCodes)DJ.LoadSoundInMonoFastForMixing((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname);
                }
                else
                {
                    m_errorLast = (enumErrorCodes)DJ.LoadSoundInMonoForMixing((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname);
                }
            }
            else
            {
                if (bFast)
                {
                    m_errorLast = (enumErrorCodes)DJ.LoadSoundInMonoFast((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname);
                }
                else
                {
                    m_errorLast = (enumErrorCodes)DJ.LoadSoundInMono((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname);
                }
            }
            return (m_errorLast);
        }

        /// <summary>
        /// Always uses the mono loaders, whatever the mixing flag is set to.
        /// </summary>
        public enumErrorCodes LoadSoundForEax(short nPlayerIndex, string strPathname, bool bFast)
        {
            strPathname = CheckUnicodePathname(strPathname, false);
            if (bFast)
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundInMonoFast((short)((int)m_nFirstPlayerID + nPlayerIndex), strPathname);
            }
            else
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundInMono((short)((int)m_nFirstPlayerID + nPlayerIndex), strPathname);
            }
            return (m_errorLast);
        }

        /// <summary>
        /// Loads sound from a caller-supplied byte array of nBufferLength bytes. The length is
        /// passed through as given.
        /// </summary>
        public enumErrorCodes LoadSoundFromMemory(short nPlayerIndex, byte[] pBuffer, int nBufferLength)
        {
            if (m_bEnableMixingFeatures)
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundFromMemoryForMixing((short)((int)m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            }
            else
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundFromMemory((short)((int)m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            }
            return (m_errorLast);
        }

        /// <summary>
        /// The IntPtr overload is hidden from editor completion but otherwise behaves like the
        /// byte[] version.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes LoadSoundFromMemory(short nPlayerIndex, IntPtr pBuffer, int nBufferLength)
        {
            if (m_bEnableMixingFeatures)
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundFromMemoryForMixing((short)((int)m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            }
            else
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundFromMemory((short)((int)m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            }
            return (m_errorLast);
        }

        public enumErrorCodes LoadSoundFastFromMemory(short nPlayerIndex,byte [] pBuffer, int nBufferLength)
        {
            if (m_bEnableMixingFeatures)
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundFastFromMemoryForMixing((short)((int)m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            }
            else
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundFastFromMemory((short)((int)m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            }
            return (m_errorLast);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes LoadSoundFastFromMemory(short nPlayerIndex, IntPtr pBuffer, int nBufferLength)
        {
            if (m_bEnableMixingFeatures)
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundFastFromMemoryForMixing((short)((int)m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            }
            else
            {
                m_errorLast = (enumErrorCodes)DJ.LoadSoundFastFromMemory((short)((int)m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
            }
            return (m_errorLast);
        }

        /// <summary>
        /// Rather than choosing between two DJ functions, passes the mixing flag to a single sync
        /// loader.
        /// </summary>
        public enumErrorCodes LoadSoundFromMemorySync(short nPlayerIndex, byte[] pBuffer, int nBufferLength)
        {
            m_errorLast = (enumErrorCodes)DJ.LoadSoundFromMemorySync((short)((int)m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, m_bEnableMixingFeatures);
            return (m_errorLast);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes LoadSoundFromMemorySync(short nPlayerIndex, IntPtr pBuffer, int nBufferLength)
        {
            m_errorLast = (enumErrorCodes)DJ.LoadSoundFromMemorySync((short)((int)m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, m_bEnableMixingFeatures);
            return (m_errorLast);
        }

        /// <summary>
        /// Plays once; PlaySoundLoop differs only by passing true to the same call.
        /// </summary>
        public enumErrorCodes PlaySound(short nPlayerIndex)
        {	
	        m_errorLast = (enumErrorCodes)DJ.PlaySound((short)((int)m_nFirstPlayerID + nPlayerIndex), false);
            return (m_errorLast);
        }

        public enumErrorCodes PlaySoundLoop(short nPlayerIndex)
        {
            m_errorLast = (enumErrorCodes)DJ.PlaySound((short)((int)m_nFirstPlayerID + nPlayerIndex), true);
            return (m_errorLast);
        }

        /// <summary>
        /// Plays between two positions with a loop count of 0, which PlaySoundRangeLoop replaces
        /// with the caller's nLoopCount.
        /// </summary>
        public enumErrorCodes PlaySoundRange(short nPlayerIndex, int nFromPosition, int nToPosition)
        {
            m_errorLast = (enumErrorCodes)DJ.PlaySoundFromTo((short)((int)m_nFirstPlayerID + nPlayerIndex), nFromPosition, nToPosition, 0);
            return (m_errorLast);
        }

        public enumErrorCodes PlaySoundRangeLoop(short nPlayerIndex, int nFromPosition, int nToPosition, int nLoopCount)
        {
            m_errorLast = (enumErrorCodes)DJ.PlaySoundFromTo((short)((int)m_nFirstPlayerID + nPlayerIndex), nFromPosition, nToPosition, nLoopCount);
	        return (m_errorLast);
        }

        /// <summary>
        /// Changes only the end position of the range being played.
        /// </summary>
        public enumErrorCodes PlaySoundMoveFinalPos(short nPlayerIndex, int nToPosition)
        {	
            m_errorLast = (enumErrorCodes)DJ.PlaySoundFromToMoveEnd((short)((int)m_nFirstPlayerID + nPlayerIndex), nToPosition);
            return (m_errorLast);
        }

        /// <summary>
        /// Sets or clears a loop on the player through DJ's EnableLoop and RemoveLoop rather than
        /// restarting playback.
        /// </summary>
        public enumErrorCodes PlaySoundEnableLoop(short nPlayerIndex, int nFromPosition, int nToPosition, int nLoopCount)
        {
            m_errorLast = (enumErrorCodes)DJ.EnableLoop((short)(m_nFirstPlayerID + (int)nPlayerIndex), nFromPosition, nToPosition, nLoopCount);
            return (m_errorLast);
        }

        public enumErrorCodes PlaySoundDisableLoop(short nPlayerIndex)
        {	
            m_errorLast = (enumErrorCodes)DJ.RemoveLoop((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            return (m_errorLast);
        }

        public enumErrorCodes StopSound(short nPlayerIndex)
        {	
            m_errorLast = (enumErrorCodes)DJ.StopSound((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            return (m_errorLast);
        }
        public enumErrorCodes CloseSound(short nPlayerIndex)
        {	
            m_errorLast = (enumErrorCodes)DJ.CloseSound((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            return (m_errorLast);
        }

        public enumErrorCodes PauseSound(short nPlayerIndex)
        {
            m_errorLast = (enumErrorCodes)DJ.PauseSound((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            return (m_errorLast);
        }

        public enumErrorCodes ResumeSound(short nPlayerIndex)
        {	
	        m_errorLast = (enumErrorCodes)DJ.ResumeSound((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            return (m_errorLast);
        }

        /// <summary>
        /// Converts DJ's raw status into enumPlayerStatus without touching m_errorLast.
        /// </summary>
        public enumPlayerStatus GetPlayerStatus(short nPlayerIndex)
        {
            return (enumPlayerStatus)(DJ.GetStatus((short)(m_nFirstPlayerID + (int)nPlayerIndex)));
        }
        /// <summary>
        /// Uses the duration reported for mixing. A value of zero or more is the duration and
        /// clears m_errorLast. A negative value is an error code that is stored and also returned,
        /// so callers must test the sign.
        /// </summary>
        public int GetSoundDuration(short nPlayerIndex)
        {
            int nDuration = DJ.GetSoundDurationForMix((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            if (nDuration >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDuration;
            }
            m_errorLast = (enumErrorCodes)nDuration;
            return (int)m_errorLast;
        }

        /// <summary>
        /// Same sign convention as GetSoundDuration, but reads the original duration.
        /// </summary>
        public int GetSoundOriginalDuration(short nPlayerIndex)
        {
            int nDuration = DJ.GetSoundOriginalDuration((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            if (nDuration >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nDuration;
            }
            m_errorLast = (enumErrorCodes)nDuration;
            return (int)m_errorLast;
        }

        /// <summary>
        /// Formats into the shared szBuffer field. The text is copied out and trimmed through
        /// BufferToString before being returned, and an error yields an empty string.
        /// </summary>
        public string GetFormattedSoundDuration(short nPlayerIndex)
        {
            // The uint result is compared against the error code cast to int; only an exact
            // ERR_NOERROR counts as success.
            uint nError = DJ.GetFormattedSoundDurationForMix((short)(m_nFirstPlayerID + (int)nPlayerIndex), szBuffer, (uint)szBuffer.Length);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();
            }
            m_errorLast = (enumErrorCodes)nError;
            return ("");
        }

        public string GetFormattedSoundOriginalDuration(short nPlayerIndex)
        {
            uint nError = DJ.GetFormattedSoundOriginalDuration((short)(m_nFirstPlayerID + (int)nPlayerIndex), szBuffer, (uint)szBuffer.Length);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();
            }
            m_errorLast = (enumErrorCodes)nError;
            return ("");
        }

        /// <summary>
        /// Formats any time in milliseconds, independent of players. nNumberOfMsDigits is narrowed
        /// to short before it is passed to DJ.
        /// </summary>
        public string FromMsToFormattedTime(double fTimeInMs, bool bShowHour, bool bShowMs,
                                                string strHourSeparator, string strMsSeparator,
                                                int nNumberOfMsDigits)
        {
            int nError = DJ.GetFormattedTimeFloat(fTimeInMs, szBuffer, szBuffer.Length,
                                    bShowHour, bShowMs, strHourSeparator, strMsSeparator,
                                    (short)nNumberOfMsDigits);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();
            }
            m_errorLast = (enumErrorCodes)nError;
            return ("");
        }

        public enumErrorCodes RewindSound(short nPlayerIndex)
        {	
            m_errorLast = (enumErrorCodes)DJ.RewindSound((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            return (m_errorLast);
        }

        public enumErrorCodes ForwardSound(short nPlayerIndex)
        {	
            m_errorLast = (enumErrorCodes)DJ.ForwardSound((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            return (m_errorLast);
        }

        public enumErrorCodes SeekSound(short nPlayerIndex, int nOffset)
        {	
            // The int offset is reinterpreted as uint, so -1 arrives as 4294967295.
            m_errorLast = (enumErrorCodes)DJ.SeekSound((short)(m_nFirstPlayerID + (int)nPlayerIndex), (uint)nOffset);
            return (m_errorLast);
        }

        public enumErrorCodes SeekSoundFloat(short nPlayerIndex, double fAmount)
        {	
            m_errorLast = (enumErrorCodes)DJ.SeekSoundDouble((short)(m_nFirstPlayerID + (int)nPlayerIndex), fAmount);
            return (m_errorLast);
        }

        /// <summary>
        /// A position of zero or more is returned as is. A negative value is an error code,
        /// returned and stored in m_errorLast.
        /// </summary>
        public int GetCurrentPos(short nPlayerIndex)
        {
            int nPos = DJ.GetCurrentPos((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            if (nPos >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nPos;
            }
            m_errorLast = (enumErrorCodes)nPos;
            return (int)m_errorLast;
        }

        /// <summary>
        /// Same buffer handling as GetFormattedSoundDuration. The two flags choose whether hours
        /// and milliseconds appear in the text.
        /// </summary>
        public string GetCurrentPosString(short nPlayerIndex, bool bShowHour, bool bShowMs)
        {
            uint clResult = DJ.GetCurrentPosString((short)(m_nFirstPlayerID + (int)nPlayerIndex), bShowHour, bShowMs, szBuffer, (uint)szBuffer.Length);
            if (clResult == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return BufferToString(szBuffer).Trim();

            }
            m_errorLast = (enumErrorCodes)clResult;
            return ("");
        }

        /// <summary>
        /// Truncates the float percentage toward zero, so 42.7 becomes 42. This getter does not set
        /// m_errorLast.
        /// </summary>
        public short GetCurrentPercentage(short nPlayerIndex)
        {	
            float percentage = DJ.GetCurrentPercentage((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            return (short)percentage;
        }

        public float GetCurrentPercentageFloat(short nPlayerIndex)
        {	
            float percentage = DJ.GetCurrentPercentage((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            return percentage;
        }

        /// <summary>
        /// Applies the setting to every created player. Before initialization m_nPlayersCreated
        /// bounds the loop, so the loop has no players to touch.
        /// </summary>
        public void SetRewindOnEOF(bool bRewind)
        {	
            for(int i=0; i<m_nPlayersCreated; i++) 
            {
                DJ.SetRewindOnEOF((short)(m_nFirstPlayerID + i), bRewind);
            }
        }

        /// <summary>
        /// A single global setting, not tied to any player.
        /// </summary>
        public void SetAutomaticBPM(bool bAutoBPM)
        {
            DJ.SetAutomaticBPM(bAutoBPM);
        }

        public enumErrorCodes RequestSoundBPM(short nPlayerIndex)
        {	
            m_errorLast = (enumErrorCodes)DJ.AnalyseSoundBPM((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            return (m_errorLast);
        }

        /// <summary>
        /// Unlike the position getters, an error here returns 0, with the negative code kept only
        /// in m_errorLast.
        /// </summary>
        public int GetSampleRate(short nPlayerIndex)
        {
            int sampleRate = DJ.GetSampleRate((short)((int)m_nFirstPlayerID + nPlayerIndex));
            if (sampleRate >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return sampleRate;
            }
            m_errorLast = (enumErrorCodes)sampleRate;
            return (0);
        }

        public enumErrorCodes SetSampleRate(short nPlayerIndex, int nSampleRate)
        {
            m_errorLast = (enumErrorCodes)DJ.SetSampleRate((short)(m_nFirstPlayerID + (int)nPlayerIndex), nSampleRate);
            return (m_errorLast);
        }

        /// <summary>
        /// Switches the player's playlist to mixing mode and sets the default automation mode. It
        /// reports ERR_NOERROR without looking at the results of either call.
        /// </summary>
        public enumErrorCodes PlayListCreate(short nPlayerIndex)
        {
            DJ.PlayListSetForMixing((short)(m_nFirstPlayerID + (int)nPlayerIndex), true);
            DJ.PlayListSetMode((short)(m_nFirstPlayerID + (int)nPlayerIndex), (short)enumPlayListModes.PlayListModeAutomationDefault);
            m_errorLast = enumErrorCodes.ERR_NOERROR;
            return m_errorLast;
        }

        /// <summary>
        /// Same as PlayListCreate, but with a caller-chosen playlist mode.
        /// </summary>
        public enumErrorCodes PlayListCreateEx(short nPlayerIndex, enumPlayListModes nMode)
        {
            DJ.PlayListSetForMixing((short)(m_nFirstPlayerID + (int)nPlayerIndex), true);
            DJ.PlayListSetMode((short)(m_nFirstPlayerID + (int)nPlayerIndex), (short)nMode);
            m_errorLast = enumErrorCodes.ERR_NOERROR;
            return (m_errorLast);
        }

        /// <summary>
        /// The path is checked like the load paths before being inserted at position nIndex.
        /// </summary>
        public enumErrorCodes PlayListAddItem(short nPlayerIndex, string strPathname, short nIndex)
        {
            strPathname = CheckUnicodePathname(strPathname, false);
            m_errorLast = (enumErrorCodes)DJ.PlayListAddItem((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname, nIndex);
            return (m_errorLast);
        }

        public enumErrorCodes PlayListAddItemEx(short nPlayerIndex, string strPathname, short nIndex, enumPlayListItemType nItemType)
        {
            strPathname = CheckUnicodePathname(strPathname, false);
            m_errorLast = (enumErrorCodes)DJ.PlayListAddItemEx((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname, nIndex, (short)nItemType);
            return (m_errorLast);
        }

        /// <summary>
        /// Adds the item like PlayListAddItem and attaches strTag, which is passed on unchanged.
        /// </summary>
        public enumErrorCodes PlayListAddItemWithTag(short nPlayerIndex, string strPathname, short nIndex, string strTag)
        {
            strPathname = CheckUnicodePathname(strPathname, false);
            m_errorLast = (enumErrorCodes)DJ.PlayListAddItemWithTag((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname, nIndex, strTag);
            return (m_errorLast);
        }

        public enumErrorCodes PlayListExecAt(short nPlayerIndex, short nIndex)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListExecAt((short)(m_nFirstPlayerID + (int)nPlayerIndex), nIndex);
            return (m_errorLast);
        }

        public enumErrorCodes PlayListExecNext(short nPlayerIndex)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListExecNext((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            return (m_errorLast);
        }

        public enumErrorCodes PlayListExecPrev(short nPlayerIndex)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListExecPrev((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            return (m_errorLast);
        }

        /// <summary>
        /// The flag is sent as 1 or 0 rather than as a bool.
        /// </summary>
        public enumErrorCodes PlayListExecute(short nPlayerIndex, bool bFromBegin)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListExecute((short)(m_nFirstPlayerID + (int)nPlayerIndex), (bFromBegin ? (short)01 : (short)00));
            return (m_errorLast);
        }

        /// <summary>
        /// Uses the same 1/0 encoding for whether the sound currently playing also stops.
        /// </summary>
        public enumErrorCodes PlayListStop(short nPlayerIndex, bool bStopCurrSound)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListStop((short)(m_nFirstPlayerID + (int)nPlayerIndex), (bStopCurrSound ? (short)01 : (short)00));
            return (m_errorLast);
        }

        /// <summary>
        /// A count of zero or more is returned. A negative value is an error code, stored and
        /// returned as a short.
        /// </summary>
        public short PlayListGetCount(short nPlayerIndex)
        {
            short count = DJ.PlayListGetCount((short)(m_nFirstPlayerID + (int)nPlayerIndex));
            if (count >= 0)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return count;
            }
            m_errorLast = (enumErrorCodes)count;
            return (short)(m_errorLast);
        }

        /// <summary>
        /// Takes the item index as int but narrows it to short before the call, and returns the
        /// requested item string.
        /// </summary>
        public string PlayListGetItemString(short nPlayerIndex, int nItemIndex, enumPlayListStrings nString)
        {
            uint nError = DJ.PlayListGetItemStringDotNet((short)(m_nFirstPlayerID + (int)nPlayerIndex), (short)nItemIndex, (short)nString, szBuffer, (uint)szBuffer.Length);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return (BufferToString(szBuffer).Trim());
            }
            m_errorLast = (enumErrorCodes)nError;
            return ("");
        }

        /// <summary>
        /// The Unicode variant takes a short index and gets back a short result. Otherwise it
        /// follows the same success and empty-string rules.
        /// </summary>
        public string PlayListGetItemStringUnicode(short nPlayerIndex, short nItemIndex, enumPlayListStrings nString)
        {
            short nError = DJ.PlayListGetItemStringDotNetW((short)(m_nFirstPlayerID + (int)nPlayerIndex), nItemIndex, (short)nString, szBuffer, (uint)szBuffer.Length);
            if (nError == (int)enumErrorCodes.ERR_NOERROR)
            {
                m_errorLast = enumErrorCodes.ERR_NOERROR;
                return (BufferToString(szBuffer).Trim());
            }
            m_errorLast = (enumErrorCodes)nError;
            return ("");
        }

        /// <summary>
        /// Mixing mode is switched on before the load, as in PlayListCreate, so a loaded list uses
        /// the same setup as a created one.
        /// </summary>
        public enumErrorCodes PlayListLoad(short nPlayerIndex, string strPathname, enumPlayListModes nMode)
        {
            strPathname = CheckUnicodePathname(strPathname, false);
            DJ.PlayListSetForMixing((short)(m_nFirstPlayerID + (int)nPlayerIndex), true);
	        m_errorLast = (enumErrorCodes)DJ.PlayListLoad((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname, (short)nMode);
            return (m_errorLast);
        }

        /// <summary>
        /// Same sequence as PlayListLoad, but through DJ's PlayListLoadSync.
        /// </summary>
        public enumErrorCodes PlayListLoadSync(short nPlayerIndex, string strPathname, enumPlayListModes nMode)
        {
            strPathname = CheckUnicodePathname(strPathname, false);
            DJ.PlayListSetForMixing((short)(m_nFirstPlayerID + (int)nPlayerIndex), true);
	        m_errorLast = (enumErrorCodes)DJ.PlayListLoadSync((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname, (short)nMode);
            return (m_errorLast);
        }

        public enumErrorCodes PlayListLoadFromCd(short nPlayerIndex, short nDrive)
        {	
            DJ.PlayListSetForMixing((short)(m_nFirstPlayerID + (int)nPlayerIndex), true);
            m_errorLast = (enumErrorCodes)DJ.PlayListLoadFromCd((short)(m_nFirstPlayerID + (int)nPlayerIndex), nDrive);
            return (m_errorLast);
        }

        /// <summary>
        /// Save paths go through CheckUnicodePathname with true, unlike the load and add paths.
        /// </summary>
        public enumErrorCodes PlayListSave(short nPlayerIndex, string strPathname, enumPlayListFormats nFormat)
        {
            strPathname = CheckUnicodePathname(strPathname, true);
            m_errorLast = (enumErrorCodes)DJ.PlayListSave((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname, (short)nFormat);
            return (m_errorLast);
        }

        /// <summary>
        /// Saves with the chosen position unit and volume scale passed to DJ as shorts.
        /// </summary>
        public enumErrorCodes PlayListSaveAutomation(short nPlayerIndex, string strPathname, enumVolumeAutomationPosUnits nPosUnit, enumVolumeScales nScaleType)
        {
            strPathname = CheckUnicodePathname(strPathname, true);
            m_errorLast = (enumErrorCodes)DJ.PlayListSaveAutomation((short)(m_nFirstPlayerID + (int)nPlayerIndex), strPathname, (short)nPosUnit, (short)nScaleType);
            return (m_errorLast);
        }

        public enumErrorCodes PlayListMoveItem(short nPlayerIndex, short nOldIndex, short nNewIndex)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListMoveItem((short)(m_nFirstPlayerID + (int)nPlayerIndex), nOldIndex, nNewIndex);
            return (m_errorLast);
        }

        public enumErrorCodes PlayListRemoveItem(short nPlayerIndex, short nIndex)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListRemoveItem((short)((int)m_nFirstPlayerID + (int)nPlayerIndex), nIndex);
            return (m_errorLast);
        }

        public enumErrorCodes PlayListSetLoop(short nPlayerIndex, bool bLoop)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListSetLoop((short)(m_nFirstPlayerID + (int)nPlayerIndex), bLoop);
            return (m_errorLast);
        }

        public enumErrorCodes PlayListSetShuffle(short nPlayerIndex, bool bShuffle)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListSetShuffle((short)(m_nFirstPlayerID + (int)nPlayerIndex), bShuffle);
            return (m_errorLast);
        }

        /// <summary>
        /// Gets an item's start, mix and end positions through the ref arguments, in the chosen
        /// position unit. The item index is narrowed to short.
        /// </summary>
        public enumErrorCodes PlayListItemVolAutomGetMixPos(short nPlayerIndex, int nItemIndex,
                                         enumVolumeAutomationPosUnits nPositionUnit,
                                         ref float fStartPos, ref float fMixPos,
                                         ref float fEndPos)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListItemVolAutomGetMixPos((short)(m_nFirstPlayerID + (int)nPlayerIndex), (short)nItemIndex, (short)nPositionUnit, ref fStartPos, ref fMixPos, ref fEndPos);
            return (m_errorLast);
        }

        /// <summary>
        /// Sets an item's three positions in the chosen unit. The values are passed through without
        /// checks here.
        /// </summary>
        public enumErrorCodes PlayListItemVolAutomSetMixPos(short nPlayerIndex, int nItemIndex,
                                         enumVolumeAutomationPosUnits nPositionUnit,
                                         float fStartPos, float fMixPos,
                                         float fEndPos)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListItemVolAutomSetMixPos((short)(m_nFirstPlayerID + (int)nPlayerIndex), (short)nItemIndex, (short)nPositionUnit, fStartPos, fMixPos, fEndPos);
            return (m_errorLast);
        }

        /// <summary>
        /// Reads the item's automation point count into nCount through the ref argument.
        /// </summary>
        public enumErrorCodes PlayListItemVolAutomPointCountGet(short nPlayerIndex, int nItemIndex, ref short nCount)
        {
            m_errorLast = (enumErrorCodes)DJ.PlayListItemVolAutomPointCountGet((short)(m_nFirstPlayerID + (int)nPlayerIndex), (short)nItemIndex, ref nCount);
            return (m_errorLast);
        }
        #endregion
    }
}
