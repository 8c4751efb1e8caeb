/*
 * Wraps a native audio engine, reached through the DJ wrapper, as a COM-visible .NET object that
 * DJ applications drive. The constructor picks the 32-bit or 64-bit wrapper, builds every feature
 * manager, hands each one this object through Init and then starts the engine; Dispose undoes that
 * in a fixed order. Most methods pass a player index and a settings block to the engine and store
 * its integer result in m_errorLast, which LastError exposes. Engine-wide settings such as sounds
 * directory, scale units and rewind granularity are kept here and pushed to each created player in
 * the range that begins at m_nFirstPlayerID.
 */
namespace AudioDjStudioApi
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices; 
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text;
    using System.IO;

    [ProgId("AudioDjStudioApi.AudioDjStudioApiObj.4"),
    ComVisible(true)]
    [ComSourceInterfaces(typeof(ICOMComponentEvents)),
    ClassInterface(ClassInterfaceType.None),
    Guid("07CB9BFE-39F4-4C5F-8389-CCEF4D059777")]
    public partial class AudioDjStudioApiObj : IAudioDjStudioApiObj
    {
        /// <summary>
        /// Tested by Dispose: teardown runs only while this is true, and Dispose clears it before
        /// the engine calls so a second Dispose does nothing.
        /// </summary>
        private bool               m_bInitialized;
        /// <summary>
        /// Engine ID of the first player; public player indexes are offsets from it (see
        /// GetInternalPlayerIndex). The constructor sets it to -1.
        /// </summary>
        internal short             m_nFirstPlayerID;
        private short              m_nPlayersCreated;
        /// <summary>
        /// Native control handle returned by Handle and given to CallbackManagerDestroy during
        /// Dispose; it starts as zero.
        /// </summary>
        internal nint m_hCtrlHandle = IntPtr.Zero;
        /// <summary>
        /// -1 means no media file decoder exists, so Dispose skips MediaFileDecoderRemove.
        /// </summary>
        internal short             m_idMediaFileDecoder = -1;
        private string             m_strSoundDir;
        
        private enumGranularityTypes m_nFwRewGranularityType;
        private enumScaleUnits       m_nPosUnits;
        private short                m_nFwRewGranularity;
        private short                m_nBufferLength;
        private short                m_nBufferUpdateTime;
        private bool                 m_bCheckOutputDevicesLatency;
        private bool                 m_bEnableSpeakers;
        private bool                 m_bEnableAutoEqualiz;
        
        /// <summary>
        /// Result of the most recent engine call that records one; methods that fail before calling
        /// the engine may return a code without storing it here.
        /// </summary>
        internal enumErrorCodes    m_errorLast;

        internal bool m_bEnableMixingFeatures;
        
        /// <summary>
        /// Chosen in the constructor by process bitness; every native call goes through it.
        /// </summary>
        internal JalteBex.djWrapper DJ;

        private string g_strCommonDialogOpenFullPathname;
        private string g_strCommonDialogOpenPath;
        private string g_strCommonDialogOpenFilename;
        private string g_strCommonDialogOpenFilenameNoExt;
        private string g_strCommonDialogOpenExt;
        private string g_strCommonDialogOpenFilterIndex;
        private string g_strCommonDialogSaveFullPathname;
        private string g_strCommonDialogSavePath;
        private string g_strCommonDialogSaveFilename;
        private string g_strCommonDialogSaveFilenameNoExt;
        private string g_strCommonDialogSaveExt;
        private string g_strCommonDialogSaveFilterIndex;

        /// <summary>
        /// One shared 20480-character buffer for the whole object that the engine writes text into;
        /// BufferToString and BufferText read it back.
        /// </summary>
        internal char[] szBuffer = new char[20480];

        /// <summary>
        /// The text the engine wrote into a buffer: the characters before its terminating NUL.
        /// </summary>
        internal static string BufferToString(char[] buffer)
        {
            // Example: a buffer holding 'a', 'b', '\0' gives length 2 and "ab"; with no NUL at all
            // the whole buffer, 20480 characters for szBuffer, is returned.
            int nLength = Array.IndexOf(buffer, '\0');
            return new string(buffer, 0, nLength < 0 ? buffer.Length : nLength);
        }

        /// <summary>
        /// Sets m_errorLast from the engine's answer and gives the text it wrote into szBuffer, or
        /// "" on an error.
        /// </summary>
        internal String BufferText(short nError)
        {
            // The error is recorded before the check, so a successful call also resets m_errorLast
            // to the code 0 maps to; any nonzero code gives "" whatever the buffer holds.
            m_errorLast = (enumErrorCodes)nError;
            if (nError != 0)
                return "";
            return BufferToString(szBuffer);
        }

        #region Imports

        [DllImport("user32.Dll")]
        internal static extern nint PostMessage(nint hWnd, int msg, int wParam, int lParam);  

        /// <summary>
        /// Win32 IsWindow returns nonzero only for a handle that names an existing window; the
        /// feedback creators use it to reject stale handles.
        /// </summary>
        [DllImport("user32")]
        internal static extern int IsWindow(nint hwnd);

        /// <summary>
        /// Win32 call that writes the 8.3 short form of an existing path; CheckUnicodePathname uses
        /// it to give the engine an ASCII-only path.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        internal extern static int GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)] string path,
            [MarshalAs(UnmanagedType.LPTStr)] System.Text.StringBuilder shortPath,
            int shortPathLength);
        #endregion Imports


        #region C# Interface Specific

        /// <summary>
        /// Builds the object in three phases: managers are constructed, then initialized with this
        /// object, then the native engine is started.
        /// </summary>
        public AudioDjStudioApiObj()
        {
            // IntPtr.Size is 8 only in a 64-bit process, so the wrapper always matches the bitness
            // of the loaded native library.
            if (IntPtr.Size == 8)
            {
                DJ = new JalteBex.DJx64();
            }
            else
            {
                DJ = new JalteBex.DJx86();
            }

            m_bInitialized          = false;
            
            m_nFirstPlayerID        = -1;
            m_nPlayersCreated       = 0;
            m_errorLast             = enumErrorCodes.ERR_NOERROR;
            m_strSoundDir           = "";

            // Defaults: positions in milliseconds, forward/rewind steps of 5 as a percentage, and
            // a 500 buffer length, which sits inside the 100 to 5000 range BufferLength enforces.
            m_nPosUnits                  = enumScaleUnits.SCALE_MILLISECONDS;
            m_nFwRewGranularityType      = enumGranularityTypes.GRANUL_PERCENTAGE;
            m_nFwRewGranularity          = 5;
            m_nBufferLength              = 500;
            m_nBufferUpdateTime          = 100;
            m_bCheckOutputDevicesLatency = false;
            m_bEnableSpeakers            = false;
            m_bEnableAutoEqualiz         = false;
            m_bEnableMixingFeatures      = true;
            
            // Every manager is created before any Init call below, so when any Init runs all
            // sibling fields on this object are already non-null.
            DisplayVUMeter            = new VUMeter();
            DisplaySpectrum           = new Spectrum();
            DisplayOscilloscope       = new Oscilloscope();
            DisplayWaveform           = new Waveform();
            GraphicBarsManager        = new GraphicBarsMan();
            DisplayVideoPlayer        = new VideoPlayer();
            DisplayVideoMixer         = new VideoMixer();
            CustomDSP                 = new CustomDSPs();
            VST                       = new VSTs();
            DelayedPlayback           = new DelayedPlaybackMan();
            VolumeAutomation          = new VolumeAutomationMan();
            ASIO                      = new ASIOMan();
            CoreAudioDevices          = new CoreAudioDevicesMan();
            TagsReader                = new TagsReaderMan();
            MIDI                      = new MIDIMan();
            WASAPI                    = new WASAPIMan();
            DisplayWaveformScroller   = new WaveformScroller();
            Downloader                = new DownloaderDj();
            MediaFileDecoder          = new MediaFileDecoderMan();
            SoundGenerator            = new SoundGeneratorMan();
            DisplaySpectrumEnh        = new SpectrumEnh();
            ZIP                       = new ZipMan();
            Effects                   = new EffectsMan();
            SoundComposer             = new SoundComposerMan();
            m_Fader                   = new FaderObject();
            EncodeFormats             = new EncodeFormatsMan();
            DisplayTracksBoard        = new TracksBoard();
            Youtube                   = new YoutubeMan();
            SoundRecognizer           = new SoundRecognizerMan();
            
            // Each manager receives the owner so its calls can reach DJ, m_errorLast and the
            // player-index helpers kept here.
            ASIO              .Init(this);
            CoreAudioDevices  .Init(this);
            TagsReader        .Init(this);
            MIDI              .Init(this);
            WASAPI            .Init(this);
            DisplayWaveformScroller.Init(this);
            Downloader        .Init(this);
            MediaFileDecoder  .Init(this);
            SoundGenerator    .Init(this);
            DisplayVUMeter    .Init(this);
            DisplaySpectrum   .Init(this);
            DisplayOscilloscope  .Init(this);
            DisplayWaveform      .Init(this);
            GraphicBarsManager   .Init(this);
            DisplayVideoPlayer   .Init(this);
            DisplayVideoMixer    .Init(this);
            CustomDSP      .Init(this);
            VST            .Init(this);
            DelayedPlayback.Init(this);
            VolumeAutomation.Init(this);
            DisplaySpectrumEnh.Init(this);
            ZIP               .Init(this);
            Effects           .Init(this);
            m_Fader           .Init(this);
            SoundComposer     .Init(this);
            EncodeFormats     .Init(this);
            DisplayTracksBoard.Init(this);
            Youtube           .Init(this);
            SoundRecognizer   .Init(this);
           
            // The engine is started only after all managers are set up; EnableInternalEncoders is
            // the last step.
            DJ.GetInitInfo(0, "adjstudnetapi");

            string szTrustedMarket = "rum.st;Trum.st;";

            DJ.DotNetInit(szTrustedMarket);

            DJ.EnableInternalEncoders(true);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        public void Dispose()
        {
            // Teardown runs only when the initialized flag is set and is skipped entirely
            // otherwise.
            if (m_bInitialized == true)
            {
                // Cleared before the engine calls so a repeated or re-entrant Dispose cannot run
                // the teardown twice.
                m_bInitialized = false;

                //terminate time manager
                DJ.StopRealTimeClock();

                //destroy players
                DJ.RemoveAllocatedPlayers(m_nFirstPlayerID, m_nPlayersCreated);

                // Only a decoder that was actually allocated (ID not -1) is removed; players are
                // removed first, and the callback manager and engine go last.
                if (m_idMediaFileDecoder != -1)
                {
                    DJ.MediaFileDecoderRemove(m_idMediaFileDecoder);
                }
                
                //destroy callback object
                DJ.CallbackManagerDestroy(m_hCtrlHandle);    
                
                //terminate engine
                DJ.DotNetExit();

                m_errorLast = enumErrorCodes.ERR_NOERROR;
            }
        }

        /// <summary>
        /// Packs a Color into the engine's 0x00BBGGRR integer and drops alpha. Example: R=0x12,
        /// G=0x34, B=0x56 gives 0x563412. Color.Empty maps to -1, which no RGB value can produce
        /// because the packed value never exceeds 0xFFFFFF.
        /// </summary>
        internal int ColorToInt(Color color)
        {
            if (color.IsEmpty == true)
            {
                return -1;
            }
            else
            {
                return color.R | (color.G << 8) | (color.B << 16);
            }
        }     

        /// <summary>
        /// Inverse of ColorToInt: -1 becomes Color.Empty; any other value is split into its low
        /// three bytes with alpha forced to 255, so 0x563412 yields R=0x12, G=0x34, B=0x56.
        /// </summary>
        internal void IntToColor(int color32, ref Color color)
        {
            if (color32 == -1)
            {
                color = Color.Empty;
            }
            else
            {
                color = Color.FromArgb(255, (color32 & 0x000000FF), ((color32 & 0x0000FF00) >> 8), ((color32 & 0x00FF0000) >> 16));
            }
        }

        /// <summary>
        /// Splits a packed 0x00BBGGRR value into components. The outputs are zeroed first, so on -1
        /// (no color) the caller gets false together with 0, 0, 0.
        /// </summary>
        internal bool GetRGB(int colorRGB, out int red, out int green, out int blue)
        {
            red   = 0;
            green = 0;
            blue  = 0;
            
            if (colorRGB == -1)
            {
                return false;
            }

            red = colorRGB & 0x000000FF;
            green = (colorRGB & 0x0000FF00) >> 8;
            blue = (colorRGB & 0x00FF0000) >> 16;

            return true;
        }

        #endregion
        
        #region Feedback management accessors
        
        /// <summary>
        /// Fader instance; feedback calls for FBK_FADERDISPLAY use its m_nFaderID in place of the
        /// caller's player index.
        /// </summary>
        private FaderObject m_Fader;        

        /// <summary>
        /// Creates a visual feedback of the given type drawn into an existing window. FBK_OFF and
        /// FBK_SPECTRUM skip the window check; every other type needs a nonzero handle that
        /// IsWindow accepts.
        /// </summary>
        internal enumErrorCodes CreateFeedback(short nPlayerIndex, enumFeedbacks nType, nint hWndTarget)
        {
            //check target window before creation of the feedback
            if (nType != enumFeedbacks.FBK_OFF && nType != enumFeedbacks.FBK_SPECTRUM)
            {
                // A rejected window returns ERR_INVALID_WINDOW without calling the engine, so
                // m_errorLast keeps its earlier value in that case.
                if (((IntPtr)hWndTarget).ToInt32() == 0 || IsWindow(hWndTarget) == 0)
                {
                    return enumErrorCodes.ERR_INVALID_WINDOW;
                }
            }

            // The fader display belongs to the fader, not a player, so nPlayerIndex is ignored and
            // the fader's own ID is sent instead.
            if (nType == enumFeedbacks.FBK_FADERDISPLAY)
            {
                m_errorLast = (enumErrorCodes) DJ.CreateFeedback(Fader.m_nFaderID, (short) nType, ((IntPtr)hWndTarget).ToInt32());
            }
            else
            {
                m_errorLast = (enumErrorCodes) DJ.CreateFeedback(nPlayerIndex, (short)nType, ((IntPtr)hWndTarget).ToInt32());
            }

            return m_errorLast;
        }

        /// <summary>
        /// Like CreateFeedback, but the engine places the feedback inside hWndParent at the given
        /// rectangle; the same window check and fader-ID substitution apply.
        /// </summary>
        internal enumErrorCodes CreateFeedbackEx(short nPlayerIndex, enumFeedbacks nType, nint hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            //check target window before creation of the feedback
            if (nType != enumFeedbacks.FBK_OFF && nType != enumFeedbacks.FBK_SPECTRUM)
            {
                if (((IntPtr)hWndParent).ToInt32() == 0 || IsWindow(hWndParent) == 0)
                {
                    return enumErrorCodes.ERR_INVALID_WINDOW;
                }
            }

            if (nType == enumFeedbacks.FBK_FADERDISPLAY)
            {
                m_errorLast = (enumErrorCodes)DJ.CreateFeedbackEx(Fader.m_nFaderID, (short)nType, ((IntPtr)hWndParent).ToInt32(), nLeft, nTop, nWidth, nHeight);
            }
            else
            {
                m_errorLast = (enumErrorCodes) DJ.CreateFeedbackEx(nPlayerIndex, (short) nType, ((IntPtr)hWndParent).ToInt32(), nLeft, nTop, nWidth, nHeight);
            }

            return m_errorLast;
        }

        /// <summary>
        /// Forwards the new size with the dimensions cast to uint; unlike Create and Show there is
        /// no fader-ID substitution, so the index is passed through as given.
        /// </summary>
        internal enumErrorCodes ResizeFeedback(short nPlayerIndex, enumFeedbacks nType, int nWidth, int nHeight)
        {
            m_errorLast = (enumErrorCodes) DJ.ResizeFeedback(nPlayerIndex, (short) nType, (uint) nWidth, (uint) nHeight);

            return m_errorLast;
        }

        /// <summary>
        /// Hides or shows an existing feedback; for the fader display the fader's ID replaces
        /// nPlayerIndex.
        /// </summary>
        internal enumErrorCodes ShowFeedback(short nPlayerIndex, enumFeedbacks nType, bool bShow)
        {
            if (nType == enumFeedbacks.FBK_FADERDISPLAY)
            {
                m_errorLast = (enumErrorCodes) DJ.ShowFeedback(Fader.m_nFaderID, (short) nType, bShow);
            }
            else
            {
                m_errorLast = (enumErrorCodes) DJ.ShowFeedback(nPlayerIndex, (short) nType, bShow);
            }
            
            return m_errorLast;
        }

        /// <summary>
        /// Redirects an existing feedback to another window; unlike CreateFeedback, the handle goes
        /// to the engine without an IsWindow check.
        /// </summary>
        internal enumErrorCodes SetFeedbackHwnd(short nPlayerIndex, enumFeedbacks nType, nint hWndTarget)
        {
            m_errorLast = (enumErrorCodes)DJ.SetFeedbackHwnd(nPlayerIndex, (short)nType, ((IntPtr)hWndTarget).ToInt32());

            return m_errorLast;
        }

        /// <summary>
        /// The GetConfigFeedback overloads pick the engine getter by descriptor type and, unlike
        /// the Set overloads, leave m_errorLast untouched.
        /// </summary>
        internal void GetConfigFeedback(short nPlayerIndex, ref JalteBex.VU_PARAMS_DESC config)
        {
            DJ.GetConfigVuMeter(nPlayerIndex, config);
        }

        internal void GetConfigFeedback(short nPlayerIndex, ref JalteBex.SPECTR_PARAMS_DESC config)
        {
            DJ.GetConfigSpectrum(nPlayerIndex, config);
        }

        internal void GetConfigFeedback(short nPlayerIndex, ref JalteBex.OSCILL_PARAMS_DESC config)
        {
            DJ.GetConfigOscilloscope(nPlayerIndex, config);
        }

        internal void GetConfigFeedback(short nPlayerIndex, ref JalteBex.WAVEFORM_DISPLAY_DESC config)
        {
            DJ.GetConfigWaveform(nPlayerIndex, config);
        }

        /// <summary>
        /// This overload takes a fader index directly; no substitution with Fader.m_nFaderID
        /// happens here.
        /// </summary>
        internal void GetConfigFeedback(short nFaderIndex, ref JalteBex.FADER_DISPLAY_DESC config)
        {
            DJ.GetConfigFaderDisplay(nFaderIndex, config);
        }

        /// <summary>
        /// Reads the fader's own settings rather than its display settings; no error code is
        /// recorded.
        /// </summary>
        internal void GetFaderConfig(short nFaderIndex, ref JalteBex.FADER_DESC config)
        {
            DJ.GetFaderConfigDotNet(nFaderIndex, config);
        }

        /// <summary>
        /// The SetConfigFeedback overloads choose the engine setter by descriptor type and record
        /// the engine's result in m_errorLast.
        /// </summary>
        internal enumErrorCodes SetConfigFeedback(short nPlayerIndex, ref JalteBex.VU_PARAMS_DESC config)
        {
            m_errorLast = (enumErrorCodes) DJ.SetConfigVuMeter(nPlayerIndex, config);

            return m_errorLast;
        }

        internal enumErrorCodes SetConfigFeedback(short nPlayerIndex, ref JalteBex.SPECTR_PARAMS_DESC config)
        {
            m_errorLast = (enumErrorCodes) DJ.SetConfigSpectrum(nPlayerIndex, config);

            return m_errorLast;
        }

        internal enumErrorCodes SetConfigFeedback(short nPlayerIndex, ref JalteBex.OSCILL_PARAMS_DESC config)
        {
            m_errorLast = (enumErrorCodes)DJ.SetConfigOscilloscope(nPlayerIndex, config);

            return m_errorLast;
        }

        internal enumErrorCodes SetConfigFeedback(short nPlayerIndex, ref JalteBex.WAVEFORM_DISPLAY_DESC config)
        {
            m_errorLast = (enumErrorCodes)DJ.SetConfigWaveform(nPlayerIndex, config);
            
            return m_errorLast;
        }

        /// <summary>
        /// The index goes straight to the fader-display setter, so the caller must pass the fader's
        /// index here, not a player index.
        /// </summary>
        internal enumErrorCodes SetConfigFeedback(short nPlayerIndex, ref JalteBex.FADER_DISPLAY_DESC config)
        {
            m_errorLast = (enumErrorCodes) DJ.SetConfigFaderDisplay(nPlayerIndex, config);
               
            return m_errorLast;
        }

        internal void SetFaderConfig(short nFader, ref JalteBex.FADER_DESC config)
        {
            DJ.SetFaderConfig(nFader, config);
        }

        /// <summary>
        /// Fills a managed short array with current spectrum values; nTableLength is the count the
        /// engine may write, cast to uint.
        /// </summary>
        internal enumErrorCodes GetSpectrumTable(short nPlayerIndex, short[] tableValues, int nTableLength)
        {
            m_errorLast = (enumErrorCodes) DJ.GetSpectrumTable(nPlayerIndex, tableValues, (uint) nTableLength);

            return m_errorLast;
        }

        /// <summary>
        /// Same as the array overload but writes to native memory at tableValues, which the caller
        /// must size for nTableLength values.
        /// </summary>
        internal enumErrorCodes GetSpectrumTable(short nPlayerIndex, nint tableValues, int nTableLength)
        {
            m_errorLast = (enumErrorCodes)DJ.GetSpectrumTable(nPlayerIndex, tableValues, (uint)nTableLength);

            return m_errorLast;
        }

        #endregion

        #region Callback plumbing

        /// <summary>
        /// Events for COM and .NET clients; ComSourceInterfaces on the class exposes them to COM
        /// through ICOMComponentEvents.
        /// </summary>
        public event CallbackForPlayersEvents OnPlayersEvents;

        public event CallbackForCdDrivesEvents OnCdDrivesEvents;

        public event CallbackForCoreAudioEvents OnCoreAudioEvents;

        public event CallbackForMidiMarkerEvents OnMidiMarkerEvents;

        public event CallbackForMidiStreamEvents OnMidiStreamEvents;

        public event CallbackForMidiKeyboardEvents OnMidiKeyboardEvents;

        public event CallbackForDownloaderEvents OnDownloaderEvents;

        public event CallbackWaveformScrollerMouseNotif OnWaveformScrollerMouseNotif;

        public event CallbackWaveformScrollerManualScroll OnWaveformScrollerManualScroll;

        public event CallbackCurveDesignerPointsChange OnCurveDesignerPointsChange;

        public event CallbackForCastingEvents OnCastingEvents;

        public event CallbackDeviceChange OnDeviceChange;
        
        public event CallbackDisplayConfigChanged OnDisplayConfigChanged;
        
        public event CallbackZipOperationPerc OnZipOperationPerc;

        public event CallbackTracksboardPlayHeadPos OnTracksBoardPlayHeadPositionChange;

        public event CallbackTracksboardRange OnTracksBoardDisplayRangeChange;

        public event CallbackTracksboardWidth OnTracksBoardDisplayWidthChange;

        public event CallbackTracksboardMouseNotif OnTracksBoardMouseNotification;

        public event CallbackTracksboardItemMoved OnTracksBoardItemMoving;

        public event CallbackTracksboardItemSelected OnTracksboardItemSelected;

        public event CallbackTracksboardItemVolumeChanged OnTracksBoardItemVolumeChanged;

        public event CallbackTracksboardItemClicked OnTracksBoardItemClick;

        public event CallbackTracksboardItemDblClicked OnTracksBoardItemDblClick;

        public event CallbackTracksboardPaintDone OnTracksBoardPaintDone;

        public event CallbackForYoutubeEvents OnYoutubeEvents;

        public event CallbackForSoundRecognizerEvents OnSoundRecognizerEvents;

        public event CallbackTracksboardDropFile OnTracksBoardDropFile;

        public event CallbackTracksboardControl OnTracksBoardControl;

        public event CallbackTracksboardLineReached OnTracksBoardLineReached;

        public event CallbackTracksboardLineMoved OnTracksBoardLineMoved;    

        #endregion    
    
        /// <summary>
        /// Each feature manager is a public field paired with a Get method that returns the same
        /// instance; EditorBrowsable(Never) hides both from IDE member lists, and the constructor
        /// fills every one of them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public VUMeter DisplayVUMeter;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public VUMeter DisplayVUMeterGet() {	return DisplayVUMeter;	}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Spectrum DisplaySpectrum;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Spectrum DisplaySpectrumGet() { return DisplaySpectrum; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Oscilloscope DisplayOscilloscope;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Oscilloscope DisplayOscilloscopeGet() { return DisplayOscilloscope; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Waveform DisplayWaveform;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Waveform DisplayWaveformGet() { return DisplayWaveform;	}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public GraphicBarsMan GraphicBarsManager;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GraphicBarsMan GraphicBarsManagerGet() { return GraphicBarsManager; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public VideoPlayer DisplayVideoPlayer;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public VideoPlayer DisplayVideoPlayerGet() { return DisplayVideoPlayer;	}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public VideoMixer DisplayVideoMixer;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public VideoMixer DisplayVideoMixerGet() { return DisplayVideoMixer; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public CustomDSPs CustomDSP;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CustomDSPs CustomDSPGet() { return CustomDSP; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public VSTs VST;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public VSTs VSTGet() { return VST;	}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public DelayedPlaybackMan DelayedPlayback;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DelayedPlaybackMan DelayedPlaybackGet() { return DelayedPlayback; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public VolumeAutomationMan VolumeAutomation;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public VolumeAutomationMan VolumeAutomationGet() { return VolumeAutomation; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ASIOMan ASIO;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ASIOMan ASIOGet() { return ASIO;	}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public CoreAudioDevicesMan CoreAudioDevices;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CoreAudioDevicesMan CoreAudioDevicesGet() { return CoreAudioDevices;	}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public MIDIMan MIDI;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MIDIMan MIDIGet() { return MIDI; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public WASAPIMan WASAPI;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public WASAPIMan WASAPIGet() { return WASAPI; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public WaveformScroller DisplayWaveformScroller;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public WaveformScroller DisplayWaveformScrollerGet() { return DisplayWaveformScroller;	}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public TagsReaderMan TagsReader;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TagsReaderMan TagsReaderGet() { return TagsReader;	}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public DownloaderDj Downloader;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DownloaderDj DownloaderGet() { return Downloader; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public MediaFileDecoderMan MediaFileDecoder;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MediaFileDecoderMan MediaFileDecoderGet() { return MediaFileDecoder;	}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SoundGeneratorMan SoundGenerator;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SoundGeneratorMan SoundGeneratorGet() { return SoundGenerator; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SpectrumEnh DisplaySpectrumEnh;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SpectrumEnh DisplaySpectrumEnhGet() { return DisplaySpectrumEnh; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ZipMan ZIP;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ZipMan ZIPGet() { return ZIP; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public EffectsMan Effects;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public EffectsMan EffectsGet() { return Effects; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SoundComposerMan SoundComposer;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SoundComposerMan SoundComposerGet() { return SoundComposer; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public EncodeFormatsMan EncodeFormats;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public EncodeFormatsMan EncodeFormatsGet() { return EncodeFormats; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public TracksBoard DisplayTracksBoard;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TracksBoard TracksBoardGet() { return DisplayTracksBoard; }
       
        [EditorBrowsable(EditorBrowsableState.Never)]
        public YoutubeMan Youtube;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public YoutubeMan YoutubeManGet() { return Youtube; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SoundRecognizerMan SoundRecognizer;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SoundRecognizerMan SoundRecognizerGet() { return SoundRecognizer; }

        /// <summary>
        /// Stores an engine error code received as a plain int into m_errorLast.
        /// </summary>
        private void SetLastErrorCallback(int nLastError)
        {
            m_errorLast = (enumErrorCodes) nLastError;
        }

        #region Common properties

        /// <summary>
        /// Read-only; returns m_hCtrlHandle, which is zero until something else sets it.
        /// </summary>
        public nint Handle
        {
            get
            {
                 return m_hCtrlHandle;
            }
        }

        /// <summary>
        /// The setter lets a caller reset or overwrite the stored code, for example to ERR_NOERROR
        /// before a sequence of calls.
        /// </summary>
        public enumErrorCodes LastError
        {
            get
            {
                return m_errorLast;
            }
            set
            {
                m_errorLast = value;
            }
        }

        /// <summary>
        /// Stores the directory and pushes it to every created player. With no players created the
        /// loop runs zero times and the value is only stored.
        /// </summary>
        public string SoundsDirectory
        {
            get
            {
                return m_strSoundDir;
            }

            set
            {
                m_strSoundDir = value;

                // Players occupy consecutive engine IDs: with m_nFirstPlayerID 4 and three players
                // created, the loop updates 4, 5 and 6.
                for (short nPlayerIndex = 0; nPlayerIndex < m_nPlayersCreated; nPlayerIndex++)
                {
                    DJ.SetSoundsDir((short)(m_nFirstPlayerID + nPlayerIndex), m_strSoundDir);
                }
            }
        }

        /// <summary>
        /// Stored, then sent to each created player as a short, using the same consecutive-ID loop
        /// as SoundsDirectory.
        /// </summary>
        public enumGranularityTypes ForwRewGranularityType
        {
            get
            {
                return m_nFwRewGranularityType;
            }

            set
            {
                m_nFwRewGranularityType = value;

                for (short nPlayerIndex = 0; nPlayerIndex < m_nPlayersCreated; nPlayerIndex++)
                {
                    DJ.SetRwForwGranularityType((short)(m_nFirstPlayerID + nPlayerIndex), (short)m_nFwRewGranularityType);
                }
            }
        }

        /// <summary>
        /// Sets the unit for positions for every created player; the default from the constructor
        /// is milliseconds.
        /// </summary>
        public enumScaleUnits ScaleUnits
        {
            get
            {
                return m_nPosUnits;
            }

            set
            {
                m_nPosUnits = value;

                for (short nPlayerIndex = 0; nPlayerIndex < m_nPlayersCreated; nPlayerIndex++)
                {
                    DJ.SetScaleUnits((short)(m_nFirstPlayerID + nPlayerIndex), (short)m_nPosUnits);
                }
            }
        }

        /// <summary>
        /// Step size for forward and rewind, stored after clamping and then sent to each created
        /// player.
        /// </summary>
        public short ForwRewGranularity
        {
            get
            {
                return m_nFwRewGranularity;
            }

            set
            {
                // Clamped to 1..20 rather than rejected: 0 becomes 1 and 25 becomes 20.
                if (value < 1)
                {
                    value = 1;
                }
                else if (value > 20)
                {
                    value = 20;
                }

                m_nFwRewGranularity = value;

                for (short nPlayerIndex = 0; nPlayerIndex < m_nPlayersCreated; nPlayerIndex++)
                {
                    DJ.SetRwForwGranularity((short)(m_nFirstPlayerID + nPlayerIndex), m_nFwRewGranularity);
                }
            }
        }

        /// <summary>
        /// Buffer length, clamped and applied engine-wide in one call rather than per player.
        /// </summary>
        public short BufferLength
        {
            get
            {
                return m_nBufferLength;
            }

            set
            {
                // Clamped to 100..5000: 50 is stored as 100 and 8000 as 5000.
                if (value < 100)
                {
                    value = 100;
                }
                else if (value > 5000)
                {
                    value = 5000;
                }

                m_nBufferLength = value;

                DJ.SetBufferLength(m_nBufferLength);
            }
        }

        #endregion
        /// <summary>
        /// Turns a public player index into the engine's player ID. Example: with m_nFirstPlayerID
        /// 10, index 2 becomes 12.
        /// </summary>
        internal short GetInternalPlayerIndex(short nPlayerIndex)
        {          
            // Indexes 3000 through 3999 already are engine IDs for direct output players and pass
            // through without the offset.
            if (nPlayerIndex >= 3000 && nPlayerIndex < 4000)
            {
                return nPlayerIndex; //direct output player
            }
            else
            {
                return (short)(m_nFirstPlayerID + nPlayerIndex);
            }
        }


        #region unicode stuff
        [DllImport("kernel32.dll", EntryPoint = "Sleep", SetLastError = true)]

        private static extern void Sleep(int dwMilliseconds);

        /// <summary>
        /// Check if given pathname contains non-ascii chars. If so, get the short DOS pathname, unless the pathname starts with "<"
        /// </summary>
        /// <param name="strPathname">pathname to check</param>
        /// <returns>returns given pathname, or the short dos pathname when given pathname contains non-ascii chars</returns>
        internal string CheckUnicodePathname(string strPathname, bool bForSave)
        {
            // ASCIIEncoding replaces each non-ASCII character with '?', so the round trip changes
            // the string only when it held such characters; "café.mp3" comes back as "caf?.mp3"
            // and fails the comparison.
            System.Text.ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] tab = encoding.GetBytes(strPathname);
            string strPathname2 = encoding.GetString(tab);
            if (strPathname2 == strPathname)
            {
                return strPathname;
            }
            else
            {
				// Paths beginning with "<" are returned unchanged even when they hold non-ASCII
				// characters.
				if (strPathname.Substring(0, 1) != "<")
                {
                    // GetShortPathName works only on an existing file, so a save target is created
                    // empty first to give it a short name.
                    if (bForSave == true)
                    {
                        if (System.IO.File.Exists(strPathname) == false)
                        {
                            FileStream oFile = System.IO.File.Create(strPathname);
                            oFile.Close();
                        }
                    }

                    // The short name is read into a 255-character buffer; the API's return value
                    // is not checked here.
                    System.Text.StringBuilder shortPath = new System.Text.StringBuilder(255);
                    GetShortPathName(strPathname, shortPath, shortPath.Capacity);

                    return shortPath.ToString();
                }
                else
                {
                    return strPathname;
                }
            }
        }

        #endregion unicode stuff

        #region Picture handling

        /// <summary>
        /// The picture path goes through the non-ASCII check without creating any file, since it is
        /// read, not written.
        /// </summary>
        internal enumErrorCodes SetFeedbackBackPictureFromFile(short nPlayerIndex, enumFeedbacks nFeedbackType, string strPathname)
        {

            strPathname = CheckUnicodePathname(strPathname, false);
            m_errorLast = (enumErrorCodes) DJ.SetFeedbackBackPictureFromFile(nPlayerIndex, (short) nFeedbackType, strPathname);

            return m_errorLast;
        }

        /// <summary>
        /// Sends the bitmap handle as a 32-bit integer; the engine result goes to m_errorLast.
        /// </summary>
        internal enumErrorCodes SetFeedbackBackPictureFromHandle(short nPlayerIndex, enumFeedbacks nFeedbackType, IntPtr hBitmap)
        {
            m_errorLast = (enumErrorCodes)DJ.SetFeedbackBackPictureFromHandle(nPlayerIndex, (short)nFeedbackType, hBitmap.ToInt32());

            return m_errorLast;
        }

        #endregion Picture handling

        #region Export to file

        /// <summary>
        /// Copies the current settings of every encoder manager into four engine descriptors for
        /// the player, then asks the engine to export the range to strPathname. nReserved is not
        /// used.
        /// </summary>
        internal enumErrorCodes ExportToFileInternal(short nPlayerIndex, int nFrequency, int nChannels, int nReserved, int nStartPosition, int nEndPosition, string strPathname)
        {
            // bForSave is true so a non-ASCII target is created empty first and can receive a
            // short path.
            strPathname = CheckUnicodePathname(strPathname, true);

            // Fields are copied from EncodeFormats as they are at call time, so settings changed
            // later do not affect this export.
            JalteBex.EDITOR_ENCODING_DESC encodingDesc = new JalteBex.EDITOR_ENCODING_DESC();

            encodingDesc.nEncodeFormat = (short)EncodeFormats.m_nFormatToUse;
            
            encodingDesc.nEncodeWmaMode      = (short)EncodeFormats.WMA.m_nEncodeMode;
            encodingDesc.nEncodeWmaVBRQuality= (short)EncodeFormats.WMA.m_nQuality;
            encodingDesc.nEncodeWmaCBR       = (short)EncodeFormats.WMA.m_nCBR;
            encodingDesc.nEncodeWmaProfile   = (short)EncodeFormats.WMA.m_nProfile; ;
            
            encodingDesc.nEncodeOggMode      = (short)EncodeFormats.OGG.m_nEncodeMode;
            encodingDesc.fEncodeOggQuality   = EncodeFormats.OGG.m_fQuality;
            encodingDesc.nEncodeOggBitrate   = (short)EncodeFormats.OGG.m_nBitrate;
            encodingDesc.nEncodeOggResampleFreq = (short)EncodeFormats.OGG.m_nResampleFrequency;
            // The engine descriptor takes flags as integers, so each bool setting is stored as 1
            // or 0.
            if(EncodeFormats.OGG.m_bDownmix == true) {encodingDesc.bEncodeOggDownmix = 1;}
            else                        {encodingDesc.bEncodeOggDownmix = 0;}
            
            encodingDesc.nEncodeMp3Mode      = (short)EncodeFormats.MP3.m_nEncodeMode;
            encodingDesc.nEncodeMp3Presets   = (short)EncodeFormats.MP3.m_nPreset;
            encodingDesc.nEncodeMp3ABR       = (short)EncodeFormats.MP3.m_nABR;
            encodingDesc.nEncodeMp3CBR       = (short)EncodeFormats.MP3.m_nCBR;
            if(EncodeFormats.MP3.m_bDownmix == true) {encodingDesc.bEncodeMp3Downmix = 1;}
            else                        {encodingDesc.bEncodeMp3Downmix = 0;}

            encodingDesc.strEncodeOggCustomString = EncodeFormats.OGG.m_strCustomString;
            encodingDesc.strEncodeMp3CustomString = EncodeFormats.MP3.m_strCustomString;

            encodingDesc.nEncodeAacMode = (short) EncodeFormats.AAC.m_nEncodeMode;
            encodingDesc.fEncodeAacQuality = EncodeFormats.AAC.m_fQuality;
            if (EncodeFormats.AAC.m_bWrapInMP4 == true) { encodingDesc.bEncodeAacWrapMp4 = 1; }
            else { encodingDesc.bEncodeAacWrapMp4 = 0; }
            encodingDesc.strEncodeAacCustomString = EncodeFormats.AAC.m_strCustomString;

            // The results of the four descriptor calls are not checked; all of them come before
            // the export request.
            DJ.SetPlayerEncodingParameters(nPlayerIndex, encodingDesc);

            //opus
            JalteBex.EDITOR_ENCODING_OPUS_DESC encodingDescOpus = new JalteBex.EDITOR_ENCODING_OPUS_DESC();

            encodingDescOpus.nEncodeOpusMode = (short)EncodeFormats.OPUS.m_nEncodeMode;
            encodingDescOpus.nEncodeOpusBitrate = (short)EncodeFormats.OPUS.m_nBitrate;
            encodingDescOpus.nEncodeOpusDownmixMode = (short)EncodeFormats.OPUS.m_nDownmixMode;
            encodingDescOpus.strEncodeOpusCustomString = EncodeFormats.OPUS.m_strCustomString;

            DJ.SetPlayerEncodingParametersOpus(nPlayerIndex, encodingDescOpus);

            //aacplus
            JalteBex.EDITOR_ENCODING_AACP_DESC encodingDescAacPlus = new JalteBex.EDITOR_ENCODING_AACP_DESC();

            encodingDescAacPlus.nEncodeMode = (short)EncodeFormats.AACPlus.m_nEncodeMode;
            encodingDescAacPlus.nEncodeBitrate = (short)EncodeFormats.AACPlus.m_nEncodeCBR;
            encodingDescAacPlus.strEncodeCustomString = EncodeFormats.AACPlus.m_strCustomString;

            DJ.SetPlayerEncodingParametersAacPlus(nPlayerIndex, encodingDescAacPlus);

            //various encoding modes
            JalteBex.ENCODING_MODES_DESC modesDesc = new JalteBex.ENCODING_MODES_DESC();

            modesDesc.nWavMode = (short)EncodeFormats.WAV.m_nEncodeMode;
            modesDesc.nW64Mode = (short)EncodeFormats.W64.m_nEncodeMode;
            modesDesc.nFLACMode = (short)EncodeFormats.FLAC.m_nEncodeMode;

            DJ.SetMiscEncodingModes(nPlayerIndex, modesDesc);

            // Only this request's result is stored in m_errorLast and returned; the 16 is passed
            // as a fixed value.
            m_errorLast = (enumErrorCodes) DJ.PlayerRequestExportToFile(nPlayerIndex, nFrequency, nChannels, 16, nStartPosition, nEndPosition, strPathname);

            return m_errorLast;
        }

        #endregion Export to file
    }
}
