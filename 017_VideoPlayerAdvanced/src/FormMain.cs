/*
 * Runs one video player (player index 0) of the audio API from the main window: it loads files or
 * URLs, plays, pauses, stops and seeks, shows status and position, and drives two VU-meter bars.
 * Form1_Load initialises the sound system, registers the player-event and display-change
 * callbacks, builds one full-screen form per monitor, lets the user choose a monitor, attaches the
 * preview label as video window 0, and creates the meters and the image-adjust and OSD panels.
 * Player events can arrive off the UI thread and are marshalled onto it; a "loaded" event sizes
 * the preview and starts playback. timer1 polls the player status to enable controls and refresh
 * the position, and m_bIsSliding pauses that refresh while the slider is dragged. A display change
 * arms timerConfigChanged, whose handler closes the clip, rebuilds the monitor forms and reloads
 * the clip.
 */
using AudioDjStudioApi;
using System;
using System.Windows.Forms;

namespace VideoPlayerAdvanced 
{
	public partial class FormMain : Form
	{
	   
		/// <summary>
		/// Shared API instance: it is handed to every child form through its m_audioAPIInt field
		/// and disposed in Form1_FormClosing.
		/// </summary>
		internal AudioDjStudioApiObj  m_audioAPI = new AudioDjStudioApi.AudioDjStudioApiObj();
		
		/// <summary>
		/// Bar handles returned by CreateVuMeter; PlayerCallback writes the left and right levels
		/// into them.
		/// </summary>
		private IntPtr	m_hWndVuMeterLeft;	
		private IntPtr	m_hWndVuMeterRight;
		
		/// <summary>
		/// True from MouseDown to MouseUp on the position slider; while it is set, timer1_Tick
		/// leaves the slider and position text alone so it does not overwrite the value being
		/// dragged.
		/// </summary>
		bool	m_bIsSliding;
		
		/// <summary>
		/// Player status captured at slider MouseDown, so MouseUp knows whether playback has to be
		/// resumed.
		/// </summary>
		AudioDjStudioApi.enumPlayerStatus	m_nPlayerStatus;
		
		FormImageAdjust		m_frmImageAdjust;		
		FormOSD			    m_frmOSD;
		
		/// <summary>
		/// Kept in a field rather than a local, so the delegate registered with the API stays
		/// referenced for as long as the form exists.
		/// </summary>
		AudioDjStudioApi.CallbackForPlayersEvents	addrCallbackForPlayersEvents = null;
		
		/// <summary>
		/// One form per monitor; the array index is the monitor index passed to the
		/// FullscreenMonitor* calls. EnumMonitors replaces the array, and the same reference is
		/// shared with each full-screen form and with FormChooseMonitor.
		/// </summary>
		internal FormFullScreen[]	m_arrayFullScreens;
		AudioDjStudioApi.CallbackDisplayConfigChanged	addrCallbackDisplayConfigChanged = null;
		
		public FormMain()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Same signature as PlayerCallback, so Invoke can call it again on the UI thread with the
		/// same arguments.
		/// </summary>
		private delegate void CallbackForPlayersEventsDelegate(AudioDjStudioApi.enumPlayerEvents nEvent, short nPlayer, int nData1, int nData2, float fData3 /*or IntPtr pBufferAnsi*/, IntPtr pBufferUnicode, int nBufferLength);

