using System;
using System.Windows.Forms;
using System.Drawing;

using AudioDjStudioApi;

namespace SpectrumEnhanced
{
	public partial class FormMain : Form
	{
		internal AudioDjStudioApiObj m_audioAPI = new AudioDjStudioApiObj();  // Required to initialize the functions in the .NET wrapper 'AudioDjStudioApi.cs'

		/// <summary>
		/// Zero until FormMain_Load creates the meters.
		/// </summary>
		IntPtr m_hWndVuMeterLeft = IntPtr.Zero;
		IntPtr m_hWndVuMeterRight = IntPtr.Zero;

		Bitmap m_bmpBackImage;
		bool m_bCanAccessSpectrum = false;

		/// <summary>
		/// A delegate handed to the library is kept alive only by managed references; held in a
		/// local alone, it could be collected while the library still calls it.
		/// </summary>
		CallbackForPlayersEvents addrCallbackForPlayersEvents;	// Keep track of this address to avoid it will be removed

		private delegate void CallbackForPlayersEventsDelegate(enumPlayerEvents	nEvent, short nPlayer, Int32 nData1, Int32 nData2, float fData3, IntPtr pBufferUnicode, Int32 nBufferLength);

		public FormMain()
		{
			InitializeComponent();
		}

		private void PlayerCallback(enumPlayerEvents nEvent, short nPlayer, Int32 nData1, Int32 nData2, float fData3, IntPtr pBufferUnicode, Int32 nBufferLength)
		{
			// return to main thread using cross-thread invoke method so the interface can be update from whatever thread the event was fired from
			if (InvokeRequired)
			{
				// Invoke blocks the firing thread until the UI thread has run this handler; the
				// return stops the event from being handled twice.
				this.Invoke(new CallbackForPlayersEventsDelegate(PlayerCallback), nEvent, nPlayer, nData1, nData2, fData3, pBufferUnicode, nBufferLength);
				return;
			}

			// Any other player event is ignored.
			switch(nEvent)
			{
				case enumPlayerEvents.EVENT_PLAYER_LOADED:
					// Every call in this form addresses player 0.
					float fDuration = m_audioAPI.GetSoundDuration(0);
					LabelSoundDuration.Text = "Sound duration: " + m_audioAPI.FromMsToFormattedTime(fDuration, true, true, ":", ".", 3);
					break;

				// Ending and stopping both drop the meters to zero, so they don't keep showing the
				// last level.
				case enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED:
				case enumPlayerEvents.AUDIOPLAYER_EVENT_SOUNDEVENT_STOP: 

					// Set to 0 all VU meters
					m_audioAPI.GraphicBarsManager.SetValue(m_hWndVuMeterLeft, 0);
					m_audioAPI.GraphicBarsManager.SetValue(m_hWndVuMeterRight, 0);
					break;

				case enumPlayerEvents.enPlayerEvent_StreamVUMeterProgress:
					// nData1 feeds the left meter and nData2 the right, on the 0 to 32767 scale
					// set in CreateVuMeter.
					m_audioAPI.GraphicBarsManager.SetValue(m_hWndVuMeterLeft, nData1);
					m_audioAPI.GraphicBarsManager.SetValue(m_hWndVuMeterRight, nData2);
					break;
			}
		}

		/// <summary>
		/// The PictureBox only supplies position and size; the bar is a separate window created on
		/// the form, and the placeholders stay hidden.
		/// </summary>
		private IntPtr CreateVuMeter(PictureBox ctrlPosition, enumGraphicBarOrientations nOrientation)
		{
			// Create a BarMeter control working as VU-meter
			IntPtr	hWndVuMeter = this.m_audioAPI.GraphicBarsManager.Create(this.Handle, ctrlPosition.Left, ctrlPosition.Top, ctrlPosition.Width, ctrlPosition.Height, this.BackColor);

			// graphic bar range
			m_audioAPI.GraphicBarsManager.SetRange(hWndVuMeter, 0, 32767);
			
			GRAPHIC_BAR_SETTINGS settingsGraphBar = new GRAPHIC_BAR_SETTINGS();

			// Read, change the orientation, write back, so every other graphical setting keeps its
			// current value.
			m_audioAPI.GraphicBarsManager.GetGraphicalSettings(hWndVuMeter, ref settingsGraphBar);
			settingsGraphBar.nOrientation = nOrientation;
			this.m_audioAPI.GraphicBarsManager.SetGraphicalSettings(hWndVuMeter, settingsGraphBar);

			return hWndVuMeter;
		}	

