namespace AudioDjStudioApi 
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;

  /// <summary>
	/// The AudioDjStudioApiObj Wrapper. This is the main Wrapper Class.
	/// </summary>
	public partial class AudioDjStudioApiObj : IAudioDjStudioApiObj 
	{
    #region "LoadSoundFromRawMemory"

    /// <summary>
    /// Load a sound in a player from raw audio data.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="pBuffer">The raw Audio buffer.</param>
    /// <param name="nBufferLength">The length of the raw Audio buffer in bytes.</param>
    /// <param name="nEncodeMode">The encoding format of the raw Audio buffer.</param>
    /// <param name="bIsBigEndian">Specify if the raw audio buffer is big endian or little endian.</param>
    /// <param name="nFrequency">The frequency in Hertz of the raw Audio buffer.</param>
    /// <param name="nChannels">The channel mode of the raw Audio buffer.</param>
    /// <returns></returns>
    public enumErrorCodes LoadSoundFromRawMemory(short nPlayerIndex, byte[] pBuffer, int nBufferLength, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels) 
    {
      // The mixing flag decides which engine entry loads the data, so the sound ends up where the
      // current mode can play it. The public index is shifted by m_nFirstPlayerID, and the sum is
      // cast to short, so it wraps if it passes 32767.
      if (this.m_bEnableMixingFeatures)
        this.m_errorLast = (enumErrorCodes)this.DJ.LoadSoundFromRawMemoryForMixing((short)(this.m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, (short)nEncodeMode, bIsBigEndian, nFrequency, nChannels); 
      else
        this.m_errorLast = (enumErrorCodes)this.DJ.LoadSoundFromRawMemory((short)(this.m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, (short)nEncodeMode, bIsBigEndian, nFrequency, nChannels); 
      // m_errorLast is overwritten on every call, success included, so it only ever describes the
      // latest operation.
      return this.m_errorLast;
    }

    /// <summary>
    /// Load a sound in a player from raw audio data.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="pBuffer">The raw Audio buffer.</param>
    /// <param name="nBufferLength">The length of the raw Audio buffer in bytes.</param>
    /// <param name="nEncodeMode">The encoding format of the raw Audio buffer.</param>
    /// <param name="bIsBigEndian">Specify if the raw audio buffer is big endian or little endian.</param>
    /// <param name="nFrequency">The frequency in Hertz of the raw Audio buffer.</param>
    /// <param name="nChannels">The channel mode of the raw Audio buffer.</param>
    /// <returns></returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enumErrorCodes LoadSoundFromRawMemory(short nPlayerIndex, IntPtr pBuffer, int nBufferLength, enumRAWEncodeModes nEncodeMode, bool bIsBigEndian, int nFrequency, int nChannels) 
    {
      // Same routing as the byte[] overload. Here the caller owns the unmanaged memory and must
      // keep it valid and at least nBufferLength bytes long for the whole call.
      if (this.m_bEnableMixingFeatures)
        this.m_errorLast = (enumErrorCodes)this.DJ.LoadSoundFromRawMemoryForMixing((short)(this.m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, (short)nEncodeMode, bIsBigEndian, nFrequency, nChannels);
      else 
        this.m_errorLast = (enumErrorCodes)this.DJ.LoadSoundFromRawMemory((short)(this.m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength, (short)nEncodeMode, bIsBigEndian, nFrequency, nChannels);
      return this.m_errorLast;
    }
    #endregion    
 
    #region "BpmDetectionType"

    /// <summary>
    /// Get the global BPM detection type configuration settings.
    /// </summary>
    /// <returns>1 = real-time BPM detection for "impossible to detect real-time formats" (FLAC, OGG), 2 = 'inside-a-thread' BPM detection for all formats.</returns>
    public short BpmDetectionTypeGet()
    {
      // Passes the engine value through unchanged and leaves m_errorLast alone.
      return this.DJ.BPMGetDetectionType();
    } 

    /// <summary>
    /// Set the global BPM detection type configuration settings.
    /// </summary>
    /// <param name="nType">The BPM detection type (1, 2)</param>
    /// <returns></returns>
    public enumErrorCodes BpmDetectionTypeSet(short nType)
    {
      // The engine's return is stored as is, so ERR_NOERROR here comes from the engine itself, not
      // from this wrapper.
      this.m_errorLast = (enumErrorCodes)this.DJ.BPMSetDetectionType(nType);
      return this.m_errorLast;
    } 

    #endregion 

    #region "GetPlaybackTime/GetPlaybackTimeString"


    /// <summary>
    /// Return the real playback time (ms) of a stream.
    /// </summary>
    /// <param name="nPlayerIndex">The player index - Range in [0..PlayerCountGet()-1].</param>
    /// <returns>>=0 = stream time in milliseconds, (<0 = negative is error code).</returns>
    public int GetPlaybackTime(short nPlayerIndex)
    {
      // The engine returns a number whose negative range carries error codes.
      int nRetVal = this.DJ.GetCurrentPosRatio((short)(this.m_nFirstPlayerID + nPlayerIndex));
      // Zero counts as a valid time (the start of the stream), not as an error.
      if (nRetVal >= 0) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nRetVal;
      }
      // The negative value is returned as is, so a caller must test for values below zero before
      // using the result as a time.
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return (int)this.m_errorLast;
    } 

    /// <summary>
    /// Return the real playback time (ms) of a stream (as a string).
    /// </summary>
    /// <param name="nPlayerIndex">The player index - Range in [0..PlayerCountGet()-1].</param>
    /// <param name="bShowHour">(true=include the hour in string output, false=do not include hour in string output).</param>
    /// <param name="bShowMs">(true=include milliseconds in string output, false = do not include milliseconds in string output).</param>
    public string GetPlaybackTimeString(short nPlayerIndex, bool bShowHour, bool bShowMs)
    {
      // szBuffer is a member shared by every string getter in this class. The length passed is 20
      // * 1024 = 20480 chars, which must not exceed the buffer's real size.
      uint nRetVal = this.DJ.GetCurrentPosRatioString((short)(this.m_nFirstPlayerID + nPlayerIndex), bShowHour, bShowMs, szBuffer, 20 * 1024);
      // Only exactly 0 means success. Any other value, including a positive one, is stored as an
      // error.
      if (nRetVal == (int)enumErrorCodes.ERR_NOERROR) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        // The text is copied out of the shared buffer, so the result survives the next call that
        // reuses szBuffer.
        return BufferToString(szBuffer).Trim();
      } 
      this.m_errorLast = (enumErrorCodes)nRetVal;
      // On failure the caller gets an empty string, and the cause is only available through
      // m_errorLast.
      return "";
    } 

    #endregion 

 #region "SetNetAgent"

    /// <summary>
    /// Change the default net agent used by the internal HTTP Client. (The default is "Mozilla/3.0 (compatible; Indy Library)"). This method has to be called Before InitObject().
    /// </summary>
    /// <param name="strNetAgent">The new net agent.</param>
    public void SetNetAgent(string strNetAgent)
    {
      // This does not touch m_errorLast, so an earlier error stays visible after this call.
      this.DJ.SetNetAgent(strNetAgent);
    } 

    #endregion 

 #region "HwMixingEnable/HwMixingIsSupported"

    /// <summary>
    /// Activate the full hardware mixing of a player.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="bEnable">Specify if hardware mixing have to be used when creating streams.</param>
    public enumErrorCodes HwMixingEnable(short nPlayerIndex, bool bEnable)
    {
      // Hardware mixing is a per-player setting and is passed with the shifted engine player id.
      this.m_errorLast = (enumErrorCodes)this.DJ.EnableHwMixing((short)(this.m_nFirstPlayerID + nPlayerIndex), bEnable);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Return if harware mixing is supported for a player.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <returns>The value (true=hardware mixing is supported, false= hardware mixing is not supported, or an error occurs).</returns>
    public bool  HwMixingIsSupported(short nPlayerIndex)
    {
      // false covers both "not supported" and any failure, and m_errorLast is left unchanged, so
      // the two cannot be told apart here.
      return  this.DJ.IsHwMixingSupported((short)(this.m_nFirstPlayerID + nPlayerIndex));
    } 

    #endregion 

	#region "StreamMixerCreate (and StreamMixerCreateWithSurround)"

    /// <summary>
    /// Create a new dsp-based stream mixer.
    /// If stream mixer was already created with a different stream mixer output device or different stream mixer frequency or different stream mixer channels, previous stream mixer is deleted and all streams are removed automatically from this stream mixer, and then a new stream mixer is built with the new settings.
    /// </summary>
    /// <param name="nOutput">The stream mixer output device - [0]=Default output device or [>1]=Output device index.</param>
    /// <param name="nFrequency">The stream mixer frequency in Hertz (usually 44100).</param>
    /// <param name="nChannels">The stream mixer channels (1, 2 or 6 for SpeakerZoo modules only).</param>
    /// <returns>>0 = The stream mixer id to use for "Add/Remove" calls, 0 = Error because invalid output index.</returns>
    public short StreamMixerCreate(short nOutput, int nFrequency, short nChannels)
    {
      // The first argument is 0 here, while the surround variant passes Handle. A negative engine
      // result is an error code.
      short nRetVal = this.DJ.StreamMixerCreate(0, nOutput, nFrequency, nChannels);
      // Errors are folded into a 0 return because 0 is never a valid mixer id for callers. The
      // actual code goes to m_errorLast.
      if (nRetVal < 0)
      {
        this.m_errorLast = (enumErrorCodes)nRetVal;
        return 0;
      }
      this.m_errorLast = enumErrorCodes.ERR_NOERROR;
      return nRetVal;
    } 

    /// <summary>
    /// Create a new dsp-based surround stream mixer.
    /// PlaybackSpeaker_3dPanEnable() is available only on this surround stream mixer.
    /// </summary>
    /// <param name="nOutput">The stream mixer output device - [0]=Default output device or [>1]=Output device index.</param>
    /// <param name="nFrequency">The stream mixer frequency in Hertz (usually 44100).</param>
    /// <param name="nChannels">The stream mixer channels (1, 2 or 6 for SpeakerZoo modules only).</param>
    /// <returns>>0 = The stream mixer id to use for "Add/Remove" calls, 0 = Error because invalid output index.</returns>
    public short StreamMixerCreateWithSurround(short nOutput, int nFrequency, short nChannels)
    {
      // Handle is cast to int before being passed to the engine.
      short nRetVal = this.DJ.StreamMixerCreateWithSurround((int)Handle, nOutput, nFrequency, nChannels);
      // Same convention as StreamMixerCreate: negative becomes 0 and the code is kept in
      // m_errorLast.
      if (nRetVal < 0) 
      {
        this.m_errorLast = (enumErrorCodes)nRetVal;
        return 0;
      }
      this.m_errorLast = enumErrorCodes.ERR_NOERROR;
      return nRetVal;
    } 

	#endregion       

    #region "StreamMixerPlayerAdd/StreamMixerPlayerAddToSpeaker/StreamMixerPlayerRemove"

    /// <summary>
    /// Add a player to a dsp-based stream mixer.
    /// StreamMixerCreate() or StreamMixerCreateWithSurround() has to be called first, then StreamMixerPlayerAdd()/StreamMixerPlayerRemove() is used to dynamically add/remove players to the stream mixer.
    /// </summary>
    /// <param name="nStreamMixerID">The stream mixer id returned by StreamMixerCreate() or StreamMixerCreateWithSurround().</param>
    /// <param name="nPlayerIndex">The player index to add to the stream mixer (from 0 to PlayerCountGet()-1).</param>
    public enumErrorCodes  StreamMixerPlayerAdd(short nStreamMixerID, short nPlayerIndex)
    {
      // The mixer id is passed unshifted; only the player index gets m_nFirstPlayerID added.
      short nRetVal = this.DJ.StreamMixerPlayerAdd(nStreamMixerID, (short)(this.m_nFirstPlayerID + nPlayerIndex)); 
      if (nRetVal < 0)
      {
        this.m_errorLast = (enumErrorCodes)nRetVal;
        return this.m_errorLast;
      }
      // Any non-negative engine result is normalized to ERR_NOERROR, so a positive value from the
      // engine is not returned to the caller.
      this.m_errorLast = enumErrorCodes.ERR_NOERROR;
      return this.m_errorLast;
    }
    /// <summary>
    /// Add a player to a dsp-based stream mixer with 'speaker support'.
    /// StreamMixerCreateWithSurround() has to be called first, then StreamMixerPlayerAdd()/StreamMixerPlayerAddToSpeaker()/StreamMixerPlayerRemove() is used to dynamically add/remove players to the stream mixer.
    /// </summary>
    /// <param name="nStreamMixerID">The stream mixer id returned by StreamMixerCreateWithSurround().</param>
    /// <param name="nPlayerIndex">The player index to add to the stream mixer (from 0 to PlayerCountGet()-1).</param>
    /// <param name="nSpeaker">The speaker configuration.</param>
    public enumErrorCodes StreamMixerPlayerAddToSpeaker(short nStreamMixerID, short nPlayerIndex, enumSpeakers nSpeaker)
    {
      // The speaker enum is passed to the engine's channel parameter as a short, so the enum
      // values must match what the engine expects.
      short nRetVal = this.DJ.StreamMixerPlayerAddToChannel(nStreamMixerID, (short)(this.m_nFirstPlayerID + nPlayerIndex), (short)nSpeaker); 
      if (nRetVal < 0) 
      {
        this.m_errorLast = (enumErrorCodes)nRetVal;
        return this.m_errorLast;
      }
      this.m_errorLast = enumErrorCodes.ERR_NOERROR;
      return this.m_errorLast;
    }

    /// <summary>
    /// Remove a player from a dsp-based stream mixer.
    /// StreamMixerCreate() has to be called first, then StreamMixerPlayerAdd()/StreamMixerPlayerRemove() is used to dynamically add/remove players to the stream mixer.
    /// </summary>
    /// <param name="nStreamMixerID">The stream mixer id returned by StreamMixerCreate() or StreamMixerCreateWithSurround().</param>
    /// <param name="nPlayerIndex">The player index to remove from the stream mixer (from 0 to PlayerCountGet()-1).</param>
    public enumErrorCodes StreamMixerPlayerRemove(short nStreamMixerID, short nPlayerIndex)
    {
      // Removal uses the same mixer id and shifted player id convention as the add calls.
      short nRetVal = this.DJ.StreamMixerPlayerRemove(nStreamMixerID, (short)(this.m_nFirstPlayerID + nPlayerIndex)); 
      if (nRetVal < 0) 
      {
        this.m_errorLast = (enumErrorCodes)nRetVal;
        return this.m_errorLast;
      }
      this.m_errorLast = enumErrorCodes.ERR_NOERROR;
      return this.m_errorLast;
    }

    /// <summary>
    /// Get the current stream mixer ID of the specified Audio output index.
    /// </summary>
    /// <param name="nOutputIndex">The Audio output index (see StreamOutputDeviceGet).</param>
    /// <returns>>=0 = The stream mixer ID, negative=Error code, 0=Noerror but there is no stream mixer created.</returns>
    public short StreamMixerGetIdFromOutput(short nOutputIndex)
    {
      // 0 is a valid result meaning no mixer exists for the output, so only negative values are
      // errors.
      short nRetVal = this.DJ.StreamMixerGetIdFromOutput(nOutputIndex);
      if (nRetVal >= 0) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nRetVal;
      }
      this.m_errorLast = (enumErrorCodes)nRetVal;
      // The error code is returned in place of the id, so callers must check for a negative value
      // first.
      return (short)this.m_errorLast;
    } 

    #endregion 

    #region "CastingCreateFromStreamMixer/CastingCreateFromPlayer/CastingStart/CastingStop/..."

    /// <summary>
    /// Create a Icecast broadcasting session unique ID from a StreamMixer (for Icecast 2.x servers only).
    /// </summary>
    /// <param name="nStreamMixerID">The stream mixer id to broadcast (to create the StreamMixer, StreamMixerCreate() and StreamMixerPlayerAdd() need to be called first, and DSP engine must be Enabled).</param>
    /// <param name="strServer">The server (ex: 192.168.1.100:8000)?</param>
    /// <param name="strPassword">The password (ex: test)?</param>
    /// <param name="strIcecastMountName">The Icecast mount name (ex: /mount1)?</param>
    /// <param name="nEncodeFormat">The encoding channel mode (1 = MPEG, 2 = MPEG 2, 3 = MP3)?</param>
    /// <param name="strName">The stream name Interaction encoding modes?</param>
    /// <param name="strURL">The stream URL?</param>
    /// <param name="strGenre">The stream genre?</param>
    /// <param name="strHeaders">Specifies additional headers that should be added to HTTP communications on connect?</param>
    /// <param name="strIcecastDescription">The Icecast stream description?</param>
    /// <param name="nEncodeMode">The encoding channel mode (1 = CONSTANT BITRATE, 2 = VARIABLE BITRATE, 3 = AVERAGE BITRATE, 4 = AVERAGE BITRATE QUALITY)?</param>
    /// <param name="fEncodeValue">The encoding value (ChannelMode should be equal to enumCastEncodeModes.enumCastEncodeMode_MP3_SCHANNEL to get "fEncodeValue" working).</param>
    /// <param name="nResampleFrequency">The Resample frequency (specify 0 for no resampling).</param>
    /// <param name="nChannels">The number of channels (1=Mono, 2=Stereo).</param>
    /// <returns></returns>
    public int CastingCreateFromStreamMixer(short nStreamMixerID, string strServer, string strPassword, string strIcecastMountName, enumEncodingFormats nEncodeFormat, string strName, string strURL, string strGenre, string strHeaders, string strIcecastDescription, enumCastEncodeModes nEncodeMode, float fEncodeValue, int nResampleFrequency, short nChannels) 
    {
      // The mixer overload passes m_nFirstPlayerID itself as its first argument alongside the
      // mixer id. The enums are narrowed to short for the engine.
      int nRetVal = this.DJ.CastingCreateFromStreamMixer(this.m_nFirstPlayerID, nStreamMixerID, strServer, strPassword, strIcecastMountName, (short)nEncodeFormat, strName, strURL, strGenre, strHeaders, strIcecastDescription, (short)nEncodeMode, fEncodeValue, nResampleFrequency, nChannels); 
      // A return of 0 means no session was created. The engine reports no code inline, so the
      // reason is fetched with GetLastError.
      if (nRetVal == 0) 
        this.m_errorLast = (enumErrorCodes)this.DJ.GetLastError();
      // On success m_errorLast is not touched and keeps whatever the previous call left there.
      return nRetVal;
    } 

    /// <summary>
    /// Create a Icecast broadcasting session unique ID from a Player (for Icecast 2.x servers only).
    /// </summary>
    /// <param name="nPlayerIndex">The player index to activate (from 0 to PlayerCountGet()-1).</param>
    /// <param name="strServer">The server (ex: 192.168.1.100:8000)?</param>
    /// <param name="strPassword">The password (ex: test)?</param>
    /// <param name="strIcecastMountName">The Icecast mount name (ex: /mount1)?</param>
    /// <param name="nEncodeFormat">The encoding channel mode (1 = MPEG, 2 = MPEG 2, 3 = MP3)?</param>
    /// <param name="strName">The stream name Interaction encoding modes?</param>
    /// <param name="strURL">The stream URL?</param>
    /// <param name="strGenre">The stream genre?</param>
    /// <param name="strHeaders">Specifies additional headers that should be added to HTTP communications on connect?</param>
    /// <param name="strIcecastDescription">The Icecast stream description?</param>
    /// <param name="nEncodeMode">The encoding channel mode (1 = CONSTANT BITRATE, 2 = VARIABLE BITRATE, 3 = AVERAGE BITRATE, 4 = AVERAGE BITRATE QUALITY)?</param>
    /// <param name="fEncodeValue">The encoding value (ChannelMode should be equal to enumCastEncodeModes.enumCastEncodeMode_MP3_SCHANNEL to get "fEncodeValue" working).</param>
    /// <param name="nResampleFrequency">The Resample frequency (specify 0 for no resampling).</param>
    /// <param name="nChannels">The number of channels (1=Mono, 2=Stereo).</param>
    /// <returns></returns>
    public int CastingCreateFromPlayer(short nPlayerIndex, string strServer, string strPassword, string strIcecastMountName, enumEncodingFormats nEncodeFormat, string strName, string strURL, string strGenre, string strHeaders, string strIcecastDescription, enumCastEncodeModes nEncodeMode, float fEncodeValue, int nResampleFrequency, short nChannels) 
    {
      // Same contract as the mixer variant: 0 means failure, and the cause is read from the
      // engine's last error.
      int nRetVal = this.DJ.CastingCreateFromPlayer((short)(this.m_nFirstPlayerID + nPlayerIndex), strServer, strPassword, strIcecastMountName, (short)nEncodeFormat, strName, strURL, strGenre, strHeaders, strIcecastDescription, (short)nEncodeMode, fEncodeValue, nResampleFrequency, nChannels);
      if (nRetVal == 0) 
        this.m_errorLast = (enumErrorCodes)this.DJ.GetLastError();
      return nRetVal;
    } 

    /// <summary>
    /// Start broadcasting.
    /// </summary>
    /// <param name="nCastingUniqueId">The unique id of the broadcasting (returned by CastingCreateFromStreamMixer() or CastingCreateFromPlayer().</param>
    public enumErrorCodes CastingStart(int nCastingUniqueId) 
    { 
      // The session id is used as given and is not shifted by m_nFirstPlayerID.
      this.m_errorLast = (enumErrorCodes)this.DJ.CastingStart(nCastingUniqueId);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Stop broadcasting.
    /// </summary>
    /// <param name="nCastingUniqueId">The unique id of the broadcasting (returned by CastingCreateFromStreamMixer() or CastingCreateFromPlayer().</param>
    public enumErrorCodes CastingStop(int nCastingUniqueId) 
    { 
      this.m_errorLast = (enumErrorCodes)this.DJ.CastingStop(nCastingUniqueId);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Send a 'title-only' metadata.
    /// </summary>
    /// <param name="nCastingUniqueId">The unique id of the broadcasting (returned by CastingCreateFromStreamMixer() or CastingCreateFromPlayer().</param>
    /// <param name="strTitle">The new stream title (encoded in Utf8).</param>
    /// <param name="strURL">The new URL (encoded in Utf8).</param>
    public enumErrorCodes CastingSetTitle(int nCastingUniqueId, string strTitle, string strURL) 
    { 
      // The strings go through unchanged; the documented Utf8 requirement is left to the engine.
      this.m_errorLast = (enumErrorCodes)this.DJ.CastingSetTitle(nCastingUniqueId, strTitle, strURL);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Send or Initiate an Shoutcast 2 metadata transaction. 
    /// </summary>
    /// <param name="nCastingUniqueId">The unique id of the broadcasting (returned by CastingCreateFromStreamMixer() or CastingCreateFromPlayer().</param>
    /// <param name="nType">Raw data = 0x00, AAC Header = 0x80, AAC+ Header = 0xff.</param>
    /// <param name="pBuffer">The content of an XML file or the content of an AAC+/AAC Header file (or simply a pointer to an user provided buffer). The file or content encoding should always be Utf8.</param>
    /// <param name="nBufferLength">The length in bytes of XML file or AAC file or user provided buffer.</param>
    public enumErrorCodes CastingSendMetaData(int nCastingUniqueId, int nType, char[] pBuffer, uint nBufferLength) 
    {
      // nBufferLength is passed separately from the array, so it must not exceed pBuffer.Length.
      this.m_errorLast = (enumErrorCodes)this.DJ.CastingShoutcast2SendMeta(nCastingUniqueId, nType, pBuffer, nBufferLength);
      return this.m_errorLast;
    }

    /// <summary>
    /// Send or Initiate an Shoutcast 2 metadata transaction. 
    /// </summary>
    /// <param name="nCastingUniqueId">The unique id of the broadcasting (returned by CastingCreateFromStreamMixer() or CastingCreateFromPlayer().</param>
    /// <param name="nType">Raw data = 0x00, AAC Header = 0x80, AAC+ Header = 0xff.</param>
    /// <param name="pBuffer">The content of an XML file or the content of an AAC+/AAC Header file (or simply a pointer to an user provided buffer). The file or content encoding should always be Utf8.</param>
    /// <param name="nBufferLength">The length in bytes of XML file or AAC file or user provided buffer.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enumErrorCodes CastingSendMetaData(int nCastingUniqueId, int nType, IntPtr pBuffer, uint nBufferLength) 
    {
      // The caller owns the pointed-to memory and must keep it valid for nBufferLength bytes
      // during the call.
      this.m_errorLast = (enumErrorCodes)this.DJ.CastingShoutcast2SendMeta(nCastingUniqueId, nType, pBuffer, nBufferLength);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Send or Initiate an Shoutcast 2 metadata string transaction (Simplified version for .NET developers).
    /// </summary>
    /// <param name="nCastingUniqueId">The unique id of the broadcasting (returned by CastingCreateFromStreamMixer() or CastingCreateFromPlayer().</param>
    /// <param name="nType">Raw data = 0x00, AAC Header = 0x80, AAC+ Header = 0xff.</param>
    /// <param name="strMetadata">The content of an XML file or the content of any user provided string. The string encoding should always be Utf8.</param>
    public enumErrorCodes CastingSendMetaDataString(int nCastingUniqueId, int nType, string strMetadata) 
    {
      this.m_errorLast = (enumErrorCodes)this.DJ.CastingShoutcast2SendMetaString(nCastingUniqueId, nType, strMetadata);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Get Icecast streaming statistics in xml format.
    /// </summary>
    /// <param name="nCastingUniqueId">The unique id of the broadcasting (returned by CastingCreateFromStreamMixer() or CastingCreateFromPlayer().</param>
    /// <returns> 0 = no data available, >0 = the xml data, <0 = error code.</returns>
    public string CastingGetXmlStatistics(int nCastingUniqueId) 
    {
      // The size is queried first, so the buffer can be allocated to exactly the length the
      // statistics need.
      int nBufferLength = this.DJ.CastingGetXmlStatisticsLength(nCastingUniqueId);
      // A negative length is an error code and no second call is made.
      if (nBufferLength < 0) 
      {
        this.m_errorLast = (enumErrorCodes)nBufferLength;
        return "";
      } 
      else 
      {
        // A length of 0 gives an empty array, which ends up as an empty string when the call
        // succeeds.
        char[] szXmlBuffer = new char[nBufferLength];
        // This uses its own sized buffer, not the shared szBuffer, so statistics of any length
        // fit.
        short nRetVal = this.DJ.CastingGetXmlStatistics(nCastingUniqueId, szXmlBuffer, (uint)nBufferLength);
        if (nRetVal == (int)enumErrorCodes.ERR_NOERROR) 
        {
          this.m_errorLast = enumErrorCodes.ERR_NOERROR;
          // Trim removes only whitespace at the ends.
          return BufferToString(szXmlBuffer).Trim();
        } 
        else
        {
          this.m_errorLast = (enumErrorCodes)nRetVal;
          return "";
        }
      }
    } 

    #endregion 

    #region "StreamVolumeLevelGet/StreamVolumeLevelSet/StreamBalanceGet/StreamBalanceSet"

    /// <summary>
    /// Retrieve the volume level for the specified player.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="fValue">Retrieve the current volume (0 to 100 percent).</param>
    /// <param name="nScaleType">type of value to be returned in fValue.</param>
    public enumErrorCodes StreamVolumeLevelGet(short nPlayerIndex, ref float fValue, enumVolumeScales nScaleType)
    {
      // The player index goes through GetInternalPlayerIndex rather than the inline
      // m_nFirstPlayerID shift used elsewhere. fValue is written only by the engine.
      this.m_errorLast = (enumErrorCodes)this.DJ.GetPlayerVolumeEx(this.GetInternalPlayerIndex(nPlayerIndex), ref fValue, (short)nScaleType);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Change the stream volume level for the specified player.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="fValue">The new stream volume (0 to 100 percent).</param>
    /// <param name="nScaleType">The type of value specified in fValue.</param>
    public enumErrorCodes StreamVolumeLevelSet(short nPlayerIndex, float fValue, enumVolumeScales nScaleType)
    {
      int nRetVal = this.DJ.SetPlayerVolume(this.GetInternalPlayerIndex(nPlayerIndex), fValue, ( short )nScaleType);
      // Any non-negative result is treated as success and reported as ERR_NOERROR.
      if (nRetVal >= 0) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
      } 
      else 
      {
        this.m_errorLast = (enumErrorCodes)nRetVal;
      }
      return this.m_errorLast;
    } 

    /// <summary>
    /// Get the current stream balance (pan/panorama) setting for the specified player.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="fValue">Retrieve the current balance (-100.0f percent=full left, 100.0f percent=full right).</param>
    public enumErrorCodes StreamBalanceGet(short nPlayerIndex, ref float fValue)
    {
      // fValue is filled in by the engine. If the call fails, its content is not defined by this
      // wrapper.
      int nRetVal = this.DJ.GetPlayerBalanceFloat(this.GetInternalPlayerIndex(nPlayerIndex), ref fValue);
      if (nRetVal >= 0) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
      } 
      else 
      {
        this.m_errorLast = (enumErrorCodes)nRetVal;
      }
      return this.m_errorLast;
    } 

    /// <summary>
    /// Change the stream balance (pan/panorama) for the specified player.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="fValue">The new stream balance (-100.0f percent=full left, 100.0f percent=full right).</param>
    public enumErrorCodes StreamBalanceSet(short nPlayerIndex, float fValue)
    {
      // The balance range is passed straight through; this wrapper does not clamp it.
      int nRetVal = this.DJ.SetPlayerBalanceFloat(this.GetInternalPlayerIndex(nPlayerIndex), fValue);
      if (nRetVal >= 0) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
      } 
      else 
      {
        this.m_errorLast = (enumErrorCodes)nRetVal;
      }
      return this.m_errorLast;
    } 

    #endregion 

    #region "StreamOutputDeviceGet/StreamOutputDeviceSet/StreamOutputSpeakerGet/StreamOutputSpeakerSet/StreamOutputSpeakerSwap/InitDriversType/GetOutputDeviceDriverType"

    /// <summary>
    /// Get current used stream output device.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <returns>>=0 =The "nIndex" (from OutputDeviceNameGet("szName")). Negative = Error Code.</returns>
    public short StreamOutputDeviceGet(short nPlayerIndex)
    {
      // A non-negative value is an output index and a negative one is an error code, sharing a
      // single short return.
      short nRetVal = this.DJ.GetOutputDevice(this.GetInternalPlayerIndex(nPlayerIndex));
      if (nRetVal >= 0) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nRetVal;
      }
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return (short)this.m_errorLast;
    } 

    /// <summary>
    /// Change stream output device to be used.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="nOutputIndex">The output index obtained from 'OutputDeviceNameGet()'.</param>
    public enumErrorCodes StreamOutputDeviceSet(short nPlayerIndex, short nOutputIndex)
    {
      // The output index is not shifted; only the player index is mapped.
      this.m_errorLast = (enumErrorCodes)this.DJ.ChangeOutputDevice(this.GetInternalPlayerIndex(nPlayerIndex), nOutputIndex);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Get current used stream playback speakers.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    public enumSpeakers StreamOutputSpeakerGet(short nPlayerIndex)
    {
      // A negative result is cast into enumSpeakers, so callers must check for values below zero
      // before treating the result as a speaker.
      short nRetVal = this.DJ.GetOutputSpeaker(this.GetInternalPlayerIndex(nPlayerIndex));
      if (nRetVal >= 0) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return (enumSpeakers)nRetVal;
      }
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return (enumSpeakers)this.m_errorLast;
    } 

    /// <summary>
    /// Change stream playback speakers.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="nSpeaker">The new speaker configuration.</param>
    public enumErrorCodes StreamOutputSpeakerSet(short nPlayerIndex, enumSpeakers nSpeaker)
    {
      this.m_errorLast = (enumErrorCodes)this.DJ.ChangeOutputSpeaker(this.GetInternalPlayerIndex(nPlayerIndex), (short)nSpeaker);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Swap stream output speakers method.
    /// </summary>
    /// <param name="nPlayerIndex1">The first player index to swap (from 0 to PlayerCountGet()-1).</param>
    /// <param name="nPlayerIndex2">The first player index to swap (from 0 to PlayerCountGet()-1).</param>
    public enumErrorCodes StreamOutputSpeakerSwap(short nPlayerIndex1, short nPlayerIndex2)
    {
      // Both indexes are shifted separately by m_nFirstPlayerID.
      this.m_errorLast = (enumErrorCodes)this.DJ.SwapOutputSpeakers((short)(this.m_nFirstPlayerID + nPlayerIndex1), (short)(this.m_nFirstPlayerID + nPlayerIndex2));
      return this.m_errorLast;
    } 

    /// <summary>
    /// Change driver type to be used (before InitObject() or FsExplorerInit() method call).
    /// </summary>
    /// <param name="nDriverType">The new driver type to be used.</param>
    public enumErrorCodes InitDriversType(enumDriverTypes nDriverType)
    {
      // This is a global setting, so no player index is involved.
      this.m_errorLast = (enumErrorCodes)this.DJ.InitDriverType((short)nDriverType);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Get driver type of a playback device.
    /// </summary>
    /// <param name="nOutputIndex">The Audio output index.</param>
    /// <returns>>=0 indicates the driver type, <0 indicates an error.</returns>   
    public enumDriverTypes GetOutputDeviceDriverType(short nOutputIndex)
    {
      // As with the speaker getter, an error code comes back cast into enumDriverTypes.
      short nRetVal = this.DJ.GetOutputDeviceDriverType(nOutputIndex);
      if (nRetVal >= 0) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return (enumDriverTypes)nRetVal;
      }
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return (enumDriverTypes)this.m_errorLast;
    } 

    #endregion 

    #region "IsWavChunkAvailable/GetWavChunkStringInfo/GetWavChunkNumericInfo/GetWavChunkBinaryInfo"

    /// <summary>
    /// Indicate if a WAV file contains at least once the specified chunk identifier.
    /// </summary>
    /// <param name="nPlayerIndex">The player index  (from 0 to PlayerCountGet()-1).</param>
    /// <param name="strChunkId">The chunk identifier.</param>
    /// <returns>positive on success : TRUE=supported , FALSE=not supported, negative on error.</returns>
    public short IsWavChunkAvailable(short nPlayerIndex, string strChunkId)
    {
      // Positive values are boolean-like answers, not ids.
      short nRetVal = this.DJ.IsWavChunkAvailable((short)(this.m_nFirstPlayerID + nPlayerIndex), strChunkId);
      if (nRetVal >= 0) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nRetVal;
      }
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return (short)this.m_errorLast;
    } 


    /// <summary>
    /// Get a string value of "Resource Interchange File" information.
    /// </summary>
    /// <param name="nPlayerIndex">The player index  (from 0 to PlayerCountGet()-1).</param>
    /// <param name="nInfoField">The information field to retrieve.</param>
    public string GetWavChunkStringInfo(short nPlayerIndex, enumWavChunkStringInfo nInfoField)
    {
      // Fills the shared szBuffer up to 20480 chars. Only exactly 0 means success.
      int nRetVal = this.DJ.GetWavChunkStringInfoDotNet((short)(this.m_nFirstPlayerID + nPlayerIndex), (short)nInfoField, szBuffer, 20 * 1024);
      if (nRetVal == (int)enumErrorCodes.ERR_NOERROR) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return BufferToString(szBuffer).Trim();
      } 
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return "";
    } 


    /// <summary>
    /// Get a numeric value of "Resource Interchange File" information.
    /// </summary>
    /// <param name="nPlayerIndex">The player index  (from 0 to PlayerCountGet()-1).</param>
    /// <param name="nInfoField">The information field to retrieve.</param>
    /// <returns>>=0 The numeric value, <0 = error code.</returns>
    public int GetWavChunkNumericInfo(short nPlayerIndex, enumWavChunkNumericInfo nInfoField)
    {
      // 0 is a valid numeric value, so only negative results are errors.
      int nRetVal = this.DJ.GetWavChunkNumericInfo((short)(this.m_nFirstPlayerID + nPlayerIndex), (short)nInfoField);
      if (nRetVal >= 0) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nRetVal;
      }
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return (int)this.m_errorLast;
    } 

    /// <summary>
    /// Get a binary value of "Resource Interchange File" information.
    /// </summary>
    /// <param name="nPlayerIndex">The player index  (from 0 to PlayerCountGet()-1).</param>
    /// <param name="nInfoField">The information field to retrieve.</param>
    /// <param name="pBuffer">The Preallocated user buffer (see GetWavChunkBinaryInfoDotNet()).</param>
    /// <param name="nBufferLength">The length of user buffer (usually greater or equal to 20000).</param>
    public enumErrorCodes GetWavChunkBinaryInfo(short nPlayerIndex, enumWavChunkBinaryInfo nInfoField, byte[] pBuffer, uint nBufferLength)
    {
      // The caller supplies and sizes the buffer. nBufferLength must not exceed pBuffer.Length.
      this.m_errorLast = (enumErrorCodes)this.DJ.GetWavChunkBinaryInfoDotNet((short)(this.m_nFirstPlayerID + nPlayerIndex), (short)nInfoField, pBuffer, nBufferLength);
      return this.m_errorLast;
    }

    /// <summary>
    /// Get a binary value of "Resource Interchange File" information.
    /// </summary>
    /// <param name="nPlayerIndex">The player index  (from 0 to PlayerCountGet()-1).</param>
    /// <param name="nInfoField">The information field to retrieve.</param>
    /// <param name="pBuffer">The Preallocated user buffer (see GetWavChunkBinaryInfoDotNet()).</param>
    /// <param name="nBufferLength">The length of user buffer (usually greater or equal to 20000).</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enumErrorCodes GetWavChunkBinaryInfo(short nPlayerIndex, enumWavChunkBinaryInfo nInfoField, IntPtr pBuffer, uint nBufferLength) 
    {
      // Unmanaged counterpart: the pointed-to memory must hold nBufferLength bytes.
      this.m_errorLast = (enumErrorCodes)this.DJ.GetWavChunkBinaryInfoDotNet((short)(this.m_nFirstPlayerID + nPlayerIndex), (short)nInfoField, pBuffer, nBufferLength);
      return this.m_errorLast;
    }

    #endregion 

    #region "GetFileTagField""

    /// <summary>
    /// Retrieve the tag field info (track title, tack album, ...) of the currently open streaming media file(ex: mp3 file).
    /// </summary>
    public string GetFileTagField(short nPlayerIndex, enumTagFields nField)
    {
      // The uint result is cast to int with unchecked. The bit pattern is kept,
      // so a negative engine code still maps to its enum value below.
      uint nRetVal = this.DJ.GetFileTagField((short)(this.m_nFirstPlayerID + nPlayerIndex), (short)nField, szBuffer, 20 * 1024);
      if (unchecked((int)nRetVal) == (int)enumErrorCodes.ERR_NOERROR) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return BufferToString(szBuffer).Trim();
      } 
      // The uint value is converted back to the enum with the same bits, giving the original
      // negative code.
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return "";
    }

    /// <summary>  
    /// Navigate to purchase page on user default browser - Deprecated (use AmazonStoreCdInfoCreate instead)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enumErrorCodes CdNavigateToPurchasePage() { this.m_errorLast = (enumErrorCodes)this.DJ.CdNavigateToPurchasePage(); return this.m_errorLast; } 

    #endregion 

    #region "SoundLyricsRequest/SoundLyricsRequestSync/SoundLyricsGet"


    /// <summary>
    /// Request sound lyrics in asynchronous mode.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="strArtist">The artist name (encoded in Utf8).</param>
    /// <param name="strTitle">The title (encoded in Utf8).</param>
    public enumErrorCodes SoundLyricsRequest(short nPlayerIndex, string strArtist, string strTitle) 
    {
      // This only starts the request. The lyrics are read later with SoundLyricsGet.
      this.m_errorLast = (enumErrorCodes)this.DJ.RequestSoundLyrics((short)(this.m_nFirstPlayerID + nPlayerIndex), strArtist, strTitle);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Request sound lyrics in synchronous mode and retrieve them in a string format.
    /// </summary>
    public string SoundLyricsGetSync(string strArtist, string strTitle)
    {
      // A local 20000-char buffer is used instead of the shared szBuffer, and the length passed
      // matches its allocation.
      char[] szBufferLyrics = new char[20000];
      // This call blocks until the engine answers. No player is involved, so there is no index
      // mapping.
      int nRetVal = this.DJ.RequestSoundLyricsSync(strArtist, strTitle, szBufferLyrics, 20000);
      if (nRetVal == (int)enumErrorCodes.ERR_NOERROR) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return BufferToString(szBufferLyrics).Trim();
      } 
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return "";
    } 

    /// <summary>
    /// Retrieve sound lyrics in a string format.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    public string SoundLyricsGet(short nPlayerIndex)
    {
      char[] szBufferLyrics = new char[20000];
      // The same 20000 value is used for both allocation and length, so the two must change
      // together.
      int nRetVal = this.DJ.GetSoundLyrics((short)(this.m_nFirstPlayerID + nPlayerIndex), szBufferLyrics, 20000);
      if (nRetVal == (int)enumErrorCodes.ERR_NOERROR) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return BufferToString(szBufferLyrics).Trim();
      } 
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return "";
    } 

    #endregion 

    #region "StreamQueueCreate/StreamQueuePushData&{StreamQueuePushData/StreamQueuePushDataMs}"

    /// <summary>
    /// Create an audio stream queue for specified player (lower part of the famous RENVATEC Engine stream push API).
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="nFrequency">frequency (Hertz) of audio data to push in stream.</param>
    /// <param name="nChannels">number of channels of audio data to push in stream.</param>
    /// <param name="nBitsPerSample">bit depth of audio data to push in stream.</param>
    public enumErrorCodes StreamQueueCreate(short nPlayerIndex, int nFrequency, short nChannels, short nBitsPerSample)
    {
      // The queue's format is fixed here. Data pushed later must use this frequency, channel count
      // and bit depth.
      this.m_errorLast = (enumErrorCodes)this.DJ.StreamQueueCreate(this.GetInternalPlayerIndex(nPlayerIndex), nFrequency, nChannels, nBitsPerSample);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Push audio data to a newly created audio stream queue.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="pBuffer">The linear PCM data buffer (signed or unsigned).</param>
    /// <param name="nBufferLength">The length of audio data buffer in bytes.</param>
    public enumErrorCodes StreamQueuePushData(short nPlayerIndex, byte[] pBuffer, int nBufferLength)
    {
      // nBufferLength must not exceed pBuffer.Length; the array is not checked against it.
      this.m_errorLast = (enumErrorCodes)this.DJ.StreamQueuePushData((short)(this.m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Push audio data to a newly created audio stream queue.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="pBuffer">The linear PCM data buffer (signed or unsigned).</param>
    /// <param name="nBufferLength">The length of audio data buffer in bytes.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enumErrorCodes  StreamQueuePushData(short nPlayerIndex, IntPtr pBuffer, int nBufferLength)
    {
      this.m_errorLast = (enumErrorCodes)this.DJ.StreamQueuePushData((short)(this.m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Push audio data to a newly created audio stream queue.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="ms">The memory stream containing the raw audio data.</param>
    public enumErrorCodes StreamQueuePushDataMs(short nPlayerIndex, System.IO.MemoryStream ms) 
    {
      // GetBuffer returns the whole underlying array, which can be longer than the data written
      // into it. It throws for streams that do not expose their buffer.
      byte[] pBuffer = ms.GetBuffer();
      // Length limits the push to the bytes actually written. For example, capacity 256 with 100
      // bytes written sends 100 bytes. The cast to int cannot overflow, because a MemoryStream's
      // length is bounded by int.
      int nBufferLength = (int)ms.Length;
      this.m_errorLast = (enumErrorCodes)this.DJ.StreamQueuePushData((short)(this.m_nFirstPlayerID + nPlayerIndex), pBuffer, nBufferLength);
      return this.m_errorLast;
    }

    #endregion    

    #region "FilterApply/FilterReset"

    /// <summary>
    /// Apply an audio filter on specified player.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="nFilterName">The audio filter name defined in enumFilterNames structure.</param>
    /// <param name="nFilterType">The filter type defined in enumFilterTypes structure.</param>
    /// <param name="fFrequency1">The Filter cutoff frequency 1(Hertz).</param>
    /// <param name="fFrequency2">The Filter cutoff frequency 2 (Hertz only used values is in enumFilterNames_BandsPass)).</param>
    /// <param name="fGain">The Filter cutoff Gain in dB.</param>
    /// <param name="fTransitionTime">The crossfade transition time in seconds (used only in enumFilterTypes_REPLACE_STREAM filter type).</param>
    public enumErrorCodes FilterApply(short nPlayerIndex, enumFilterNames nFilterName, enumFilterTypes nFilterType, float fFrequency1, float fFrequency2, float fGain, float fTransitionTime) 
    {
      // Gain is divided by 100 before it reaches the engine. For example, 50 becomes 0.5 and -300
      // becomes -3.0.
      this.m_errorLast = (enumErrorCodes)this.DJ.FilterApply((short)(this.m_nFirstPlayerID + nPlayerIndex), (short)nFilterName, (short)nFilterType, fFrequency1, fFrequency2, fGain / 100.0F, fTransitionTime);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Remove any previously activated audio filter on specified player.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    public enumErrorCodes FilterReset(short nPlayerIndex)
    {
      this.m_errorLast = (enumErrorCodes)this.DJ.FilterReset((short)(this.m_nFirstPlayerID + nPlayerIndex));
      return this.m_errorLast;
    } 

    #endregion    


    #region "WmaBitrateCount/WmaBitrateGet"

    /// <summary>
    /// Get the number of supported codec by WM engine for a frequency and channels.
    /// </summary>
    /// <param name="nFrequency">Frequency for which we want to know supported bitrates.</param>
    /// <param name="nChannels">Channels for which we want to know supported bitrates.</param>
    /// <returns>-1 calling application doesn't registered for SDK notification, 0 no audio codec for this frequency, &gt; 0 number of audio codecs supporting this frequency.</returns>
    public short WmaBitrateCount(int nFrequency, short nChannels)
    {
      // 0 is a valid count (no codec for this format), so only negative values are errors.
      short nRetVal = this.DJ.GetEncodingWmaBitratesCountEx(nFrequency, nChannels);
      if (nRetVal >= 0)
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nRetVal;
      }

      this.m_errorLast = (enumErrorCodes)nRetVal;
      return (short)this.m_errorLast;
    }


    /// <summary>
    /// Get a specific bitrate value for a frequency, channels and index.
    /// </summary>
    /// <param name="nFrequency">Frequency for which we want to know supported bitrates.</param>
    /// <param name="nChannels">Channels for which we want to know supported bitrates.</param>
    /// <param name="nIndexBitrate">Index of bitrate for which we ask bitrate value.</param>
    /// <returns>&gt;= 0 bitrate value, &lt; 0 error code.</returns>
    public int WmaBitrateGet(int nFrequency, short nChannels, short nIndexBitrate)
    {
      // The index should come from the range given by WmaBitrateCount.
      int nRetVal = this.DJ.GetEncodingWmaBitrateEx(nFrequency, nChannels, nIndexBitrate);
      if (nRetVal >= 0)
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nRetVal;
      }

      this.m_errorLast = (enumErrorCodes)nRetVal;
      return (int)this.m_errorLast;
    }

    #endregion    

    #region "CastingWmaPubPointOpenForStreamMixer/CastingWmaPubPointOpenForPlayer/CastingWmaNetworkOpenForStreamMixer/CastingWmaNetworkOpenForPlayer/CastingWmaSetTag/CastingWmaGetInfo/CastingIsActive/CastingWmaConnectedIPGetCount/CastingWmaConnectedIPGetDesc"


    /// <summary>
    /// Create a Windows Media casting session with its unique id from a stream mixer. Open the specified URL publishing point to initiate the WMV/WMA encoding session.
    /// </summary>
    /// <param name="nStreamMixerID">The stream mixer id to broadcast (to create the stream mixer, StreamMixerCreate() and StreamMixerPlayerAdd() need to be called first, audio DSP engine must be enabled).</param>
    /// <param name="strUrlPublishingPoint">The windowsmedia (HTTP or RENVATEC) publishing point URL (ex: http://192.168.1.100:8080 or renvatec://127.0.0.1:8080).</param>
    /// <param name="strUsername">An actual Windows Media Services publishing username, or empty string for Icecast 2.3 YP server broadcasting.</param>
    /// <param name="strPassword">An actual Windows Media Services publishing password, or a passphrase for Icecast 2.3 YP server broadcasting.</parm>
    /// <param name="nBitrate">The multiple bitrates encoding specification (see WmaBitrateGet()). The lower nibble have to indicate the number of requested bitrates (from 1 to 15). The second nibble have to indicate the first bitrate (see WmaBitrateGet()). The fifth digit have to indicate the second bitrate. The seventh digit have to indicate the third bitrate. The octal digit have to indicate the four bitrate. Missing bitrate have to be indicated to '0'. For example, 0x4030201 indicate 4 bitrate to be encoded using bitrate n1, bitrate n2, bitrate n3 and bitrate n4.</param>
    /// <returns><>0 the broadcasting unique ID on success (to be used corresponding API calls), <0 an error occurs (see enumErrorCodes).</returns>
    public int CastingWmaPubPointOpenForStreamMixer(short nStreamMixerID, string strUrlPublishingPoint, string strUsername, string strPassword, int nBitrate)
    {
      // 0 is the failure value here as well, with the cause read from the engine's last error. On
      // success m_errorLast is left unchanged.
      int nRetVal = this.DJ.CastingWmaPubOpenForStreamMixer(this.m_nFirstPlayerID, nStreamMixerID, strUrlPublishingPoint, strUsername, strPassword, nBitrate);
      if (nRetVal == 0)
        this.m_errorLast = (enumErrorCodes)this.DJ.GetLastError();
      return nRetVal;
    } 


    /// <summary>
    /// Create a Windows Media casting session with its unique id from a player. Open the specified URL publishing point to initiate the WMV/WMA encoding session.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to broadcast (from 0 to PlayerCountGet()-1)</param>
    /// <param name="strUrlPublishingPoint">The windowsmedia (HTTP or RENVATEC) publishing point URL (ex: http://192.168.1.100:8080 or renvatec://127.0.0.1:8080).</param>
    /// <param name="strUsername">An actual Windows Media Services publishing username, or empty string for Icecast 2.3 YP server broadcasting.</param>
    /// <param name="strPassword">An actual Windows Media Services publishing password, or a passphrase for Icecast 2.3 YP server broadcasting.</param>
    /// <param name="nBitrate">The multiple bitrates encoding specification (see WmaBitrateGet()). The lower nibble have to indicate the number of requested bitrates (from 1 to 15). The second nibble have to indicate the first bitrate (see WmaBitrateGet()). The fifth digit have to indicate the second bitrate. The seventh digit have to indicate the third bitrate. The octal digit have to indicate the four bitrate. Missing bitrate have to be indicated to '0'. For example, 0x4030201 indicate 4 bitrate to be encoded using bitrate n1, bitrate n2, bitrate n3 and bitrate n4.</param>
    /// <returns><>0 the broadcasting unique ID on success (to be used corresponding API calls), <0 an error occurs (see enumErrorCodes).</returns>
    public int CastingWmaPubPointOpenForPlayer(short nPlayerIndex, string strUrlPublishingPoint, string strUsername, string strPassword, int nBitrate)
    {
      // Same contract as the mixer variant, with the player index shifted.
      int nRetVal = this.DJ.CastingWmaPubOpenForPlayer((short)(this.m_nFirstPlayerID + nPlayerIndex), strUrlPublishingPoint, strUsername, strPassword, nBitrate);
      if (nRetVal == 0)
        this.m_errorLast = (enumErrorCodes)this.DJ.GetLastError();
      return nRetVal;
    } 


    /// <summary>
    /// Create a Windows Media casting session with its unique id from a stream mixer. Open the specified casting cache output port to initiate the WMV/WMA encoding session.
    /// </summary>
    /// <param name="nStreamMixerID">The stream mixer id to broadcast (to create the stream mixer, StreamMixerCreate() and StreamMixerPlayerAdd() need to be called first, audio DSP engine must be enabled).</param>
    /// <param name="strOutputPort">The OutputPort to broadcast.</param>
    /// <param name="nMaxClients">The maximum number of clients.</param>
    /// <param name="nBitrate">he multiple bitrates encoding specification (see WmaBitrateGet()). The lower nibble have to indicate the number of requested bitrates (from 1 to 15). The second nibble have to indicate the first bitrate (see WmaBitrateGet()). The fifth digit have to indicate the second bitrate. The seventh digit have to indicate the third bitrate. The octal digit have to indicate the four bitrate. Missing bitrate have to be indicated to '0'. For example, 0x4030201 indicate 4 bitrate to be encoded using bitrate n1, bitrate n2, bitrate n3 and bitrate n4.</param>
    /// <returns><>0 the broadcasting unique ID on success (to be used corresponding API calls), <0 an error occurs (see enumErrorCodes).</returns>
    public int CastingWmaNetworkOpenForStreamMixer(short nStreamMixerID, string strOutputPort, int nMaxClients, int nBitrate)
    {
      // The mixer variant again passes m_nFirstPlayerID together with the mixer id.
      int nRetVal = this.DJ.CastingWmaNetOpenForStreamMixer(this.m_nFirstPlayerID, nStreamMixerID, strOutputPort, nMaxClients, nBitrate);
      if (nRetVal == 0)
        this.m_errorLast = (enumErrorCodes)this.DJ.GetLastError();
      return nRetVal;
    } 


    /// <summary>
    /// Create a Windows Media casting session with its unique id from a player. Open the specified casting cache output port to initiate the WMV/WMA encoding session.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to broadcast (from 0 to PlayerCountGet()-1)</param>
    /// <param name="strOutputPort">The OutputPort to broadcast.</param>
    /// <param name="nMaxClients">The maximum number of clients.</param>
    /// <param name="nBitrate">The multiple bitrates encoding specification (see WmaBitrateGet()). The lower nibble have to indicate the number of requested bitrates (from 1 to 15). The second nibble have to indicate the first bitrate (see WmaBitrateGet()). The fifth digit have to indicate the second bitrate. The seventh digit have to indicate the third bitrate. The octal digit have to indicate the four bitrate. Missing bitrate have to be indicated to '0'. For example, 0x4030201 indicate 4 bitrate to be encoded using bitrate n1, bitrate n2, bitrate n3 and bitrate n4.</param>
    /// <returns><>0 the broadcasting unique ID on success (to be used corresponding API calls), <0 an error occurs (see enumErrorCodes).</returns>
    public int CastingWmaNetworkOpenForPlayer(short nPlayerIndex, string strOutputPort, int nMaxClients, int nBitrate)
    {
      // A return of 0 means failure, and GetLastError supplies the reason.
      int nRetVal = this.DJ.CastingWmaNetOpenForPlayer((short)(this.m_nFirstPlayerID + nPlayerIndex), strOutputPort, nMaxClients, nBitrate);
      if (nRetVal == 0)
        this.m_errorLast = (enumErrorCodes)this.DJ.GetLastError();
      return nRetVal;
    } 


    /// <summary>
    /// Set the tag name/value pair for an existing existing Windows Media encoding session.
    /// </summary>
    /// <param name="nCastingUniqueId">The unique id of the broadcasting (returned by CastingWmaPubPointOpenForStreamMixer(), CastingWmaPubPointOpenForPlayer(), CastingWmaNetworkOpenForStreamMixer() or CastingWmaNetworkOpenForPlayer())</param>
    /// <param name="strTagName">The tag length of the Windows Media tag name parameter.</param>
    /// <param name="strTagText">The tag text length of the Windows Media tag text parameter.</param>
    public enumErrorCodes CastingWmaSetTag(int nCastingUniqueId, string strTagName, string strTagText) 
    { 
      this.m_errorLast = (enumErrorCodes)this.DJ.CastingWmaSetTag(nCastingUniqueId, strTagName, strTagText);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Retrieve the "connected clients" and "port" values from an existing Windows Media encoding session.
    /// </summary>
    /// <param name="nCastingUniqueId">The unique id of the broadcasting (returned by CastingWmaPubPointOpenForStreamMixer(), CastingWmaPubPointOpenForPlayer(), CastingWmaNetworkOpenForStreamMixer() or CastingWmaNetworkOpenForPlayer())</param>
    /// <param name="nConnectedClients">The number of connected clients value.</param>
    /// <param name="nOutputPort">The output port value on wich is hosted the Windows Media engine.</param>
    public enumErrorCodes CastingWmaGetInfo(int nCastingUniqueId, ref int nConnectedClients, ref int nOutputPort)
    {
      this.m_errorLast = (enumErrorCodes)this.DJ.CastingWmaGetInfo(nCastingUniqueId, ref nConnectedClients, ref nOutputPort);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Check if an Icecast or Windows Media broadcast is in progress.
    /// </summary>
    /// <param name="nCastingUniqueId">>0 The unique id of the broadcasting (returned by CastingCreateFromStreamMixer() or CastingCreateFromPlayer().</param>
    /// <returns>true if an Icecast or Windows Media broadcast of uniqueId is in progress, else false.</returns>
    public bool CastingIsActive(int nCastingUniqueId) 
    { 
      // A plain pass-through; m_errorLast is not updated.
      return  this.DJ.CastingIsActive(nCastingUniqueId);
    }


    /// <summary>
    /// Get the number of IP connected to this process.
    /// </summary>
    /// <param name="nCastingUniqueId">The unique id of the broadcasting (returned by CastingWmaPubPointOpenForStreamMixer(), CastingWmaPubPointOpenForPlayer(), CastingWmaNetworkOpenForStreamMixer() or CastingWmaNetworkOpenForPlayer())</param>
    public int CastingWmaConnectedIPGetCount(int nCastingUniqueId)
    {
      int nRetVal = this.DJ.CastingWmaConnectedIPGetCount(nCastingUniqueId);
      // 0 connected IPs is a valid answer.
      if (nRetVal >= 0)
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nRetVal;
      }
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return (int)this.m_errorLast;
    } 

    /// <summary>
    /// Get a description string for an element in the list of IP currently in this process.
    /// </summary>
    /// <param name="nCastingUniqueId">The unique id of the broadcasting (returned by CastingWmaPubPointOpenForStreamMixer(), CastingWmaPubPointOpenForPlayer(), CastingWmaNetworkOpenForStreamMixer() or CastingWmaNetworkOpenForPlayer())</param>
    /// <param name="nIndexIP">The index of the IP comprised between [0..count-1] where count is the return of CastingWmaConnectedIPGetCount().</param>
    public string CastingWmaConnectedIPGetDesc(int nCastingUniqueId, int nIndexIP)
    {
      // Fills the shared szBuffer. Valid indexes run from 0 to the count from
      // CastingWmaConnectedIPGetCount minus 1.
      int nRetVal = this.DJ.CastingWmaConnectedIPGetDesc(nCastingUniqueId, nIndexIP, szBuffer, 20 * 1024);
      if (nRetVal == (int)enumErrorCodes.ERR_NOERROR) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return BufferToString(szBuffer).Trim();
      } 
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return "";
    } 

    #endregion 

    #region "NormalizationEnable""

    /// <summary>
    /// Enable/Disable audio normalization on specified player. Target and attenuation settings are optionals.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>  
    /// <param name="bEnable">Enable (1) or Disable (0) audio normalization.</param>  
    /// <param name="fTargetLevelPerc">The optional normalization target level in percentage.</param>
    /// <param name="fBelowLevelPerc">The optional below target level (attenuation) in percentage.</param>
    /// <param name="fAboveLevelPerc">The optional above target level (attenuation) in percentage.</param>
    public enumErrorCodes NormalizationEnable(short nPlayerIndex, bool bEnable, float fTargetLevelPerc, float fBelowLevelPerc, float fAboveLevelPerc)
    {
      // The three level values are passed even when disabling; this wrapper does not validate
      // them.
      this.m_errorLast = (enumErrorCodes)this.DJ.EnableNormalizationOnPlayer((short)(this.m_nFirstPlayerID + nPlayerIndex), bEnable, fTargetLevelPerc, fBelowLevelPerc, fAboveLevelPerc);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Register the specified file extension as supported in GetCommonFilesTypes(true). The strExtension must be in ".EXT" format.
    /// </summary>
    public void AudioExtensionAdd(string strExtension) { this.DJ.AudioExtensionAdd(strExtension); } 

    /// <summary>
    /// Enable the "Floating Point" processing in mixing engine
    /// </summary>
    /// <param name="bEnable">TRUE to enable, FALSE to disable</param>
    /// <returns>Previous state of the property</returns>
    public bool EnableFloatingPointQuality(bool bEnable) { return this.DJ.EnableFloatingPointQuality(bEnable); } 

    /// <summary>
    /// Sets the internal slide volume time(in ms) that is used in every seek operation (from 0 to 1000 ms - default is 100 ms).
    /// PlayerPositionSet and PlaybackTimeSet API calls automatically slide the stream volume from audible volume to 0, then perform the seek position, and then restore the old stream volume. This API sets the internal slide volume time used in those API calls.
    /// </summary>
    public enumErrorCodes SetSlideVolumeTimeOnSeekOps(short nPlayerIndex, int nSlideTime) 
    {
      // nSlideTime is passed through without range checks.
      this.m_errorLast = (enumErrorCodes)this.DJ.SetSlideVolumeTimeOnSeekOps((short)(this.m_nFirstPlayerID + nPlayerIndex), nSlideTime);
      return this.m_errorLast; 
    } 

    /// <summary>
    /// Sets the internal "slide stream volume" time(in ms) that is used in every seek operation (from 0 to 10,000 ms - default is 1000 ms - for Internet streams only).
    /// PlayerPositionSet and PlaybackTimeSet API calls automatically slide the stream volume from audible volume to 0, then perform the seek position, and then restore the old stream volume. This API sets the internal smoothing time used in those API calls for Internet streams only.
    /// </summary>
    public enumErrorCodes SetSmoothingTimeOnSeekOps(short nPlayerIndex, int nSmoothTime) 
    {
      // The engine's SetSmoothingTimeLength returns nothing, so no failure is reported.
      this.DJ.SetSmoothingTimeLength((short)(this.m_nFirstPlayerID + nPlayerIndex), nSmoothTime);
      this.m_errorLast = enumErrorCodes.ERR_NOERROR;
      return this.m_errorLast;
    } 

    /// <summary>
    /// Gets the current internal pre-buffer length (in ms) for an Internet streaming.
    /// </summary>
    /// <param name="nBufferlengthInMs">Retrieve the pre-buffer length in milliseconds.</param>
    public void GetInternetBufferLength(ref int nBufferlengthInMs) 
    {
      // This leaves m_errorLast as it was, so no failure of this call is reported there.
      this.DJ.GetInternetBufferLength(ref nBufferlengthInMs);
    } 

    /// <summary>
    /// Sets the internal pre-buffer length (in ms) for an Internet streaming.
    /// </summary>
    /// <param name="nBufferlengthInMs">The new pre-buffer length in milliseconds.</param>
    public void SetInternetBufferLength(int nBufferlengthInMs) 
    { 
      // The result is kept only in m_errorLast, since the method returns nothing.
      this.m_errorLast = (enumErrorCodes)this.DJ.SetInternetBufferLength(nBufferlengthInMs);
    } 

    #endregion 

    #region "GetMp3BitrateType/DcOffsetRemovalEnable""

    /// <summary>
    /// Retrieve the bitrate runtime type. CAUTION:This API call has only valid results on \"Bass-based modules\" with \"MP3 user stream format\" and \"PLAY STREAM MODE\".
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <returns>"enumMp3BitrateTypes" >= 0 = bitrate type , negative = Error code.</returns>
    public enumMp3BitrateTypes GetMp3BitrateType(short nPlayerIndex)
    {
      // Negative values are error codes, and they are cast into enumMp3BitrateTypes below.
      int nRetVal = this.DJ.GetMp3BitrateType((short)(this.m_nFirstPlayerID + nPlayerIndex));
      if (nRetVal >= 0)
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return (enumMp3BitrateTypes)nRetVal;
      }

      this.m_errorLast = (enumErrorCodes)nRetVal;
      // Callers must check for a negative value before treating the result as a bitrate type.
      return (enumMp3BitrateTypes)this.m_errorLast;
    }


    /// <summary>
    /// Enable DC Offset (constant volume level) removal of a player. If enabled, SilenceDetection and SilenceRemoval operations are strongly affected because sound don't contain "absolute silence" (zero value) anymore.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="bEnable">Specify if DcOffset removal have to be used.</param>
    public enumErrorCodes DcOffsetRemovalEnable(short nPlayerIndex, bool bEnable)
    {
      this.m_errorLast = (enumErrorCodes)this.DJ.EnableDcOffsetRemovalOnPlayer((short)(this.m_nFirstPlayerID + nPlayerIndex), bEnable);
      return this.m_errorLast;
    } 

    #endregion 

    #region "VideoFiltersBlacklistDisable/VideoFiltersFfdShowIsAvailable/VideoFiltersFfdShowDecoderGet/VideoFiltersFfdShowDecoderSet"

    /// <summary>
    /// Disable/Enable a common video codec filters blacklist that could generate undesired behavior.
    /// </summary>
    /// <param name="bDisable">Specify if the video filters blacklist have to be Disabled or Enabled.</param>
    public void VideoFiltersBlacklistDisable(bool bDisable) { this.DJ.VideoFiltersBlacklistDisable(bDisable); } 

    /// <summary>
    /// Query if FFDSHOW video filter is available on running machine.
    /// </summary>
    /// <returns>true if FFDSHOW filter is installed and correctly registered, else false.</returns>
    public bool VideoFiltersFfdShowIsAvailable() 
    { 
      // m_errorLast is not updated.
      return this.DJ.FfdShowIsAvailable();
    } 

    /// <summary>
    /// Read a ffdshow video decoder value for a raw video format.
    /// </summary>
    /// <param name="strVideoFormat">The input video format type such as 'mpg4' or 'divx' or 'xvid' or 'h264'.</param>
    /// <param name="nDecoder">Retrieve a number which can be one of the following values : enumFfdShowDecoders_mpeg4, enumFfdShowDecoders_divx3, enumFfdShowDecoders_div4_5, enumFfdShowDecoders_h264.</param>
    public enumErrorCodes VideoFiltersFfdShowDecoderGet(string strVideoFormat, ref short nDecoder)
    {
      // nDecoder is written by the engine; its value after a failure is not defined here.
      this.m_errorLast = (enumErrorCodes)this.DJ.FfdShowDecoderGet(strVideoFormat, ref nDecoder);
      return this.m_errorLast;
    } 

    /// <summary>
    /// Change a ffdshow video decoder value for a raw video format.
    /// </summary>
    /// <param name="strVideoFormat">The input video format type such as 'mpg4' or 'divx' or 'xvid' or 'h264'.</param>
    /// <param name="nDecoder">A number which can be one of the following values : enumFfdShowDecoders_mpeg4, enumFfdShowDecoders_divx3, enumFfdShowDecoders_div4_5, enumFfdShowDecoders_h264. Passing the special value -1 can be used to restore the factory value for the output property.</param>
    public enumErrorCodes VideoFiltersFfdShowDecoderSet(string strVideoFormat, short nDecoder)
    {
      // -1 is passed through as is, for the engine's reset behaviour.
      this.m_errorLast = (enumErrorCodes)this.DJ.FfdShowDecoderSet(strVideoFormat, nDecoder);
      return this.m_errorLast;
    } 

    #endregion

    #region "FilterVocalRemoverApply/FilterVocalRemoverReset"

    /// <summary>
    /// Apply a "vocal-remover" filter on specified player.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="nVoiceAttenuation">The Voice Attenuation in percent.</param>
    /// <param name="nSoundGain">The Sound Gain in percent.</param>
    /// <param name="nCutoffFrequency">Lows/Mids Cutoff Frequencies in Hertz (or SAMPLE_MONO, SAMPLE_MUSICAL24B, SAMPLE_MUSICAL24B_2 or SAMPLE_MUSICAL48 predefined constants).</param>
    public enumErrorCodes FilterVocalRemoverApply(short nPlayerIndex, int nVoiceAttenuation, int nSoundGain, int nCutoffFrequency)
    {
      // Both percentages are narrowed from int to short, so values above 32767 wrap. The cutoff is
      // passed as a full int.
      this.m_errorLast = (enumErrorCodes)this.DJ.FilterVocalRemoverApply((short)(this.m_nFirstPlayerID + nPlayerIndex), (short)nVoiceAttenuation, (short)nSoundGain, nCutoffFrequency);
      return this.m_errorLast;
    } 


    /// <summary>
    /// Remove any previously activated vocal-remover filter on specified player.
    /// </summary>
    /// <param name="nPlayerIndex">(from 0 to PlayerCountGet()-1).</param>
    public enumErrorCodes FilterVocalRemoverReset(short nPlayerIndex)
    {
      // This resets only the vocal-remover filter, not filters set through FilterApply.
      this.m_errorLast = (enumErrorCodes)this.DJ.FilterVocalRemoverReset((short)(this.m_nFirstPlayerID + nPlayerIndex));
      return this.m_errorLast;
    } 

    #endregion 

    #region "AmazonStoreCdInfoCreate/AmazonStoreCdInfoGet/AmazonStoreCdTrackTitleGet/AmazonStoreCdCoverPictureFileGet/AmazonStoreCdNavigateToUrl"

    /// <summary>
    /// Creates an AmazonStoreCdInfo structure for Amazon Cd Purchase page opening.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param> 
    /// <param name="strAmazonDeveloperCode">The Amazon Developer Code.</param>  
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enumErrorCodes AmazonStoreCdInfoCreate(short nPlayerIndex, string strAmazonDeveloperCode) 
    { 
    	// A thin pass-through; the result is also stored in m_errorLast.
    	this.m_errorLast = (enumErrorCodes)this.DJ.AmazonStoreCdInfoCreate((short)(this.m_nFirstPlayerID + nPlayerIndex), strAmazonDeveloperCode); 
    	return this.m_errorLast; 
    } 

    /// <summary>
    /// Get the Amazon related information.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>
    /// <param name="nInfo">the AmazonStoreInfo field to retrieve.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string AmazonStoreCdInfoGet(short nPlayerIndex, enumAmazonStoreInfo nInfo)
    {
      // Fills the shared szBuffer; only 0 is success.
      short nRetVal = this.DJ.AmazonStoreCdInfoGet((short)(this.m_nFirstPlayerID + nPlayerIndex), (short)nInfo, szBuffer, 20 * 1024);
      if (nRetVal == (int)enumErrorCodes.ERR_NOERROR) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return BufferToString(szBuffer).Trim();
      } 
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return "";
    } 

    /// <summary>
    /// Get a track title according to its number.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>  
    /// <param name="nTrackIndex">The track number (from 0 to AmazonStoreCdNumberOfTrackGet() -1).</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string AmazonStoreCdTrackTitleGet(short nPlayerIndex, int nTrackIndex)
    {
      // The track index is narrowed to short, so indexes above 32767 wrap.
      short nRetVal = this.DJ.AmazonStoreCdTrackTitleGet((short)(this.m_nFirstPlayerID + nPlayerIndex), (short)nTrackIndex, szBuffer, 20 * 1024);
      if (nRetVal == (int)enumErrorCodes.ERR_NOERROR) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return BufferToString(szBuffer).Trim();
      }
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return "";
    } 

    /// <summary>
    /// Get the absolute path to one the cd cover picure most similar to its size.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param>  
    /// <param name="nCoverSize">The desired cover size in pixels.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string AmazonStoreCdCoverPictureFileGet(short nPlayerIndex, enumCdCoverSizes nCoverSize)
    {
      // Returns a file path read from the shared szBuffer, trimmed of surrounding whitespace.
      short nRetVal = this.DJ.AmazonStoreCdCoverGet((short)(this.m_nFirstPlayerID + nPlayerIndex), (short)nCoverSize, szBuffer, 20 * 1024);
      if (nRetVal == (int)enumErrorCodes.ERR_NOERROR) 
      {
        this.m_errorLast = enumErrorCodes.ERR_NOERROR;
        return BufferToString(szBuffer).Trim();
      } 
      this.m_errorLast = (enumErrorCodes)nRetVal;
      return "";
    }

    /// <summary>
    /// Launch a single shot url navigation event in associated browser.
    /// </summary>
    /// <param name="nPlayerIndex">The player index to affect (from 0 to PlayerCountGet()-1).</param> 
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enumErrorCodes AmazonStoreCdNavigateToUrl(short nPlayerIndex) 
    { 
      // The result is stored in m_errorLast as well as returned.
      this.m_errorLast = (enumErrorCodes)this.DJ.AmazonStoreCdNavigateToUrl((short)(this.m_nFirstPlayerID + nPlayerIndex)); 
      return this.m_errorLast; 
    } 

    #endregion 
  } 
} 