        /// <summary>
        /// Player-event handler registered in Form1_Load. When called off the UI thread, it re-runs
        /// itself through a synchronous Invoke and returns, so the switch below touches controls
        /// only on the UI thread. Only the loaded and VU-meter events are handled; all other events
        /// are ignored.
        /// </summary>
        private void PlayerCallback(AudioDjStudioApi.enumPlayerEvents nEvent, short nPlayer, int nData1, int nData2, float fData3 /*or IntPtr pBufferAnsi*/, IntPtr pBufferUnicode, int nBufferLength)
        {
			if (this.InvokeRequired)
			{
				CallbackForPlayersEventsDelegate d = new CallbackForPlayersEventsDelegate(PlayerCallback);
				this.Invoke(d, new object[] { nEvent, nPlayer, nData1, nData2, fData3, pBufferUnicode, nBufferLength });
				return;
			}
			
		    switch (nEvent)
            {
                // A stream that cannot be seeked leaves the slider disabled, because Seek
                // positions cannot apply to it.
                case enumPlayerEvents.EVENT_PLAYER_LOADED:
                    bool bSeekable;

                    // To find out if a file is streamed, test if it's seekable or not
                    bSeekable = m_audioAPI.DisplayVideoPlayer.IsSeekable(nPlayer);
                    if (bSeekable)
                        trackBarPosition.Enabled = true;
                    else
                        trackBarPosition.Enabled = false;

                    // If we have got a video stream we try to adapt the full screen player and preview
                    if (m_audioAPI.DisplayVideoPlayer.IsVideoStreamAvailable(nPlayer))
                    {
                        // The preview label takes the clip's native pixel size, and video window 0
                        // is moved to fill it from its top-left corner. For example, a 640x360
                        // clip makes the label 640x360.
                        int videoWidth = 0, videoHeight = 0;
						
						// Resize the preview to the native video size
                        m_audioAPI.DisplayVideoPlayer.GetNativeSize(0, ref videoWidth, ref videoHeight);										
						labelVideoPosition.Width = videoWidth;
						labelVideoPosition.Height = videoHeight;		
		
						m_audioAPI.DisplayVideoPlayer.VideoWindowMove(0, 0, 0, 0, videoWidth, videoHeight);
                    }						
                    // Start the player
                    m_audioAPI.DisplayVideoPlayer.Play(0);
                    break;               
                // nData1 and nData2 carry the left and right levels; CreateVuMeter gave each bar
                // the range 0 to 32767.
                case enumPlayerEvents.enPlayerEvent_StreamVUMeterProgress:
                    m_audioAPI.GraphicBarsManager.SetValue(m_hWndVuMeterLeft, nData1);
                    m_audioAPI.GraphicBarsManager.SetValue(m_hWndVuMeterRight, nData2);
                    break;
            }
        }

		
		/// <summary>
		/// Does no work on the form beyond enabling timerConfigChanged. The dialog and the monitor
		/// rebuild run in timerConfigChanged_Tick about 10 ms later.
		/// </summary>
		void DisplayConfigChangedCallback()
		{
			Console.WriteLine("System display configuration has changed, you may want to take some action");
			timerConfigChanged.Enabled = true;
		}
		
		
		// Prepares the VU-meters
        IntPtr CreateVuMeter(Label ctrlPosition, enumGraphicBarOrientations nOrientation)
        {
            // The label only supplies a position and a size (both meter labels are hidden); the
            // bar is created on the form's own window using the form's back colour.
            IntPtr hWnd;
            GRAPHIC_BAR_SETTINGS graphicalSettings = default(GRAPHIC_BAR_SETTINGS);

            // Create and set some settings
            hWnd = m_audioAPI.GraphicBarsManager.Create(this.Handle, ctrlPosition.Left, ctrlPosition.Top, ctrlPosition.Width, ctrlPosition.Height, this.BackColor);
            // Level values from the VU-meter event are mapped onto 0..32767.
            m_audioAPI.GraphicBarsManager.SetRange(hWnd, 0, 32767);
            // Reads the current settings first, so only the drop and orientation fields change and
            // the other defaults are kept.
            m_audioAPI.GraphicBarsManager.GetGraphicalSettings(hWnd, ref graphicalSettings);
            graphicalSettings.bAutomaticDrop = true;
            graphicalSettings.nOrientation = nOrientation;
            m_audioAPI.GraphicBarsManager.SetGraphicalSettings(hWnd, graphicalSettings);

            return hWnd;
        }

		
		// Prepares the full screen - if any monitors are connected to the computer
        void EnumMonitors()
        {
            // Tears down the previous set before building a new one: each monitor of player 0 is
            // deactivated if needed and then removed. On the first call the array is null, so the
            // loop is skipped.
            int monitorCount;

            if (m_arrayFullScreens != null)
            {
                // Remove existing monitors
                for (int i = 0; i < m_arrayFullScreens.Length; i++)
                {
                    if (m_audioAPI.DisplayVideoPlayer.FullscreenMonitorIsActivated(0, i))
                        m_audioAPI.DisplayVideoPlayer.FullscreenMonitorActivate(0, i, false);
                    m_audioAPI.DisplayVideoPlayer.FullscreenMonitorRemove(0, i);
                }
            }
			
            // Look for existing monitors
            monitorCount = 0;
            // A count of zero yields an empty array, so the full-screen loops elsewhere do
            // nothing.
            m_audioAPI.DisplayVideoPlayer.FullscreenMonitorCountGet(ref monitorCount);

            // Create a full screen output for each monitor
            m_arrayFullScreens = new FormFullScreen[monitorCount];
            for (int i = 0; i < monitorCount; i++)
            {
                m_arrayFullScreens[i] = new FormFullScreen();
                // Show followed by Hide creates each form's window while leaving it invisible
                // until a monitor is activated.
                m_arrayFullScreens[i].Show();
                m_arrayFullScreens[i].Hide();
                m_arrayFullScreens[i].m_audioAPIInt = m_audioAPI;
                m_arrayFullScreens[i].m_arrayFullScreens = m_arrayFullScreens;
                m_arrayFullScreens[i].m_formMain = this;
            }
        }  
		
