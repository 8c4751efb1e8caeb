/*
 * Wraps a native DJ engine, reached through the static DJ class, as a control that drives several
 * audio players. Callers address players by a zero-based index, and every per-player method adds
 * m_nFirstPlayerID to it to get the engine's player ID. InitSoundSystemEx must run first. It
 * reserves a block of engine player slots, assigns outputs, applies shared defaults to each player
 * and records how many players exist; the setting properties then loop over that count when
 * pushing changes. Most operations keep the engine status in m_errorLast as well as returning it.
 * EnableMixingFeatures chooses between the plain and the ForMixing engine loaders.
 */
using AudioDjStudioApi.Common;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace AudioDjStudioApi
{
  #region Public

  public partial class AudioDjStudioApiObj : IAudioDjStudioApiObj
  {
    #region Public Methods

    /// <summary>
    /// The value is clamped to 1..20, so 0 becomes 1 and 35 becomes 20, then it is stored and
    /// pushed to each player created so far. With no players created the loop does nothing, and
    /// InitSoundSystemEx applies the stored value to each new player.
    /// </summary>
    public short ForwRewGranularity
    {
      get => m_nFwRewGranularity;
      set
      {
        if( value < 1 ) value = 1;
        if( value > 20 ) value = 20;
        m_nFwRewGranularity = value;
        for( short nI = 0; nI < m_nPlayersCreated; nI++ )
          DJ.SetRwForwGranularity( (short)( m_nFirstPlayerID + nI ), m_nFwRewGranularity );
      }
    }
    /// <summary>
    /// The value is clamped to 100..5000 and sent as a single engine-wide setting, not per player.
    /// InitSoundSystemEx resends the stored value after it creates players.
    /// </summary>
    public short BufferLength
    {
      get => m_nBufferLength;
      set
      {
        if( value < 100 ) value = 100;
        if( value > 5000 ) value = 5000;
        m_nBufferLength = value;
        DJ.SetBufferLength( m_nBufferLength );
      }
    }
    /// <summary>
    /// The value is clamped to 5..100. The stored buffer length is resent before the update timing,
    /// the same order InitSoundSystemEx uses.
    /// </summary>
    public short BufferUpdateTime
    {
      get => m_nBufferUpdateTime;
      set
      {
        if( value < 5 ) value = 5;
        if( value > 100 ) value = 100;
        m_nBufferUpdateTime = value;
        DJ.SetBufferLength( m_nBufferLength );
        DJ.SetDirectSoundBufferUpdateTiming( m_nBufferUpdateTime );
      }
    }

    /// <summary>
    /// The value is only stored here. InitSoundSystemEx passes it to the engine before opening
    /// outputs, so it must be set before that call to take part in initialization.
    /// </summary>
    public bool CheckOutputDevicesLatency
    {
      get => m_bCheckOutputDevicesLatency;
      set => m_bCheckOutputDevicesLatency = value;
    }
    /// <summary>
    /// The setter copies each fade setting into the existing m_Fader instead of replacing it, so
    /// m_Fader keeps the fader ID, display and config that InitSoundSystemEx gave it. A null value
    /// throws on the first field access.
    /// </summary>
    public FaderObject Fader
    {
      get => m_Fader;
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
    /// This is a plain stored flag; neither accessor calls the engine.
    /// </summary>
    public bool EnableSpeakers
    {
      get => m_bEnableSpeakers;
      set => m_bEnableSpeakers = value;
    }
    /// <summary>
    /// The flag is stored and forwarded to the engine at once as one engine-wide switch rather than
    /// per player.
    /// </summary>
    public bool EnableAutoEqualiz
    {
      get => m_bEnableAutoEqualiz;
      set
      {
        m_bEnableAutoEqualiz = value;
        DJ.EnableAutoEqualiz( m_bEnableAutoEqualiz == true );
      }
    }

    /// <summary>
    /// The flag switches the DSP volume path of each created player and also picks the loader
    /// family used by the Load methods on every later call. InitSoundSystemEx applies the same flag
    /// to its players, so it can be set before or after initialization.
    /// </summary>
    public bool EnableMixingFeatures
    {
      get => m_bEnableMixingFeatures;
      set
      {
        m_bEnableMixingFeatures = value;
        // This loop runs over engine IDs rather than indexes. For example, with first ID 3 and two
        // players it calls IDs 3 and 4.
        for( short nI = m_nFirstPlayerID; nI < m_nFirstPlayerID + m_nPlayersCreated; nI++ )
          DJ.UseDspVolumePlayer( (short)nI, m_bEnableMixingFeatures );
      }
    }

    /// <summary>
    /// Shows the form modally and returns once it is closed.
    /// </summary>
    public void AboutBox()
    {
      var frm = new AboutBoxForm();
      frm.ShowDialog();
    }
    /// <summary>
    /// Reads FileVersion from the file metadata of the assembly containing this code, found through
    /// Assembly.Location. It reports this wrapper's version, not the engine's.
    /// </summary>
    public string GetControlVersion()
    {
      var myAssembly = Assembly.GetExecutingAssembly();
      var myFileVersionInfo = FileVersionInfo.GetVersionInfo( myAssembly.Location );
      return myFileVersionInfo.FileVersion;
    }
    /// <summary>
    /// Normalises the engine's version text: commas become dots and spaces are dropped, so "1, 2,
    /// 3" becomes "1.2.3".
    /// </summary>
    public string GetEngineVersion()
    {
      var strEngineVersion = DJ.GetVersion();
      strEngineVersion = strEngineVersion.Replace( ",", "." );
      strEngineVersion = strEngineVersion.Replace( " ", "" );
      return strEngineVersion;
    }
    /// <summary>
    /// Uses the same metadata lookup as GetControlVersion but returns FileDescription.
    /// </summary>
    public string GetControlTitle()
    {
      var myAssembly = Assembly.GetExecutingAssembly();
      var myFileVersionInfo = FileVersionInfo.GetVersionInfo( myAssembly.Location );
      return myFileVersionInfo.FileDescription;
    }

    /// <summary>
    /// Returns the engine's limit as is. InitSoundSystemEx does not compare the requested count
    /// against it.
    /// </summary>
    public short GetMaxAvailablePlayers()
    {
      return DJ.DotNetGetMaxPlayers();
    }

    /// <summary>
    /// Passes -1 as the buffer length, which InitSoundSystemEx hands straight to InitOutputsEx.
    /// </summary>
    public short InitSoundSystem( short nTotalPlayers, short nOutput0, short nOutput1, short nOutput2, short nOutput3 )
    {
      return InitSoundSystemEx( nTotalPlayers, nOutput0, nOutput1, nOutput2, nOutput3, -1 );
    }

    /// <summary>
    /// Returns the number of players actually created. It returns 0 when the count is invalid or
    /// the first player cannot be added, with the reason in m_errorLast, and it returns the
    /// ERR_ALREADY_INITIALIZED code cast to short on a repeated call.
    /// </summary>
    public short InitSoundSystemEx( short nTotalPlayers, short nOutput0, short nOutput1, short nOutput2, short nOutput3, short nBufferLength )
    {
      short nI;

      // A repeated call returns before any engine call. It gives back the error code itself
      // instead of a player count.
      if( m_bInitialized )
      {
        m_errorLast = enumErrorCodes.ERR_ALREADY_INITIALIZED;
        return (short)m_errorLast;
      }

      // initialize engine
      DJ.SetCheckOutputDevicesLatency( m_bCheckOutputDevicesLatency );
      // Latency checking is configured before InitOutputsEx so it is in effect while outputs open.
      // The requested output indexes are validated only after that.
      DJ.InitOutputsEx( 0, 0, nBufferLength );
      // Each requested output that CheckOutput rejects becomes -1, and inputs that are already -1
      // are left alone, so a bad output index does not by itself abort initialization.
      if( nOutput0 != -1 )
      {
        if( !DJ.CheckOutput( (short)nOutput0 ) ) nOutput0 = -1;
      }
      if( nOutput1 != -1 )
      {
        if( !DJ.CheckOutput( (short)nOutput1 ) ) nOutput1 = -1;
      }
      if( nOutput2 != -1 )
      {
        if( !DJ.CheckOutput( (short)nOutput2 ) ) nOutput2 = -1;
      }
      if( nOutput3 != -1 )
      {
        if( !DJ.CheckOutput( (short)nOutput3 ) ) nOutput3 = -1;
      }
      // check that total players count is at least 1
      if( nTotalPlayers <= 0 )
      {
        // A count of zero or less fails with 0 players, but only after outputs were opened above.
        // m_bInitialized stays false, so a later call can try again.
        m_errorLast = enumErrorCodes.ERR_VALUE_OUT_OF_RANGE;
        return 0;
      }

      // find free players slot
      m_nFirstPlayerID = DJ.GetFirstFreePlayerPos( nTotalPlayers );

      // initialize engine
      short nCount = 0;
      // Engine IDs form a contiguous run: player index nI maps to m_nFirstPlayerID + nI.
      short nOutput;
      short nSts;
      short nID;
      for( nI = 0; nI < nTotalPlayers; nI++ )
      {
        // Only the first four players get caller-chosen outputs. From the fifth on, output 0 is
        // used when the engine reports at least one output, otherwise -1. With six players and
        // outputs 1, 2, -1, 0 they get 1, 2, -1, 0, 0, 0.
        switch( nI )
        {
          case 0:
            nOutput = nOutput0;
            break;
          case 1:
            nOutput = nOutput1;
            break;
          case 2:
            nOutput = nOutput2;
            break;
          case 3:
            nOutput = nOutput3;
            break;
          default:
            int nOutputsCount = DJ.GetOutputsCount();
            if( nOutputsCount == 0 ) nOutput = -1; else nOutput = 0;
            break;
        }

        // AddPlayerEx is given m_nFirstPlayerID on every pass. The player's ID is not read from
        // its result; the step below computes it as m_nFirstPlayerID + nI.
        nSts = (short)DJ.AddPlayerEx( IntPtr.Zero, nOutput, (short)m_nFirstPlayerID );
        // A negative status is an engine error code, kept in m_errorLast. If earlier players exist
        // the loop stops and initialization completes with them. If the very first one fails, the
        // method returns 0 and stays uninitialized.
        if( nSts < 0 )
        {
          m_errorLast = (enumErrorCodes)nSts;
          if( nCount > 0 ) break;
          return 0;
        }
        nID = (short)( m_nFirstPlayerID + nI );
        // set some initial and always equal options for all players
        DJ.SetSoundsDir( nID, m_strSoundDir );
        DJ.SetRwForwGranularityType( nID, (short)m_nFwRewGranularityType );
        DJ.SetScaleUnits( nID, (short)m_nPosUnits );
        DJ.SetRewindOnStop( nID, true );
        DJ.SetRwForwGranularity( nID, m_nFwRewGranularity );
        DJ.SetSmoothingTimeLength( nID, (int)enumSmoothingTimes.NO_SMOOTH );
        DJ.CreateFeedback( nID, (short)FeedbackModes.MODE_AUTO_PUSH, (int)FeedbackPositionMsgs.POSA_PCENT );
        // m_hCtrlHandle is passed by ref for every player. The value it holds after the loop is
        // the one CallbackManagerCreate receives.
        DJ.RequestUniqueIdInPlaceOfHwndCtrl( nID, ref m_hCtrlHandle );
        // Each player reports its last error through SetLastErrorCallback on this object.
        DJ.CallbackSetLastErrorSet( nID, new
        CallbackSetLastError( SetLastErrorCallback ) );
        nCount++;
      }

      // This is created once, after all players exist, using the handle filled in during the loop.
      DJ.CallbackManagerCreate( m_hCtrlHandle );

      // set buffer length(s)/update time(s)
      DJ.SetBufferLength( m_nBufferLength );
      // The update timing follows the buffer length, matching the order in the BufferUpdateTime
      // setter.
      DJ.SetDirectSoundBufferUpdateTiming( m_nBufferUpdateTime );

      // A fader is set up only when two or more players were created. Its ID is the engine's
      // current fader count, so with one existing fader the new one gets ID 1. It is attached at
      // m_nFirstPlayerID, and the ID is copied to m_Fader and its display. The config is then read
      // from the engine and sent back through m_Fader.
      if( nCount > 1 )
      {
        short nID2 = DJ.GetFadersCount();
        DJ.AddFader( nID2, m_nFirstPlayerID );
        m_Fader.m_nFaderID = nID2;
        m_Fader.Display.m_nFaderID = nID2;
        GetFaderConfig( m_Fader.m_nFaderID, ref m_Fader.m_config );
        m_Fader.SendConfigToEngine();
      }
      // This loop runs over nTotalPlayers engine IDs. For example, three players from first ID 4
      // gives IDs 4, 5 and 6.
      for( nI = m_nFirstPlayerID; nI < m_nFirstPlayerID + nTotalPlayers; nI++ )
      {
        DJ.UseDspVolumePlayer( (short)nI, m_bEnableMixingFeatures );
      }
      // The flag and count are set only here, at the end. The count is what the setters loop over
      // and what the method returns.
      m_bInitialized = true;
      m_nPlayersCreated = nCount;
      return m_nPlayersCreated;
    }

    /// <summary>
    /// Paths pass through CheckUnicodePathname with false here and in the other load methods, while
    /// the save methods pass true. EnableMixingFeatures picks the ForMixing engine loader, and the
    /// status is stored and returned.
    /// </summary>
    public enumErrorCodes LoadSound( short nPlayerIndex, string strPathname )
    {
      strPathname = CheckUnicodePathname( strPathname, false );
      if( m_bEnableMixingFeatures )
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname );
      }
      else
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSound( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname );
      }
      return m_errorLast;
    }

    /// <summary>
    /// Follows the same pattern as LoadSound, using the Fast engine loaders.
    /// </summary>
    public enumErrorCodes LoadSoundFast( short nPlayerIndex, string strPathname )
    {
      strPathname = CheckUnicodePathname( strPathname, false );
      if( m_bEnableMixingFeatures )
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundFastForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname );
      }
      else
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundFast( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname );
      }
      return m_errorLast;
    }

    /// <summary>
    /// The mixing flag and bFast together select one of four engine loaders.
    /// </summary>
    public enumErrorCodes LoadSoundInMono( short nPlayerIndex, string strPathname, bool bFast )
    {
      strPathname = CheckUnicodePathname( strPathname, false );
      if( m_bEnableMixingFeatures )
      {
        if( bFast )
        {
          m_errorLast = (enumErrorCodes)DJ.LoadSoundInMonoFastForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname );
        }
        else
        {
          m_errorLast = (enumErrorCodes)DJ.LoadSoundInMonoForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname );
        }
      }
      else
      {
        if( bFast )
        {
          m_errorLast = (enumErrorCodes)DJ.LoadSoundInMonoFast( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname );
        }
        else
        {
          m_errorLast = (enumErrorCodes)DJ.LoadSoundInMono( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname );
        }
      }
      return m_errorLast;
    }

    /// <summary>
    /// Unlike the other loaders, this one ignores EnableMixingFeatures and always uses the
    /// non-mixing mono loaders. bFast picks the fast or normal variant.
    /// </summary>
    public enumErrorCodes LoadSoundForEax( short nPlayerIndex, string strPathname, bool bFast )
    {
      strPathname = CheckUnicodePathname( strPathname, false );
      if( bFast )
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundInMonoFast( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname );
      }
      else
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundInMono( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname );
      }
      return m_errorLast;
    }

    /// <summary>
    /// The byte array and its length are passed on unchanged; the mixing flag picks the engine
    /// call.
    /// </summary>
    public enumErrorCodes LoadSoundFromMemory( short nPlayerIndex, byte[] pBuffer, int nBufferLength )
    {
      if( m_bEnableMixingFeatures )
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundFromMemoryForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), pBuffer, nBufferLength );
      }
      else
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundFromMemory( (short)( m_nFirstPlayerID + nPlayerIndex ), pBuffer, nBufferLength );
      }
      return m_errorLast;
    }
    /// <summary>
    /// This pointer overload is hidden from editor browsing but is still public and callable.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public enumErrorCodes LoadSoundFromMemory( short nPlayerIndex, IntPtr pBuffer, int nBufferLength )
    {
      if( m_bEnableMixingFeatures )
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundFromMemoryForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), pBuffer, nBufferLength );
      }
      else
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundFromMemory( (short)( m_nFirstPlayerID + nPlayerIndex ), pBuffer, nBufferLength );
      }
      return m_errorLast;
    }

    /// <summary>
    /// The fast in-memory load uses the same mixing-flag choice as LoadSoundFromMemory.
    /// </summary>
    public enumErrorCodes LoadSoundFastFromMemory( short nPlayerIndex, byte[] pBuffer, int nBufferLength )
    {
      if( m_bEnableMixingFeatures )
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundFastFromMemoryForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), pBuffer, nBufferLength );
      }
      else
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundFastFromMemory( (short)( m_nFirstPlayerID + nPlayerIndex ), pBuffer, nBufferLength );
      }
      return m_errorLast;
    }
    /// <summary>
    /// This pointer overload is hidden from editor browsing like the other IntPtr loaders.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public enumErrorCodes LoadSoundFastFromMemory( short nPlayerIndex, IntPtr pBuffer, int nBufferLength )
    {
      if( m_bEnableMixingFeatures )
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundFastFromMemoryForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), pBuffer, nBufferLength );
      }
      else
      {
        m_errorLast = (enumErrorCodes)DJ.LoadSoundFastFromMemory( (short)( m_nFirstPlayerID + nPlayerIndex ), pBuffer, nBufferLength );
      }
      return m_errorLast;
    }

    /// <summary>
    /// The sync loader takes the mixing flag as an argument instead of having a separate ForMixing
    /// call.
    /// </summary>
    public enumErrorCodes LoadSoundFromMemorySync( short nPlayerIndex, byte[] pBuffer, int nBufferLength )
    {
      m_errorLast = (enumErrorCodes)DJ.LoadSoundFromMemorySync( (short)( m_nFirstPlayerID + nPlayerIndex ), pBuffer, nBufferLength, m_bEnableMixingFeatures );
      return m_errorLast;
    }
    /// <summary>
    /// This pointer overload is hidden from editor browsing and forwards the same mixing flag.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public enumErrorCodes LoadSoundFromMemorySync( short nPlayerIndex, IntPtr pBuffer, int nBufferLength )
    {
      m_errorLast = (enumErrorCodes)DJ.LoadSoundFromMemorySync( (short)( m_nFirstPlayerID + nPlayerIndex ), pBuffer, nBufferLength, m_bEnableMixingFeatures );
      return m_errorLast;
    }

    /// <summary>
    /// PlaySound and PlaySoundLoop make the same engine call and differ only in the loop flag,
    /// false here and true there.
    /// </summary>
    public enumErrorCodes PlaySound( short nPlayerIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.PlaySound( (short)( m_nFirstPlayerID + nPlayerIndex ), false );
      return m_errorLast;
    }
    public enumErrorCodes PlaySoundLoop( short nPlayerIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.PlaySound( (short)( m_nFirstPlayerID + nPlayerIndex ), true );
      return m_errorLast;
    }

    /// <summary>
    /// Plain range playback passes a loop count of 0, while PlaySoundRangeLoop passes the caller's
    /// count.
    /// </summary>
    public enumErrorCodes PlaySoundRange( short nPlayerIndex, int nFromPosition, int nToPosition )
    {
      m_errorLast = (enumErrorCodes)DJ.PlaySoundFromTo( (short)( m_nFirstPlayerID + nPlayerIndex ), nFromPosition, nToPosition, 0 );
      return m_errorLast;
    }
    /// <summary>
    /// The caller's loop count is forwarded unchanged, with no range check here.
    /// </summary>
    public enumErrorCodes PlaySoundRangeLoop( short nPlayerIndex, int nFromPosition, int nToPosition, int nLoopCount )
    {
      m_errorLast = (enumErrorCodes)DJ.PlaySoundFromTo( (short)( m_nFirstPlayerID + nPlayerIndex ), nFromPosition, nToPosition, nLoopCount );
      return m_errorLast;
    }
    /// <summary>
    /// Only the end position is passed, through PlaySoundFromToMoveEnd.
    /// </summary>
    public enumErrorCodes PlaySoundMoveFinalPos( short nPlayerIndex, int nToPosition )
    {
      m_errorLast = (enumErrorCodes)DJ.PlaySoundFromToMoveEnd( (short)( m_nFirstPlayerID + nPlayerIndex ), nToPosition );
      return m_errorLast;
    }
    /// <summary>
    /// EnableLoop sets a loop range on the player, and PlaySoundDisableLoop clears it with
    /// RemoveLoop.
    /// </summary>
    public enumErrorCodes PlaySoundEnableLoop( short nPlayerIndex, int nFromPosition, int nToPosition, int nLoopCount )
    {
      m_errorLast = (enumErrorCodes)DJ.EnableLoop( (short)( m_nFirstPlayerID + nPlayerIndex ), nFromPosition, nToPosition, nLoopCount );
      return m_errorLast;
    }
    public enumErrorCodes PlaySoundDisableLoop( short nPlayerIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.RemoveLoop( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      return m_errorLast;
    }
    /// <summary>
    /// Stop, close, pause and resume each map to one engine call on the translated ID and store its
    /// status.
    /// </summary>
    public enumErrorCodes StopSound( short nPlayerIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.StopSound( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      return m_errorLast;
    }
    public enumErrorCodes CloseSound( short nPlayerIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.CloseSound( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      return m_errorLast;
    }
    public enumErrorCodes PauseSound( short nPlayerIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.PauseSound( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      return m_errorLast;
    }
    public enumErrorCodes ResumeSound( short nPlayerIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.ResumeSound( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      return m_errorLast;
    }

    /// <summary>
    /// The engine status is cast straight to the enum, and m_errorLast is left untouched.
    /// </summary>
    public enumPlayerStatus GetPlayerStatus( short nPlayerIndex )
    {
      return (enumPlayerStatus)DJ.GetStatus( (short)( m_nFirstPlayerID + nPlayerIndex ) );
    }

    /// <summary>
    /// A non-negative result is the duration and resets m_errorLast to ERR_NOERROR. A negative
    /// result is an error code, returned as is: -5 is stored as (enumErrorCodes)(-5) and -5 is
    /// returned. The ForMix engine call is used whatever EnableMixingFeatures holds.
    /// </summary>
    public int GetSoundDuration( short nPlayerIndex )
    {
      int nSoundDuration = (int)DJ.GetSoundDurationForMix( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      if( nSoundDuration >= 0 )
      {
        m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nSoundDuration;
      }
      else
      {
        m_errorLast = (enumErrorCodes)nSoundDuration;
        return (int)m_errorLast;
      }
    }
    /// <summary>
    /// Follows the same sign convention as GetSoundDuration, for the original duration.
    /// </summary>
    public int GetSoundOriginalDuration( short nPlayerIndex )
    {
      int nSoundDuration = (int)DJ.GetSoundOriginalDuration( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      if( nSoundDuration >= 0 )
      {
        m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nSoundDuration;
      }
      else
      {
        m_errorLast = (enumErrorCodes)nSoundDuration;
        return (int)m_errorLast;
      }
    }
    /// <summary>
    /// The engine writes into the shared szBuffer with a capacity of 10 * 2048 = 20480 characters,
    /// and status 0 means success. The whole buffer becomes a string, which is then trimmed. A
    /// non-zero status is stored as the error and an empty string is returned.
    /// </summary>
    public string GetFormattedSoundDuration( short nPlayerIndex )
    {
      uint nSts = DJ.GetFormattedSoundDurationForMix( (short)( m_nFirstPlayerID + nPlayerIndex ), szBuffer, 10 * 2048 );
      if( nSts == 0 )
      {
        m_errorLast = enumErrorCodes.ERR_NOERROR;
        string strTime = new string( szBuffer );
        strTime = strTime.Trim();
        return strTime;
      }
      else
      {
        m_errorLast = (enumErrorCodes)nSts;
        string str = "";
        return str;
      }
    }
    /// <summary>
    /// Uses the same shared-buffer and status pattern as GetFormattedSoundDuration.
    /// </summary>
    public string GetFormattedSoundOriginalDuration( short nPlayerIndex )
    {
      uint nSts = DJ.GetFormattedSoundOriginalDuration( (short)( m_nFirstPlayerID + nPlayerIndex ), szBuffer, 10 * 2048 );
      if( nSts == 0 )
      {
        m_errorLast = enumErrorCodes.ERR_NOERROR;
        string strTime = new string( szBuffer );
        strTime = strTime.Trim();
        return strTime;
      }
      else
      {
        m_errorLast = (enumErrorCodes)nSts;
        string str = "";
        return str;
      }
    }

    /// <summary>
    /// The digit count is narrowed to short for the engine. The status is an int here, and 0 still
    /// means success.
    /// </summary>
    public string FromMsToFormattedTime( double fTimeInMs, bool bShowHour, bool bShowMs, string strHourSeparator, string strMsSeparator, int nNumberOfMsDigits )
    {
      int nSts = DJ.GetFormattedTimeFloat( fTimeInMs, szBuffer, 10 * 2048, bShowHour, bShowMs, strHourSeparator, strMsSeparator, (short)nNumberOfMsDigits );
      if( nSts == 0 )
      {
        m_errorLast = enumErrorCodes.ERR_NOERROR;
        string strTime = new string( szBuffer );
        strTime = strTime.Trim();
        return strTime;
      }
      else
      {
        m_errorLast = (enumErrorCodes)nSts;
        string str = "";
        return str;
      }
    }

    /// <summary>
    /// Rewind and forward each make one engine call on the translated player ID and store its
    /// status.
    /// </summary>
    public enumErrorCodes RewindSound( short nPlayerIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.RewindSound( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      return m_errorLast;
    }
    public enumErrorCodes ForwardSound( short nPlayerIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.ForwardSound( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      return m_errorLast;
    }
    /// <summary>
    /// The int offset is cast to uint for the engine. SeekSoundFloat passes a double amount to a
    /// separate engine call.
    /// </summary>
    public enumErrorCodes SeekSound( short nPlayerIndex, int nOffset )
    {
      m_errorLast = (enumErrorCodes)DJ.SeekSound( (short)( m_nFirstPlayerID + nPlayerIndex ), (uint)nOffset );
      return m_errorLast;
    }
    public enumErrorCodes SeekSoundFloat( short nPlayerIndex, double fAmount )
    {
      m_errorLast = (enumErrorCodes)DJ.SeekSoundDouble( (short)( m_nFirstPlayerID + nPlayerIndex ), fAmount );
      return m_errorLast;
    }

    /// <summary>
    /// A non-negative result is the position; a negative one is returned as the error code, as in
    /// GetSoundDuration.
    /// </summary>
    public int GetCurrentPos( short nPlayerIndex )
    {
      int nRes = (int)DJ.GetCurrentPos( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      if( nRes >= 0 )
      {
        m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nRes;
      }
      else
      {
        m_errorLast = (enumErrorCodes)nRes;
        return (int)m_errorLast;
      }
    }
    /// <summary>
    /// bShowHour and bShowMs go to the engine, which fills szBuffer. Success and failure then
    /// follow the formatted-duration pattern.
    /// </summary>
    public string GetCurrentPosString( short nPlayerIndex, bool bShowHour, bool bShowMs )
    {
      uint nSts = DJ.GetCurrentPosString( (short)( m_nFirstPlayerID + nPlayerIndex ), bShowHour, bShowMs, szBuffer, 10 * 2048 );
      if( nSts == 0 )
      {
        m_errorLast = enumErrorCodes.ERR_NOERROR;
        string strTime = new string( szBuffer );
        strTime = strTime.Trim();
        return strTime;
      }
      else
      {
        m_errorLast = (enumErrorCodes)nSts;
        string str = "";
        return str;
      }
    }

    /// <summary>
    /// Both methods call the same engine function. This one narrows the result to short, while the
    /// Float version returns it unchanged.
    /// </summary>
    public short GetCurrentPercentage( short nPlayerIndex )
    {
      return (short)DJ.GetCurrentPercentage( (short)( m_nFirstPlayerID + nPlayerIndex ) );
    }
    public float GetCurrentPercentageFloat( short nPlayerIndex )
    {
      return DJ.GetCurrentPercentage( (short)( m_nFirstPlayerID + nPlayerIndex ) );
    }

    /// <summary>
    /// The setting goes to each created player but is not stored, so players created after this
    /// call do not receive it from here.
    /// </summary>
    public void SetRewindOnEOF( bool bRewind )
    {
      for( int nI = 0; nI < m_nPlayersCreated; nI++ )
        DJ.SetRewindOnEOF( (short)( m_nFirstPlayerID + nI ), bRewind );
    }
    /// <summary>
    /// This is one engine-wide switch with no player ID.
    /// </summary>
    public void SetAutomaticBPM( bool bAutoBPM )
    {
      DJ.SetAutomaticBPM( bAutoBPM );
    }
    /// <summary>
    /// Stores and returns the status from AnalyseSoundBPM.
    /// </summary>
    public enumErrorCodes RequestSoundBPM( short nPlayerIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.AnalyseSoundBPM( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      return m_errorLast;
    }
    /// <summary>
    /// On failure this returns 0 rather than the negative code, unlike the duration getters; the
    /// code is kept in m_errorLast.
    /// </summary>
    public int GetSampleRate( short nPlayerIndex )
    {
      int nSampleRate = DJ.GetSampleRate( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      if( nSampleRate >= 0 )
      {
        m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nSampleRate;
      }
      else
      {
        m_errorLast = (enumErrorCodes)nSampleRate;
        return 0;
      }
    }
    public enumErrorCodes SetSampleRate( short nPlayerIndex, int nSampleRate )
    {
      m_errorLast = (enumErrorCodes)DJ.SetSampleRate( (short)( m_nFirstPlayerID + nPlayerIndex ), nSampleRate );
      return m_errorLast;
    }

    /// <summary>
    /// The player is marked for mixing whatever EnableMixingFeatures holds, and the mode is set to
    /// ED_ONE_TIME. The result is always ERR_NOERROR because neither engine call's status is read.
    /// </summary>
    public enumErrorCodes PlayListCreate( short nPlayerIndex )
    {
      DJ.PlayListSetForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), true );
      DJ.PlayListSetMode( (short)( m_nFirstPlayerID + nPlayerIndex ), (short)enumPlayListModes.ED_ONE_TIME );
      m_errorLast = enumErrorCodes.ERR_NOERROR;
      return m_errorLast;
    }
    /// <summary>
    /// Works like PlayListCreate but uses the caller's mode.
    /// </summary>
    public enumErrorCodes PlayListCreateEx( short nPlayerIndex, enumPlayListModes nMode )
    {
      DJ.PlayListSetForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), true );
      DJ.PlayListSetMode( (short)( m_nFirstPlayerID + nPlayerIndex ), (short)nMode );
      m_errorLast = enumErrorCodes.ERR_NOERROR;
      return m_errorLast;
    }
    /// <summary>
    /// The item index is passed to the engine unchanged.
    /// </summary>
    public enumErrorCodes PlayListAddItem( short nPlayerIndex, string strPathname, short nIndex )
    {
      strPathname = CheckUnicodePathname( strPathname, false );
      m_errorLast = (enumErrorCodes)DJ.PlayListAddItem( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname, nIndex );
      return m_errorLast;
    }
    public enumErrorCodes PlayListAddItemEx( short nPlayerIndex, string strPathname, short nIndex, enumPlayListItemType nItemType )
    {
      strPathname = CheckUnicodePathname( strPathname, false );
      m_errorLast = (enumErrorCodes)DJ.PlayListAddItemEx( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname, nIndex, (short)nItemType );
      return m_errorLast;
    }
    public enumErrorCodes PlayListAddItemWithTag( short nPlayerIndex, string strPathname, short nIndex, string strTag )
    {
      strPathname = CheckUnicodePathname( strPathname, false );
      m_errorLast = (enumErrorCodes)DJ.PlayListAddItemWithTag( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname, nIndex, strTag );
      return m_errorLast;
    }

    /// <summary>
    /// At, next and previous each make one engine call and store its status.
    /// </summary>
    public enumErrorCodes PlayListExecAt( short nPlayerIndex, short nIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.PlayListExecAt( (short)( m_nFirstPlayerID + nPlayerIndex ), nIndex );
      return m_errorLast;
    }
    public enumErrorCodes PlayListExecNext( short nPlayerIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.PlayListExecNext( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      return m_errorLast;
    }
    public enumErrorCodes PlayListExecPrev( short nPlayerIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.PlayListExecPrev( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      return m_errorLast;
    }
    /// <summary>
    /// The bool flags become 1 or 0 shorts for the engine.
    /// </summary>
    public enumErrorCodes PlayListExecute( short nPlayerIndex, bool bFromBegin )
    {
      m_errorLast = (enumErrorCodes)DJ.PlayListExecute( (short)( m_nFirstPlayerID + nPlayerIndex ), bFromBegin == true ? (short)1 : (short)0 );
      return m_errorLast;
    }
    public enumErrorCodes PlayListStop( short nPlayerIndex, bool bStopCurrSound )
    {
      m_errorLast = (enumErrorCodes)DJ.PlayListStop( (short)( m_nFirstPlayerID + nPlayerIndex ), bStopCurrSound == true ? (short)1 : (short)0 );
      return m_errorLast;
    }

    /// <summary>
    /// A non-negative result is the item count, and a negative one is the error code cast back to
    /// short.
    /// </summary>
    public short PlayListGetCount( short nPlayerIndex )
    {
      short nCount = DJ.PlayListGetCount( (short)( m_nFirstPlayerID + nPlayerIndex ) );
      if( nCount >= 0 )
      {
        m_errorLast = enumErrorCodes.ERR_NOERROR;
        return nCount;
      }
      else
      {
        m_errorLast = (enumErrorCodes)nCount;
        return (short)m_errorLast;
      }
    }
    /// <summary>
    /// The int item index is narrowed to short, the status is a uint, and the text comes back
    /// through szBuffer.
    /// </summary>
    public string PlayListGetItemString( short nPlayerIndex, int nItemIndex, enumPlayListStrings nString )
    {
      uint nSts = DJ.PlayListGetItemStringDotNet( (short)( m_nFirstPlayerID + nPlayerIndex ), (short)nItemIndex, (short)nString, szBuffer, 10 * 2048 );
      if( nSts == 0 )
      {
        m_errorLast = enumErrorCodes.ERR_NOERROR;
        string strItem = new string( szBuffer );
        strItem = strItem.Trim();
        return strItem;
      }
      else
      {
        m_errorLast = (enumErrorCodes)nSts;
        string str = "";
        return str;
      }
    }
    /// <summary>
    /// Same as PlayListGetItemString but calls the W engine function, whose status is a short.
    /// </summary>
    public string PlayListGetItemStringUnicode( short nPlayerIndex, short nItemIndex, enumPlayListStrings nString )
    {
      short nSts = DJ.PlayListGetItemStringDotNetW( (short)( m_nFirstPlayerID + nPlayerIndex ), nItemIndex, (short)nString, szBuffer, 10 * 2048 );
      if( nSts == 0 )
      {
        m_errorLast = enumErrorCodes.ERR_NOERROR;
        string strItem = new string( szBuffer );
        strItem = strItem.Trim();
        return strItem;
      }
      else
      {
        m_errorLast = (enumErrorCodes)nSts;
        string str = "";
        return str;
      }
    }

    /// <summary>
    /// The player is switched to mixing before the list loads. PlayListLoadSync does the same with
    /// the sync loader.
    /// </summary>
    public enumErrorCodes PlayListLoad( short nPlayerIndex, string strPathname, enumPlayListModes nMode )
    {
      strPathname = CheckUnicodePathname( strPathname, false );
      DJ.PlayListSetForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), true );
      m_errorLast = (enumErrorCodes)DJ.PlayListLoad( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname, (short)nMode );
      return m_errorLast;
    }
    public enumErrorCodes PlayListLoadSync( short nPlayerIndex, string strPathname, enumPlayListModes nMode )
    {
      strPathname = CheckUnicodePathname( strPathname, false );
      DJ.PlayListSetForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), true );
      m_errorLast = (enumErrorCodes)DJ.PlayListLoadSync( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname, (short)nMode );
      return m_errorLast;
    }
    /// <summary>
    /// The CD loader also marks the player for mixing first.
    /// </summary>
    public enumErrorCodes PlayListLoadFromCd( short nPlayerIndex, short nDrive )
    {
      DJ.PlayListSetForMixing( (short)( m_nFirstPlayerID + nPlayerIndex ), true );
      m_errorLast = (enumErrorCodes)DJ.PlayListLoadFromCd( (short)( m_nFirstPlayerID + nPlayerIndex ), nDrive );
      return m_errorLast;
    }
    /// <summary>
    /// Save paths go through CheckUnicodePathname with true, unlike load paths, which pass false.
    /// </summary>
    public enumErrorCodes PlayListSave( short nPlayerIndex, string strPathname, enumPlayListFormats nFormat )
    {
      strPathname = CheckUnicodePathname( strPathname, true );
      m_errorLast = (enumErrorCodes)DJ.PlayListSave( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname, (short)nFormat );
      return m_errorLast;
    }
    /// <summary>
    /// The position unit and scale enums are narrowed to short for the engine.
    /// </summary>
    public enumErrorCodes PlayListSaveAutomation( short nPlayerIndex, string strPathname, enumVolumeAutomationPosUnits nPosUnit, enumVolumeScales nScaleType )
    {
      strPathname = CheckUnicodePathname( strPathname, true );
      m_errorLast = (enumErrorCodes)DJ.PlayListSaveAutomation( (short)( m_nFirstPlayerID + nPlayerIndex ), strPathname, (short)nPosUnit, (short)nScaleType );
      return m_errorLast;
    }

    /// <summary>
    /// The old and new indexes are forwarded unchanged. PlayListRemoveItem follows the same
    /// pattern.
    /// </summary>
    public enumErrorCodes PlayListMoveItem( short nPlayerIndex, short nOldIndex, short nNewIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.PlayListMoveItem( (short)( m_nFirstPlayerID + nPlayerIndex ), nOldIndex, nNewIndex );
      return m_errorLast;
    }
    public enumErrorCodes PlayListRemoveItem( short nPlayerIndex, short nIndex )
    {
      m_errorLast = (enumErrorCodes)DJ.PlayListRemoveItem( (short)( m_nFirstPlayerID + nPlayerIndex ), nIndex );
      return m_errorLast;
    }
    #endregion
  }
  #endregion
}