		private void FormMain_Load(object sender, EventArgs e)
		{
			// Check if any output PCM device is connected (and correctly detected) 
			int nDevicesCount = m_audioAPI.GetOutputDevicesCount();
			if(nDevicesCount == 0)
			{
				MessageBox.Show("No output device detected and/or connected: the program will now close. If you are running under Windows Vista or higher, jack-sensing could disable an existing sound card if no speaker is physically connected so, if you are sure that a sound card is installed, try to plug a couple of speakers into the sound card before launching again this program.");
				Close();
				return;
			}

			// Before use DLL you must call InitSoundSystem
			m_audioAPI.InitSoundSystem(1, 0, 0, 0, 0);

			// Set callback function for players events
			addrCallbackForPlayersEvents = new CallbackForPlayersEvents(PlayerCallback);
			m_audioAPI.CallbackForPlayersEventsSet(addrCallbackForPlayersEvents);

			// Create VuMeter
			m_audioAPI.DisplayVUMeter.Create(0, IntPtr.Zero);
			
			// Create left channel VU meter
			m_hWndVuMeterLeft = CreateVuMeter(PictureLeftChan, enumGraphicBarOrientations.enum_gb_orientation_vBottomUp);

			// Create right channel VU meter
			m_hWndVuMeterRight = CreateVuMeter(PictureRightChan, enumGraphicBarOrientations.enum_gb_orientation_vBottomUp);

			// Create player 0 display spectrum enhanced

			m_audioAPI.DisplaySpectrumEnh.Create(0,this.PictureSpectrum.Handle);
			m_audioAPI.DisplaySpectrumEnh.Show(0, true) ;

			// Initialize settings

			SPECTR_ENH_GENERAL_SETTINGS settingsGen = new SPECTR_ENH_GENERAL_SETTINGS();
			
			// Get settings
			m_audioAPI.DisplaySpectrumEnh.SettingsGeneralGet(0, ref settingsGen) ;
			
			// Modify desired settings
			settingsGen.nGraphType = enumSpectrumEnhTypes.enum_spectr_enh_waveform ;
			settingsGen.bBackBitmapVisible = false ;
			settingsGen.nResolution = 8192 ;

			// Pass again to library
			m_audioAPI.DisplaySpectrumEnh.SettingsGeneralSet(0, settingsGen) ;
			
			// Set background only if back bitmap is visible
			// Because here back bitmap is not visible, we must set it manually

			// Get handle to bitmap
			m_bmpBackImage = (Bitmap)PictureSpectrum.Image;
			
			// Assign background bitmap to spectrum display
			m_audioAPI.DisplaySpectrumEnh.SetBackPictureFromHandle(0, m_bmpBackImage.GetHbitmap());

			// Set only after the spectrum and both meters exist, so a Resize raised earlier never
			// touches their handles.
			m_bCanAccessSpectrum = true;
		}