		void Form1_Load(object sender, EventArgs e)
		{
			// With no output device the form closes before anything else is created, so
			// m_frmImageAdjust and m_frmOSD stay null; Form1_FormClosing checks for that.
			int nOutputCount = m_audioAPI.GetOutputDevicesCount();
            if (nOutputCount == 0)
            {
                 // The soundcard was disabled due to jack-sensing
                 MessageBox.Show("No output device detected and/or connected: the program will now close. If you are running under Windows Vista or higher, jack-sensing could disable an existing sound card if no speaker is physically connected so, if you are sure that a sound card is installed, try to plug a couple of speakers into the sound card before launching again this program.");
                 Close();
                 return;
            }
			
			m_audioAPI.InitSoundSystem(1,0,0,0,0);
			
			// The callbacks are registered only after InitSoundSystem has run.
			addrCallbackForPlayersEvents = new AudioDjStudioApi.CallbackForPlayersEvents(PlayerCallback);
			m_audioAPI.CallbackForPlayersEventsSet(addrCallbackForPlayersEvents);
			
			addrCallbackDisplayConfigChanged = new AudioDjStudioApi.CallbackDisplayConfigChanged(DisplayConfigChangedCallback);
			m_audioAPI.CallbackDisplayConfigChangedSet(addrCallbackDisplayConfigChanged);
			
            // Prepares full screen areas: 1 window per monitor connected to the computer
            EnumMonitors();
			
            // The user has to choose one monitor
            FormChooseMonitor p = new FormChooseMonitor();
            // The chooser works on the array EnumMonitors just built; ShowDialog blocks until the
            // user closes it, and the preview window is added afterwards.
            p.m_arrayFullScreens = this.m_arrayFullScreens;
            p.m_audioAPIInt = this.m_audioAPI;
            p.ShowDialog();

            // We use the full screen output 0 for the preview
            m_audioAPI.DisplayVideoPlayer.VideoWindowAdd(0, 0, this.labelVideoPosition.Handle, 0, 0, this.labelVideoPosition.Width, this.labelVideoPosition.Height);

		    // Create VU-meters
			m_audioAPI.DisplayVUMeter.Create(0, IntPtr.Zero);  // player handle and do not enable display: even if the video player has no audio rendering these stream of values will be avaible for the VU-meter
            // These bars show the values from the VU-meter created just above, delivered through
            // enPlayerEvent_StreamVUMeterProgress.
            this.m_hWndVuMeterLeft = this.CreateVuMeter(this.labelMeterLeft, enumGraphicBarOrientations.GRAPHIC_BAR_ORIENT_HORIZONTAL);
            this.m_hWndVuMeterRight = this.CreateVuMeter(this.labelMeterRight, enumGraphicBarOrientations.GRAPHIC_BAR_ORIENT_HORIZONTAL);
          
			// Sliding starts off, so timer1_Tick updates the position from the first tick.
			m_bIsSliding = false;
			
			// Initializes the image adjust panel
			m_frmImageAdjust = new FormImageAdjust();
			// Each panel is created once here and receives the API before Init(); the menu
			// handlers later only call Show() on this same instance.
			m_frmImageAdjust.m_audioAPIInt = m_audioAPI;
            m_frmImageAdjust.Init();
			
			// Initializes the OSD Settings panel
			m_frmOSD = new FormOSD();
			m_frmOSD.m_audioAPIInt = m_audioAPI;
			m_frmOSD.Init();
			
            // Player 0's audio goes to no device; as the VU-meter comment above notes, level
            // values still arrive for the bars.
            m_audioAPI.DisplayVideoPlayer.AudioRendererModeSet(0, AudioDjStudioApi.enumAudioRendererModes.AUDIO_RENDERER_MODE_NODEVICE);
        }
		
