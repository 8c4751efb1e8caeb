/*
 * Drives a single MIDI player (index 0) through the AudioDjStudioApi object and mirrors its state
 * on the form. Form1_Load checks for an output device, initialises the sound system, registers
 * three callbacks, builds two VU meter bars and reports the default soundfont; the buttons and
 * track bars then call straight into player 0. Library callbacks are routed to the UI thread with
 * Invoke before any control is touched, and a 50 ms timer polls position, percentage and BPM.
 * Soundfont state lives in m_nSoundfontUniqueId, where 0 means none is held, and it is released on
 * close before the API object is disposed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MidiPlayer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Static, so one API instance serves the process; it is disposed in Form1_FormClosing.
        /// </summary>
        private static AudioDjStudioApi.AudioDjStudioApiObj m_audioAPI = new AudioDjStudioApi.AudioDjStudioApiObj();
        /// <summary>
        /// Signatures match the library callback types so each handler can wrap itself and be
        /// re-invoked on the UI thread with the same boxed arguments.
        /// </summary>
        private delegate void CallbackForPlayersEventsDelegate(AudioDjStudioApi.enumPlayerEvents nEvent, System.Int16 nPlayer, System.Int32 nData1, System.Int32 nData2, System.Single fData3, IntPtr pBufferUnicode, System.Int32 nBufferLength);
        private delegate void CallbackForMidiMarkerEventsDelegate(AudioDjStudioApi.enumMidiMarkerNotifications nMarkerType, System.Int16 nPlayerIndex, System.Int32 nTrack, System.Double fPositionInMs, System.Double fPositionInTicks, System.Double fPositionInPercentage, IntPtr pBufferUnicode, System.Int32 nBufferLength);
        private delegate void CallbackForMidiStreamEventsDelegate(AudioDjStudioApi.enumMidiStreamEvents nMidiEvent, System.Int16 nPlayerIndex, System.Int32 nMidiParam1, System.Int32 nMidiParam2, System.Int16 nMidiChannel, System.Double fPositionInMs, System.Double fPositionInTicks, System.Double fPositionInPercentage);
        /// <summary>
        /// Window handles of the two graphic bars returned by CreateVuMeter; PlayerCallback writes
        /// VU levels into them.
        /// </summary>
        private IntPtr m_hWndVuMeterLeft;
        private IntPtr m_hWndVuMeterRight;
        /// <summary>
        /// Id returned by SoundFontInit for a soundfont this form loaded; 0 means none is held, so
        /// there is nothing to free.
        /// </summary>
        private int m_nSoundfontUniqueId;
        /// <summary>
        /// Set by trackBarPerformed_MouseDown only when it stopped a playing player, so MouseUp
        /// restarts playback only in that case.
        /// </summary>
        private bool m_bResumeOnMouseUp;
        /// <summary>
        /// Set when a lyric begins with a backslash; the next lyric clears the lyric box before
        /// being appended.
        /// </summary>
        private bool m_bClearDisplayOnNext;
        /// <summary>
        /// Keeping the delegates in fields keeps them reachable for as long as the form lives, so
        /// the garbage collector does not collect them while the library may still call them.
        /// </summary>
        private AudioDjStudioApi.CallbackForPlayersEvents addrCallbackForPlayersEvents;
        private AudioDjStudioApi.CallbackForMidiMarkerEvents addrCallbackForMidiMarkerEvents;
        private AudioDjStudioApi.CallbackForMidiStreamEvents addrCallbackForMidiStreamEvents;


        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles player notifications. The callback can arrive off the UI thread, so it re-enters
        /// itself through Invoke with the same seven arguments and only the UI-thread pass touches
        /// controls.
        /// </summary>
        private void PlayerCallback(AudioDjStudioApi.enumPlayerEvents nEvent, System.Int16 nPlayer, System.Int32 nData1, System.Int32 nData2, System.Single fData3, IntPtr pBufferUnicode, System.Int32 nBufferLength)
        {
            if (this.InvokeRequired == true)
            {
                Form1.CallbackForPlayersEventsDelegate delegateToUse =
                            new Form1.CallbackForPlayersEventsDelegate(this.PlayerCallback);
                System.Object[] args = new System.Object[7];
                args[0] = nEvent;
                args[1] = nPlayer;
                args[2] = nData1;
                args[3] = nData2;
                args[4] = fData3;
                args[5] = pBufferUnicode;
                args[6] = nBufferLength;
                this.Invoke(delegateToUse, args);
            }
            else
            {
                switch (nEvent)
                {
                    case AudioDjStudioApi.enumPlayerEvents.enPlayerEvent_StreamDisplayRemainingTime:
                        {
                            // fData3 is taken as seconds and scaled to milliseconds for
                            // formatting, e.g. 2.5 becomes 2500.
                            System.Single fDisplayRemainingTimeInMs = (fData3 * 1000);                            
                            this.labelDuration.Text = "Current duration: " + m_audioAPI.FromMsToFormattedTime(fDisplayRemainingTimeInMs, false, true, ":", ".", 3);
                        }
                        break;

                    // Runs each time a stream connects to player 0, so the display and
                    // notification switches are reset per loaded song.
                    case AudioDjStudioApi.enumPlayerEvents.enPlayerEvent_StreamConnected:
                        {
                            // The title is the first tag of track 0 when one exists and is
                            // non-empty; otherwise it falls back to the loaded file path.
                            System.Int16 nTagCount = 0;
                            m_audioAPI.MIDI.TrackTagsEnum(0, 0, ref nTagCount);
                            if (nTagCount > 0)
                            {
                                System.String strTagName = m_audioAPI.MIDI.TrackTagsItemGet(0, 0);
                                if (strTagName.Length > 0)
                                {
                                    this.labelTitle.Text = strTagName;                                
                                }
                                else
                                {
                                    this.labelTitle.Text = m_audioAPI.GetLoadedSoundFile(0);
                                }
                            }
                            else
                            {
                                this.labelTitle.Text = m_audioAPI.GetLoadedSoundFile(0);
                            }

                            System.Double fTotalDurationInMilliseconds = 0;
                            m_audioAPI.MIDI.SoundDurationGet(0, ref fTotalDurationInMilliseconds, AudioDjStudioApi.enumMidiPositionUnits.enMidiSeekPositionInMilliseconds);
                            this.labelDurationOrig.Text = "Original duration: " + m_audioAPI.FromMsToFormattedTime(fTotalDurationInMilliseconds, false, true, ":", ".", 3);
                            // At connection both labels show the unscaled duration; the
                            // remaining-time event later replaces the current one as tempo
                            // changes.
                            this.labelDuration.Text = "Current duration: " + m_audioAPI.FromMsToFormattedTime(fTotalDurationInMilliseconds, false, true, ":", ".", 3);                            

                            this.textBoxMidiLyricNotif.Text = "";
                            this.textBoxMidiTextNotif.Text = "";
                            // Clearing both boxes and the pending-clear flag keeps text from a
                            // previous song out of the new one.
                            m_bClearDisplayOnNext = false;

                            // Marker and note notifications are enabled here, after connection,
                            // and reach MidiMarkerCallback and MidiStreamCallback.
                            m_audioAPI.MIDI.MarkersEnableNotifications(0, AudioDjStudioApi.enumMidiMarkerNotifications.enMidiMarker_SysExEventDetected, true);
                            m_audioAPI.MIDI.MarkersEnableNotifications(0, AudioDjStudioApi.enumMidiMarkerNotifications.enMidiMarker_LyricEventDetected, true);
                            m_audioAPI.MIDI.MarkersEnableNotifications(0, AudioDjStudioApi.enumMidiMarkerNotifications.enMidiMarker_TextEventDetected, true);
                            m_audioAPI.MIDI.StreamEventsEnableNotifications(0, AudioDjStudioApi.enumMidiStreamEvents.enMidiStream_IsNotePlayed, true);
                        }
                        break;

                    case AudioDjStudioApi.enumPlayerEvents.enPlayerEvent_StreamVUMeterProgress:
                        {
                            // nData1 and nData2 are the left and right levels; the bars were
                            // ranged 0 to 32767 in CreateVuMeter.
                            m_audioAPI.GraphicBarsManager.SetValue(this.m_hWndVuMeterLeft, nData1);
                            m_audioAPI.GraphicBarsManager.SetValue(this.m_hWndVuMeterRight, nData2);                           
                        }
                        break;

                    default:
                        break;
                };
            }
        }

        /// <summary>
        /// Receives lyric, text and SysEx markers; like PlayerCallback it marshals to the UI thread
        /// with Invoke before reading the buffer.
        /// </summary>
        private void MidiMarkerCallback(AudioDjStudioApi.enumMidiMarkerNotifications nMarkerType, System.Int16 nPlayerIndex, System.Int32 nTrack, System.Double fPositionInMs, System.Double fPositionInTicks, System.Double fPositionInPercentage, IntPtr pBufferUnicode, System.Int32 nBufferLength)
        {
            if (this.InvokeRequired == true)
            {
                Form1.CallbackForMidiMarkerEventsDelegate delegateToUse =
                            new Form1.CallbackForMidiMarkerEventsDelegate(this.MidiMarkerCallback);
                System.Object[] args = new System.Object[8];
                args[0] = nMarkerType;
                args[1] = nPlayerIndex;
                args[2] = nTrack;
                args[3] = fPositionInMs;
                args[4] = fPositionInTicks;
                args[5] = fPositionInPercentage;
                args[6] = pBufferUnicode;
                args[7] = nBufferLength;
                this.Invoke(delegateToUse, args);
            }
            else
            {
                // The buffer is read as UTF-16 for exactly nBufferLength characters.
                System.String strMarker = Marshal.PtrToStringUni(pBufferUnicode, nBufferLength);
                strMarker = strMarker.Substring(0, nBufferLength);

                switch (nMarkerType)
                {
                    case AudioDjStudioApi.enumMidiMarkerNotifications.enMidiMarker_LyricEventDetected:
                        {
                            // A lyric ending a line with a leading backslash left this flag set,
                            // so the previous block is cleared before new text is added.
                            if (m_bClearDisplayOnNext == true)
                            {
                                this.textBoxMidiLyricNotif.Text = "";
                                m_bClearDisplayOnNext = false;
                            }                            

                            // A slash in a lyric stands for a line break and is turned into CR LF
                            // before appending.
                            strMarker = strMarker.Replace("/", "\r\n");

                            // Guarding on length keeps Substring from throwing on an empty lyric.
                            // Trace: "Hel", then "lo/", then "\World" yields "Hello", a line break
                            // and "World", and the next lyric empties the box first.
                            System.String strMarkerStart = strMarker.Length > 0 ? strMarker.Substring(0, 1) : "";
                            if (strMarkerStart == "\\")
                            {
                                this.textBoxMidiLyricNotif.Text = this.textBoxMidiLyricNotif.Text + strMarker.Substring(1, strMarker.Length - 1);
                                m_bClearDisplayOnNext = true;
                            }
                            else
                            {
                                this.textBoxMidiLyricNotif.Text = this.textBoxMidiLyricNotif.Text + strMarker;
                            }
                            
                        }
                        break;

                    case AudioDjStudioApi.enumMidiMarkerNotifications.enMidiMarker_TextEventDetected:
                        {
                            // Text and SysEx markers share one box, each on its own line, and are
                            // never cleared except on stream connection.
                            this.textBoxMidiTextNotif.Text = this.textBoxMidiTextNotif.Text + strMarker + "\r\n";      
                        }
                        break;

                    case AudioDjStudioApi.enumMidiMarkerNotifications.enMidiMarker_SysExEventDetected:
                        {
                            this.textBoxMidiTextNotif.Text = this.textBoxMidiTextNotif.Text + strMarker + "\r\n";      
                        }
                        break;

                    default:
                        break;
                };
            }
        }

        /// <summary>
        /// Note-played events arrive here; off the UI thread the call is re-invoked on it, and on
        /// the UI thread no event is handled.
        /// </summary>
        private void MidiStreamCallback(AudioDjStudioApi.enumMidiStreamEvents nMidiEvent, System.Int16 nPlayerIndex, System.Int32 nMidiParam1, System.Int32 nMidiParam2, System.Int16 nMidiChannel, System.Double fPositionInMs, System.Double fPositionInTicks, System.Double fPositionInPercentage)
        {
            if (this.InvokeRequired == true)
            {
                Form1.CallbackForMidiStreamEventsDelegate delegateToUse =
                            new Form1.CallbackForMidiStreamEventsDelegate(this.MidiStreamCallback);
                System.Object[] args = new System.Object[8];
                args[0] = nMidiEvent;
                args[1] = nPlayerIndex;
                args[2] = nMidiParam1;
                args[3] = nMidiParam2;
                args[4] = nMidiChannel;
                args[5] = fPositionInMs;
                args[6] = fPositionInTicks;
                args[7] = fPositionInPercentage;
                this.Invoke(delegateToUse, args);
            }
        }

        /// <summary>
        /// Creates a graphic bar on the form that takes the given label's bounds, so the label acts
        /// only as a placeholder for position and size.
        /// </summary>
        private IntPtr CreateVuMeter(Label ctrlPosition, AudioDjStudioApi.enumGraphicBarOrientations nOrientation)
        {
            IntPtr hWndVuMeter = m_audioAPI.GraphicBarsManager.Create(this.Handle, ctrlPosition.Left, ctrlPosition.Top, ctrlPosition.Width, ctrlPosition.Height, this.BackColor);
            // 0 to 32767 matches the level values passed in the VU meter progress event.
            m_audioAPI.GraphicBarsManager.SetRange(hWndVuMeter, 0, 32767);

            AudioDjStudioApi.GRAPHIC_BAR_SETTINGS dispParameters = new AudioDjStudioApi.GRAPHIC_BAR_SETTINGS();
            // Settings are read first and only the drop and orientation fields changed, leaving
            // the rest at the bar's values.
            m_audioAPI.GraphicBarsManager.GetGraphicalSettings(hWndVuMeter, ref dispParameters);
            dispParameters.bAutomaticDrop = true;
            dispParameters.nOrientation = nOrientation;
            m_audioAPI.GraphicBarsManager.SetGraphicalSettings(hWndVuMeter, dispParameters);

            return hWndVuMeter;
        }

        /// <summary>
        /// Order matters: devices are checked first, buffer sizes are set before InitSoundSystem,
        /// and callbacks are registered before any song is loaded.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            System.Int32 nOutputchCount = m_audioAPI.GetOutputDevicesCount();
            // With no output device the form closes and returns before initialising, so no later
            // setup runs.
            if (nOutputchCount == 0)
            {
                MessageBox.Show("No output device detected and/or connected: the program will now close. If you are running under Windows Vista or higher, jack-sensing could disable an existing sound card if no speaker is physically connected so, if you are sure that a sound card is installed, try to plug a couple of speakers into the sound card before launching again this program.");
                this.Close();
                return;
            }

            m_audioAPI.BufferLength = 150;
            m_audioAPI.BufferUpdateTime = 10;
            m_audioAPI.InitSoundSystem(1, 0, 0, 0, 0);

            this.addrCallbackForPlayersEvents = new AudioDjStudioApi.CallbackForPlayersEvents(this.PlayerCallback);
            m_audioAPI.CallbackForPlayersEventsSet(this.addrCallbackForPlayersEvents);

            this.addrCallbackForMidiMarkerEvents = new AudioDjStudioApi.CallbackForMidiMarkerEvents(this.MidiMarkerCallback);
            m_audioAPI.CallbackForMidiMarkerEventsSet(this.addrCallbackForMidiMarkerEvents);

            this.addrCallbackForMidiStreamEvents = new AudioDjStudioApi.CallbackForMidiStreamEvents(this.MidiStreamCallback);
            m_audioAPI.CallbackForMidiStreamEventsSet(this.addrCallbackForMidiStreamEvents);

            // The library's VU meter for player 0 is created with no window, so levels reach the
            // form only as callback values painted into the bars below.
            m_audioAPI.DisplayVUMeter.Create(0, IntPtr.Zero);
            this.m_hWndVuMeterLeft = CreateVuMeter(this.labelLeft, AudioDjStudioApi.enumGraphicBarOrientations.enum_gb_orientation_vBottomUp);
            this.m_hWndVuMeterRight = CreateVuMeter(this.labelRight, AudioDjStudioApi.enumGraphicBarOrientations.enum_gb_orientation_vBottomUp);

            // The default soundfont belongs to the library, so the id stays 0 and close frees
            // nothing for it.
            this.m_nSoundfontUniqueId = 0;
            System.String strDefaultSoundfontPath = m_audioAPI.MIDI.SoundFontDefaultGet();
            if (strDefaultSoundfontPath.Length > 0)
            {
                // Id 0 is used to query the default soundfont; an empty name is reported the same
                // as having no default.
                System.String strDefaultSoundfontName = m_audioAPI.MIDI.SoundFontInfoStringGet(0, AudioDjStudioApi.enumMidiSoundFontStringInfo.enSoundFontString_Name);
                if (strDefaultSoundfontName.Length == 0)
                {
                    this.labelSoundfont.Text = "No soundfont available, please select one before starting playback";
                }
                else
                {
                    this.labelSoundfont.Text = "Default: " + strDefaultSoundfontName + " (" + strDefaultSoundfontPath + ")";
                }
            }
            else
            {
                this.labelSoundfont.Text = "No soundfont available, please select one before starting playback";
            }
        }

        /// <summary>
        /// Loads a chosen .sf2, makes it the default and applies it to player 0; a cancelled dialog
        /// changes nothing.
        /// </summary>
        private void buttonChangeSoundfont_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Filter = "MIDI Soundfont files (*.sf2)|*.sf2|All files (*.*)|*.*";
            this.openFileDialog1.FileName = "";
            DialogResult enDialog = this.openFileDialog1.ShowDialog();
            if (enDialog != DialogResult.OK) return;

            // A soundfont this form loaded earlier is freed before the new one is initialised, so
            // at most one id is held.
            if (this.m_nSoundfontUniqueId != 0)
            {
                m_audioAPI.MIDI.SoundFontFree(this.m_nSoundfontUniqueId);
                this.m_nSoundfontUniqueId = 0;
            }

            this.m_nSoundfontUniqueId = m_audioAPI.MIDI.SoundFontInit(this.openFileDialog1.FileName);
            // SoundFontInit returns 0 on failure; the previous soundfont is already freed and the
            // id stays 0.
            if (this.m_nSoundfontUniqueId == 0)
            {
                MessageBox.Show("Cannot load file " + this.openFileDialog1.FileName);
                return;
            }

            m_audioAPI.MIDI.SoundFontDefaultSet(this.openFileDialog1.FileName);
            m_audioAPI.MIDI.SoundFontApply(0, this.m_nSoundfontUniqueId);

            System.String strCurrentSoundfontName = m_audioAPI.MIDI.SoundFontInfoStringGet(this.m_nSoundfontUniqueId, AudioDjStudioApi.enumMidiSoundFontStringInfo.enSoundFontString_Name);
            if (strCurrentSoundfontName.Length == 0)
            {
                this.labelSoundfont.Text = "No soundfont available, please select one before starting playback";
            }
            else
            {
                this.labelSoundfont.Text = "Default: " + strCurrentSoundfontName + " (" + this.openFileDialog1.FileName + ")";
            }
        }

        /// <summary>
        /// Loads the chosen file into player 0; a successful load raises the stream-connected event
        /// that fills titles and durations.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Filter = "MIDI files (*.mid;*.midi;*.rmi;*.kar)|*.mid;*.midi;*.rmi;*.kar|All files (*.*)|*.*";
            this.openFileDialog1.InitialDirectory = m_audioAPI.SoundsDirectory;
            this.openFileDialog1.FileName = "";
            DialogResult enDialog = this.openFileDialog1.ShowDialog();
            if (enDialog != DialogResult.OK) return;

            AudioDjStudioApi.enumErrorCodes nErrorCode = m_audioAPI.LoadSound(0, this.openFileDialog1.FileName);
            if (nErrorCode != AudioDjStudioApi.enumErrorCodes.ERR_NOERROR) MessageBox.Show("Cannot load file " + this.openFileDialog1.FileName, "Mixer sample");
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            m_audioAPI.PlaySound(0);
            // Playing again resets the pause button label, which may still read Resume.
            this.buttonPause.Text = "Pause";
        }

        /// <summary>
        /// Toggles between pause and resume from the player status; with nothing loaded it does
        /// nothing.
        /// </summary>
        private void buttonPause_Click(object sender, EventArgs e)
        {
            AudioDjStudioApi.enumPlayerStatus enStatus = m_audioAPI.GetPlayerStatus(0);
            if (enStatus != AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_NOT_LOADED)
            {
                if (enStatus != AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_PAUSED)
                {
                    m_audioAPI.PauseSound(0);
                    this.buttonPause.Text = "Resume";
                }
                else
                {
                    m_audioAPI.ResumeSound(0);
                    this.buttonPause.Text = "Pause";
                }
            }
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            m_audioAPI.StopSound(0);
        }

        private void buttonRewind_Click(object sender, EventArgs e)
        {
            m_audioAPI.RewindSound(0);
        }

        private void buttonForward_Click(object sender, EventArgs e)
        {
            m_audioAPI.ForwardSound(0);
        }

        private void trackBarVolume1_Scroll(object sender, EventArgs e)
        {
            // The slider's 0 to 100 value is cast to Int16 then Single and applied as a
            // percentage, e.g. 75 becomes 75.0.
            m_audioAPI.StreamVolumeLevelSet(0, (System.Single)(System.Int16)this.trackBarVolume1.Value, AudioDjStudioApi.enumVolumeScales.VOLUME_SCALE_PERCENTAGE); 
        }

        /// <summary>
        /// The slider spans -90 to 90; the label shows the value read back from the library rather
        /// than the slider value.
        /// </summary>
        private void trackBarTempo_Scroll(object sender, EventArgs e)
        {
            System.Single fValue = this.trackBarTempo.Value;
            m_audioAPI.MIDI.TempoPercSet(0, fValue);
            m_audioAPI.MIDI.TempoPercGet(0, ref fValue);

            // Convert.ToInt32 rounds to nearest with ties to even, so 12.5 shows as 12 and 12.6 as
            // 13.
            System.Int32 nValue = System.Convert.ToInt32(fValue);
            this.labelTempo.Text = "Tempo " + nValue.ToString() + "%";
        }

        /// <summary>
        /// If playing, the position in ticks is read, the player stopped and the stopped player
        /// sought back to that tick, so dragging happens on a stopped player and resumes on
        /// MouseUp.
        /// </summary>
        private void trackBarPerformed_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_bResumeOnMouseUp = false;
            AudioDjStudioApi.enumPlayerStatus enStatus = m_audioAPI.GetPlayerStatus(0);
            if (enStatus == AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_PLAYING)
            {
                System.Double fPos = 0;
                m_audioAPI.MIDI.SoundPositionGet(0, ref fPos, AudioDjStudioApi.enumMidiPositionUnits.enMidiSeekPositionInTicks);
                m_audioAPI.StopSound(0);
                m_audioAPI.MIDI.SeekToPosition(0, fPos, AudioDjStudioApi.enumMidiPositionUnits.enMidiSeekPositionInTicks, false);
                this.m_bResumeOnMouseUp = true;
            }
        }

        /// <summary>
        /// During a mouse drag the player was stopped in MouseDown, so only the seek branch runs; a
        /// keyboard scroll while playing stops, seeks and restarts.
        /// </summary>
        private void trackBarPerformed_Scroll(object sender, EventArgs e)
        {
            AudioDjStudioApi.enumPlayerStatus enStatus = m_audioAPI.GetPlayerStatus(0);
            if (enStatus == AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_PLAYING)
            {
                m_audioAPI.StopSound(0);
                // The slider value 0 to 100 is used directly as a percentage position.
                m_audioAPI.MIDI.SeekToPosition(0, this.trackBarPerformed.Value, AudioDjStudioApi.enumMidiPositionUnits.enMidiSeekPositionInPercentage, false);
                m_audioAPI.PlaySound(0);
            }
            else
            {
                m_audioAPI.MIDI.SeekToPosition(0, this.trackBarPerformed.Value, AudioDjStudioApi.enumMidiPositionUnits.enMidiSeekPositionInPercentage, false);
            }
        }

        /// <summary>
        /// Restarts playback only when MouseDown stopped a playing player; otherwise the seek just
        /// leaves the player where it was.
        /// </summary>
        private void trackBarPerformed_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.m_bResumeOnMouseUp)
            {
                m_audioAPI.PlaySound(0);
            }
        }

        /// <summary>
        /// The form's own soundfont is freed before the API object is disposed.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.m_nSoundfontUniqueId != 0)
            {
                m_audioAPI.MIDI.SoundFontFree(this.m_nSoundfontUniqueId);
                this.m_nSoundfontUniqueId = 0;
            }
            m_audioAPI.Dispose();		
        }

        /// <summary>
        /// Polls player 0 every 50 ms while something is loaded and refreshes the percentage,
        /// slider, position and BPM.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            System.Double fPosition = 0;
            AudioDjStudioApi.enumPlayerStatus enStatus = m_audioAPI.GetPlayerStatus(0);
            if (enStatus != AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_NOT_LOADED)
            {               
                m_audioAPI.MIDI.SoundPositionGet(0, ref fPosition, AudioDjStudioApi.enumMidiPositionUnits.enMidiSeekPositionInPercentage);                
                // Negative percentages are clamped to 0 before rounding, e.g. 42.6 rounds to 43
                // for the label and slider.
                if (fPosition < 0) fPosition = 0;
                System.Int32 nPerformed = System.Convert.ToInt32(fPosition);
                this.labelPerformed.Text = "Performed: " + nPerformed.ToString() + " %";
                this.trackBarPerformed.Value = nPerformed;

                // fPosition is reused for milliseconds; the percentage was already consumed above.
                m_audioAPI.MIDI.SoundPositionGet(0, ref fPosition, AudioDjStudioApi.enumMidiPositionUnits.enMidiSeekPositionInMilliseconds);                
                this.labelPosition.Text = "Position: " + m_audioAPI.FromMsToFormattedTime(fPosition, false, true, ":", ".", 3);

                System.Single fBPM = 0;
                m_audioAPI.MIDI.BpmGet(0, ref fBPM);
                this.labelBPM.Text = "BPM: " + fBPM.ToString();
            }
        }
    }
}