		private void FormMain_Resize(object sender, EventArgs e)
		{
			if(m_bCanAccessSpectrum == true)
			{
				int	nWidth, nHeight;

				// The spectrum stretches from its top-left corner to the client area's
				// bottom-right. With the designer's 651x397 client and the spectrum at (16,148),
				// this gives 635x249, its designer size.
				nWidth = this.ClientSize.Width - PictureSpectrum.Left;
				nHeight = this.ClientSize.Height - PictureSpectrum.Top;

				// To avoid trouble when window will be completely minimized, we don't do anything if control small window's dimensions
				// The real fix is centralize all controls, but is beyond this sample's target
				if((nWidth <= 10) || (nHeight <= 10)) return;

				PictureSpectrum.Width = nWidth;
				PictureSpectrum.Height = nHeight;
			
				// Resize spectrum display and VU meters
				m_audioAPI.DisplaySpectrumEnh.Move(0, 0,0, nWidth, nHeight) ;

				// The meters keep their top of 148 and take the spectrum's height, so all three
				// stay level.
				PictureLeftChan.Height = nHeight;
				PictureRightChan.Height = nHeight;
			
				// The bar windows are not the PictureBoxes, so they must be moved to follow the
				// resized placeholders.
				m_audioAPI.GraphicBarsManager.Move(m_hWndVuMeterLeft, PictureLeftChan.Left, PictureLeftChan.Top, PictureLeftChan.Width, PictureLeftChan.Height);
				m_audioAPI.GraphicBarsManager.Move(m_hWndVuMeterRight, PictureRightChan.Left, PictureRightChan.Top, PictureRightChan.Width, PictureRightChan.Height);			
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Get current playback position
			
			enumPlayerStatus nPlayerStatus = m_audioAPI.GetPlayerStatus(0);
			// The 80 ms timer gives about 12 updates a second; while stopped, the label keeps its
			// last value.
			if(nPlayerStatus != enumPlayerStatus.PLAYER_STATUS_STOPPED)
			{
				long lCurrentPos = m_audioAPI.GetCurrentPos(0);
				LabelSoundPosition.Text = "Sound position: " + m_audioAPI.FromMsToFormattedTime(lCurrentPos, true, true, ":", ".", 3);
			}
		}

		private void CommandLoad_Click(object sender, EventArgs e)
		{
			// Show the supported audio formats.
			// Please note that these extensions are just a subset of what audioDJ.Studio engine supports.
			// PLEASE NOTE: YOU CAN OPEN FILES WITH FILE EXTENSIONS OTHER THAN WHAT APPEARS IN YOUR FILE OPEN DIALOG ALSO, IF THE INTERNAL STRUCTURE OF THE FILE IS STILL THAT OF THE SPECIFIED AUDIO CODEC.
			// At runtime if you open a file that is not of the kind of what you expected then audioDJ.Studio engine automatically switches to the right audio BASS plugin

			this.openFileDialog1.Filter = "Supported Sounds (*.mp3;*.mp2;*.wav;*.ogg;*.opus;" +
																	  	 "*.aiff;" +
																	 	 "*.wma;*.wmv;*.asx;*.asf;" +
																	 	 "*.m4a;*.mp4;" +
																	 	 "*.flac;" +
																	 	 "*.aac;" +
																	 	 "*.ac3;" +
																		 "*.wv;" +
																		 "*.au;*.aif;*.w64;*.voc;*.sf;*.paf;*.pvf;*.caf;*.svx ;" +
																		 "*.it;*.xm;*.s3m;*.mod;*.mtm;*.mo3;" +
																		 "*.cda)" +
																		 "|*.mp3;*.mp2;*.wav;*.ogg;*.opus;" +
																		 "*.aiff;" +
																		 "*.wma;*.wmv;*.asx;*.asf;" +
																		 "*.m4a;*.mp4;" +
																	 	 "*.flac;" +
																		 "*.aac;" +
																		 "*.ac3;" +
	                                                                     "*.wv;" +
																		 "*.au;*.aif;*.w64;*.voc;*.sf;*.paf;*.pvf;*.caf;*.svx ;" +
																		 "*.it;*.xm;*.s3m;*.mod;*.mtm;*.mo3;" +
																		 "*.cda" + 
																		 "|MP3 and MP2 sounds (*.mp3;*.mp2)|*.mp3;*.mp2" +
																		 "|AAC and MP4 sounds (*.aac;*.mp4)|*.aac;*.mp4" +
																		 "|WAV sounds (*.wav)|*.wav" + 
																		 "|OGG Vorbis sounds (*.ogg)|*.ogg" +
																		 "|OPUS sounds (*.opus)|*.opus" +
																		 "|AIFF sounds (*.aiff)|*.aiff" +
																		 "|Windows Media sounds (*.wma;*.wmv;*.asx;*.asf)|*.wma;*.wmv;*.asx;*.asf" +
																		 "|AC3 sounds (*.ac3)|*.ac3;" +
																		 "|ALAC sounds (*.m4a)|*.m4a;" +
																		 "|FLAC sounds (*.flac)|*.flac;" +
                                                                         "|WavPack sounds (*.wv)|*.wv;" + 
																		 "|MOD music (*.it;*.xm;*.s3m;*.mod;*.mtm;*.mo3)|*.it;*.xm;*.s3m;*.mod;*.mtm;*.mo3" +
																		 "|CD tracks (*.cda)|*.cda" +
																		 "|All files (*.*)|*.*" ;

			// Set up to default sounds directory pointed by CSIDL_MYMUSIC initialized by library. This not mandatory
			this.openFileDialog1.InitialDirectory = m_audioAPI.SoundsDirectory;
            
			DialogResult nRes = this.openFileDialog1.ShowDialog() ;
			// Only Cancel aborts; any other result goes on to load.
			if(nRes == DialogResult.Cancel) return;
			  
			enumErrorCodes nError = m_audioAPI.LoadSound(0, this.openFileDialog1.FileName);
			if(nError != enumErrorCodes.ERR_NOERROR)
				MessageBox.Show("Cannot load file " + this.openFileDialog1.FileName,"Enhanced Spectrum");
		}

		private void CommandPlay_Click(object sender, EventArgs e)
		{
			m_audioAPI.PlaySound(0);
 			// Playback starts unpaused, so the toggle must offer Pause again.
 			CommandPause.Text = "Pause";
		}

		private void CommandPause_Click(object sender, EventArgs e)
		{
			enumPlayerStatus nStatus = m_audioAPI.GetPlayerStatus(0);
			// While stopped the toggle does nothing; otherwise its caption names the next action.
			if(nStatus != enumPlayerStatus.PLAYER_STATUS_STOPPED)
			{
				if(nStatus == enumPlayerStatus.PLAYER_STATUS_PAUSED)
				{
					m_audioAPI.ResumeSound(0);
					CommandPause.Text = "Pause";
				}
				else
				{
					m_audioAPI.PauseSound(0);
 					CommandPause.Text = "Resume";				
				}
			}
		}

		private void CommandStop_Click(object sender, EventArgs e)
		{
			m_audioAPI.StopSound(0);
			// A later Play starts unpaused, so the caption is reset here.
			CommandPause.Text = "Pause";
		}

		private void CommandGeneral_Click(object sender, EventArgs e)
		{
			FormGeneral	frmGeneral = new FormGeneral();
			// The dialog is given this form's API object, the one that owns the display created at
			// load.
			frmGeneral.m_audioAPIInt = m_audioAPI;
			frmGeneral.ShowDialog();
		}

		private void CommandRulers_Click(object sender, EventArgs e)
		{
			FormRulers frmRuler = new FormRulers();
			frmRuler.m_audioAPIInt = m_audioAPI;
			frmRuler.ShowDialog();
		}

		private void CommandWave_Click(object sender, EventArgs e)
		{
			FormWave frmWave = new FormWave();
			frmWave.m_audioAPIInt = m_audioAPI;
			frmWave.ShowDialog();
		}

		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Very important: if not called, a crash in the destructor could occur because current variables ar not initialized
			m_audioAPI.Dispose();
		}
	}
}