		/// <summary>
		/// The panels are closed before the API they use is disposed.
		/// </summary>
		void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Close video panels
			if (m_frmImageAdjust != null)
				m_frmImageAdjust.Close();
			if (m_frmOSD != null)
				m_frmOSD.Close();
            // Close the API
		    m_audioAPI.Dispose();
		   
		}
		
		/// <summary>
		/// The filter lists a video-extension entry first, then a catch-all entry. Only a
		/// non-success Load code triggers the message; playback itself starts later, from
		/// EVENT_PLAYER_LOADED in PlayerCallback.
		/// </summary>
		void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			 openFileDialog1.Filter = "Some video formats (*.avi;*.mpg;*.mpeg;*.wmv;*.asx;*.asf;*.mp4;*.vob;*.flv)|*.avi;*.mpg;*.mpeg;*.wmv;*.asx;*.asf;*.mp4;*.vob;*.flv|All files (*.*)|*.*";
             openFileDialog1.InitialDirectory = m_audioAPI.SoundsDirectory;
               
            	DialogResult result = openFileDialog1.ShowDialog();
			
            if (result == DialogResult.OK) // Test result. 
            {               	 
            	 enumErrorCodes lRetVal = m_audioAPI.DisplayVideoPlayer.Load(0, openFileDialog1.FileName);
				 if (lRetVal != enumErrorCodes.ERR_NOERROR)
					  MessageBox.Show("Cannot load file "+  openFileDialog1.FileName  + ".\r\nThe related codec is probably missing inside the system", "Video player sample");
                
			}
		}
		
		void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Runs on the designer's enabled timer at its default interval and reads the status of
		/// player 0 on each tick. Controls are disabled when nothing is loaded and enabled
		/// otherwise.
		/// </summary>
		void	timer1_Tick(object sender, EventArgs e)
        {
            // Determines the player status
		    enumPlayerStatus	nStatus = m_audioAPI.GetPlayerStatus(0);
		    if (nStatus == enumPlayerStatus.PLAYER_STATUS_NOT_LOADED)
		    {
		        toolStripStatusStatus.Text = "Status: No video loaded";
                this.toolStripStatusPosition.Text = "Position: ";              
                               
                // Disable some options
                buttonPlayVideo.Enabled = false;
				buttonPauseVideo.Enabled = false;
				buttonStopVideo.Enabled = false;
				closeVideoToolStripMenuItem.Enabled = false;
				propertiesToolStripMenuItem.Enabled = false;
				trackBarPosition.Enabled = false;
				radioButtonKeepAspect.Enabled = false;
				radioButtonForceWide.Enabled = false;
                
		    }
		    else
            {
                // Some options are available
                buttonPlayVideo.Enabled = true;
				buttonPauseVideo.Enabled = true;
				buttonStopVideo.Enabled = true;
				closeVideoToolStripMenuItem.Enabled = true;
				propertiesToolStripMenuItem.Enabled = true;
				trackBarPosition.Enabled = true;
				radioButtonKeepAspect.Enabled = true;
				radioButtonForceWide.Enabled = true;
				
                // The Pause button's label mirrors the state, so the same button resumes a paused
                // clip (see buttonPauseVideo_Click).
                switch (nStatus)
                {
                    case enumPlayerStatus.PLAYER_STATUS_PLAYING:
					    buttonPauseVideo.Text = "Pause";
                        toolStripStatusStatus.Text = "Status: Playing";
                        break;
                    case enumPlayerStatus.PLAYER_STATUS_PAUSED:
						buttonPauseVideo.Text = "Resume";
                        toolStripStatusStatus.Text = "Status: Paused";
                        break;
                    case enumPlayerStatus.PLAYER_STATUS_STOPPED:
						buttonPauseVideo.Text = "Pause";
                        toolStripStatusStatus.Text = "Status: Stopped";
                        break;
                }
                
				if (!m_bIsSliding)
                {
                    // Compute position
                    double   fDuration = 0, fPosition = 0;
                    bool	 bLongTime = false;

					m_audioAPI.DisplayVideoPlayer.DurationGet(0, ref fDuration, false);
					// Durations are in milliseconds: anything over 3,600,000 ms (one hour)
					// switches FromMsToFormattedTime into its long-time form for both values.
					if (fDuration > 3600.0 * 1000.0)
					    bLongTime = true;
						
					// The slider shows the percentage played, capped at 100. For example, 30,000
					// ms of 120,000 ms gives 25. The fDuration > 0 guard avoids dividing by zero
					// before the duration is known.
					m_audioAPI.DisplayVideoPlayer.PositionGet(0, ref fPosition, false);
					this.toolStripStatusPosition.Text = "Position: " + m_audioAPI.FromMsToFormattedTime(fPosition, bLongTime, true, ":", ".", 3) + " / " + m_audioAPI.FromMsToFormattedTime(fDuration, bLongTime, true, ":", ".", 3);
			
					// Computes ratio of played
					if (fDuration > 0)
						trackBarPosition.Value = (int)Math.Min(100, (100 * fPosition) / fDuration);
                }
                
				// Checks the transform filter status
				if (m_audioAPI.DisplayVideoPlayer.VideoTransformIsAvailable(0))
					toolStripStatusTransformFilter.Text = "Video transform filter: AVAILABLE";
				else
					toolStripStatusTransformFilter.Text = "Video transform filter: NOT AVAILABLE";
			}
        }

		/// <summary>
		/// Acts only on a paused or stopped clip; Play does nothing while the clip is already
		/// playing.
		/// </summary>
		void buttonPlayVideo_Click(object sender, EventArgs e)
		{
			 AudioDjStudioApi.enumPlayerStatus	nStatus = m_audioAPI.GetPlayerStatus(0);
			 
			 if (nStatus == AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_PAUSED)
			 	m_audioAPI.DisplayVideoPlayer.Resume(0);
			 else
			 	if (nStatus == AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_STOPPED)
			 		m_audioAPI.DisplayVideoPlayer.Play(0);	
			 
		}	

		/// <summary>
		/// Works as a toggle: a paused clip resumes, and any other status calls Pause.
		/// </summary>
		void buttonPauseVideo_Click(object sender, EventArgs e)
		{
			AudioDjStudioApi.enumPlayerStatus	nStatus = m_audioAPI.GetPlayerStatus(0);
			 
			if (nStatus == AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_PAUSED)
			 	m_audioAPI.DisplayVideoPlayer.Resume(0);
			else
				m_audioAPI.DisplayVideoPlayer.Pause(0);	
			 
		}
		 
		void buttonStopVideo_Click(object sender, EventArgs e)
		{
		    m_audioAPI.DisplayVideoPlayer.Stop(0);
		       
		}

        /// <summary>
        /// Closing the clip makes the next timer1_Tick see PLAYER_STATUS_NOT_LOADED and disable the
        /// playback controls.
        /// </summary>
        void closeVideoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_audioAPI.DisplayVideoPlayer.Close(0);
			toolStripStatusTransformFilter.Text = "Video transform filter: ";
		}

		/// <summary>
		/// The dialog is modal and is created anew on each click.
		/// </summary>
		void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormProperties	p = new FormProperties();
			p.m_audioAPIInt = m_audioAPI;
			p.ShowDialog();
		}
	 	 
		void imageAdjustToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_frmImageAdjust.Show();
		}

		void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string strControlVersion = m_audioAPI.GetControlVersion();
			string strEngineVersion = m_audioAPI.GetEngineVersion();
			
			MessageBox.Show(m_audioAPI.GetControlTitle() + "\r\n - API Version: " + strControlVersion + "\r\n - Engine Version: " + strEngineVersion, "About " + m_audioAPI.GetControlTitle());
		}
		
		/// <summary>
		/// Both aspect radio buttons can be changed only while a clip is loaded, because
		/// timer1_Tick enables them only then.
		/// </summary>
		void radioButtonKeepAspect_CheckedChanged(object sender, EventArgs e)
		{
			m_audioAPI.DisplayVideoPlayer.VideoStreamKeepAspectRatio(0, true);
		}
		
		
		void radioButtonForceWide_CheckedChanged(object sender, EventArgs e)
		{
			m_audioAPI.DisplayVideoPlayer.ForceWideScreen(0);
		}
		
		/// <summary>
		/// Whatever the earlier state, the player ends up paused for the drag. A stopped clip is
		/// first started with PlayRange(0, 0, -1) and then paused.
		/// </summary>
		void trackBarPosition_MouseDown(object sender, MouseEventArgs e)
		{
			m_bIsSliding = true;

            m_nPlayerStatus = m_audioAPI.GetPlayerStatus(0);
            if (m_nPlayerStatus ==	AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_STOPPED)
                m_audioAPI.DisplayVideoPlayer.PlayRange(0, 0, -1);
			m_audioAPI.DisplayVideoPlayer.Pause(0);
		}

		
		/// <summary>
		/// Playback resumes only if the clip was playing at MouseDown. A clip that was paused, or
		/// started from stopped, stays paused.
		/// </summary>
		void trackBarPosition_MouseUp(object sender, MouseEventArgs e)
		{
			if (m_nPlayerStatus == AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_PLAYING)
				m_audioAPI.DisplayVideoPlayer.Resume(0);
			
		    m_bIsSliding = false;
		}

		/// <summary>
		/// Converts the slider percentage to milliseconds. For example, a 120,000 ms clip at value
		/// 25 seeks to 30,000; the cast to int truncates any fraction. During a drag MouseDown has
		/// already paused the clip, so the else branch does the seek.
		/// </summary>
		void trackBarPosition_Scroll(object sender, EventArgs e)
		{
            double  fDuration = 0;
			m_audioAPI.DisplayVideoPlayer.DurationGet(0, ref fDuration, false);
			    
		    double dPosition = (fDuration * trackBarPosition.Value) / 100;
		    AudioDjStudioApi.enumPlayerStatus	nStatus = m_audioAPI.GetPlayerStatus(0);
		    if (nStatus == AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_PLAYING)
		    {		        
                m_audioAPI.DisplayVideoPlayer.Pause(0);
				m_audioAPI.DisplayVideoPlayer.Seek(0, (int)dPosition);
				m_audioAPI.DisplayVideoPlayer.Resume(0);
		    }
		    else
				m_audioAPI.DisplayVideoPlayer.Seek(0, (int)dPosition);
		    
		}
		
		/// <summary>
		/// Toggles each monitor independently: inactive ones are activated and active ones
		/// deactivated. Deactivating a monitor gives focus back to the main window.
		/// </summary>
		void enterFullScreenModeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < m_arrayFullScreens.Length; i++)
            {
                if (m_audioAPI.DisplayVideoPlayer.FullscreenMonitorIsActivated(0, i) == false)
                {
                    m_audioAPI.DisplayVideoPlayer.FullscreenMonitorActivate(0, i, true);
                }
                else
                {
                    m_audioAPI.DisplayVideoPlayer.FullscreenMonitorActivate(0, i, false);
					this.Focus();
                }
            }
        }
		
		
		/// <summary>
		/// Answering No leaves everything unchanged. Answering Yes closes the clip and deactivates
		/// every monitor before EnumMonitors removes them. Unlike timerConfigChanged_Tick, this
		/// handler does not reload the clip afterwards.
		/// </summary>
		void fullScreenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // An existing media might cause troubles during the monitor selection since our example
            // is enumerating a limited number of monitors: we will close it first
            if (m_audioAPI.GetPlayerStatus(0) != AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_NOT_LOADED)
            {
                DialogResult result = MessageBox.Show("Before changing the video configuration you should close the current video clip: do you want to close it now?", "Question", MessageBoxButtons.YesNo);
                if (result == System.Windows.Forms.DialogResult.No)
                    return;

                // Close the existing media so it won't stay inside a full screen player which might be deleted
                m_audioAPI.DisplayVideoPlayer.Close(0);
                for (int i = 0; i < m_arrayFullScreens.Length; i++)
                {
                    if (m_audioAPI.DisplayVideoPlayer.FullscreenMonitorIsActivated(0, i))
                        m_audioAPI.DisplayVideoPlayer.FullscreenMonitorActivate(0, i, false);
                    this.Focus();
                }

            }

            // Prepares full screen areas: 1 window per monitor connected to the computer
            this.EnumMonitors();
			
            // Reconfigure displays
            FormChooseMonitor p = new FormChooseMonitor();
            p.m_arrayFullScreens = this.m_arrayFullScreens;
            p.m_audioAPIInt = this.m_audioAPI;
            p.ShowDialog();
        }
		
		
		/// <summary>
		/// The interval is 10 ms and MessageBox keeps dispatching messages, so the timer is stopped
		/// before the dialog opens.
		/// </summary>
		void timerConfigChanged_Tick(object sender, EventArgs e)
		{
			// Avoid additional timer events
			timerConfigChanged.Enabled = false;
				
			// Ask for confirmation
			DialogResult result;
			result = MessageBox.Show("The display configuration has been changed, do you want to update the full screen monitors configuration?"+
			                         " By choosing 'Yes' the current video clip will be closed and re-opened in order to allow reflecting changes.", "Display configuration changed", MessageBoxButtons.YesNo);
			if (result == System.Windows.Forms.DialogResult.No)
				return;
				
			// Stores the current video file path name - so we can re-load it later
			string strLoadedFile;
			// The path is read before Close. Reloading it further down raises EVENT_PLAYER_LOADED
			// again, which resizes the preview and restarts playback.
			strLoadedFile = m_audioAPI.GetLoadedSoundFile(0);
			
			// Close the video - so we won't keep references to removed windows
			m_audioAPI.DisplayVideoPlayer.Close(0);
			
			// Prepares full screen areas: 1 output per monitor connected to the computer
            EnumMonitors();
			
			// Let the user choose the output to use for full screen
            FormChooseMonitor p = new FormChooseMonitor();
            p.m_arrayFullScreens = this.m_arrayFullScreens;
            p.m_audioAPIInt = this.m_audioAPI;
            p.ShowDialog();
			
			// Reload the clip
			m_audioAPI.DisplayVideoPlayer.Load(0, strLoadedFile);
		}

		void oSDSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_frmOSD.Show();
		}
		
		/// <summary>
		/// Any result other than Cancel loads the URL. Playback then starts from the
		/// EVENT_PLAYER_LOADED handler, just as it does for a file.
		/// </summary>
		void loadVideoFromURLToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormUrl	p = new FormUrl();
			if (p.ShowDialog() == DialogResult.Cancel)
				return;
			
			 m_audioAPI.DisplayVideoPlayer.Load(0, p.m_strUrl);
		}
	}
}
