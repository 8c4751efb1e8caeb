using System;
using System.Windows.Forms;
using System.Drawing;
using AudioDjStudioApi;

// Acquiring and recognizing a song through ACRCloud recognition service
// System requirements: Windows Vista or higher

namespace MusicRecognizer
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// One instance serves every call in this form and is disposed in Form1_FormClosed.
		/// </summary>
		private AudioDjStudioApiObj m_audioAPI = new AudioDjStudioApiObj();	// Global object

		private int m_nUniqueId;															// Identifier to retrieve useful info through the SoundRecognition object
		private bool	m_bNotificationDetected;										// To track changes in audio configuration
		private	bool	m_bRecFromCapture;											// True only when recognition is started from an audio capture device
		private	bool	m_bRecFromLoopback;											// True only when recognition is started from an loopback (output) device
		private	bool	m_bRecFromFile;												// True only when recognition is started from a media file

		// Manage events
		private delegate void CallbackForCdDrivesEventsDelegate( enumCdDrivesEvents nEvent, int nCdDriveIndex, int nData1, int nData2, int nData3);
		/// <summary>
		/// The delegate is held in a field so it stays referenced for as long as the library may
		/// call it; a delegate that existed only inside the registration call could be collected
		/// while still registered.
		/// </summary>
		private CallbackForCdDrivesEvents			addrCallbackForCdDrivesEvents;

		private delegate void CallbackForCoreAudioEventsDelegate( enumCoreAudioEvents nEvent, int nData1, int nData2, int nData3);
		private CallbackForCoreAudioEvents			addrCallbackForCoreAudioEvents;
 
		private delegate void CallbackForSoundRecognizerEventsDelegate( enumSoundRecognizerEvents nEvent, int nUniqueId, int nParam1, int nParam2);
		private CallbackForSoundRecognizerEvents	addrCallbackForSoundRecognizerEvents;

		public Form1()
		{
			InitializeComponent();
		}

		// EVENTS A PROCESSER

		// Each time a Compact Disc is inserted in a CD drive: display cover if available
		private void CdDrivesCallback( enumCdDrivesEvents nEvent, int nCdDriveIndex, int nData1, int nData2, int nData3)
		{
			// The library may raise this event off the UI thread. Invoke re-runs the handler on
			// the UI thread with the same arguments and blocks the caller until it finishes.
			if (this.InvokeRequired)
			{
				Object[]	args = new Object[]{ nEvent, nCdDriveIndex, nData1, nData2, nData3};
				Invoke( new CallbackForCdDrivesEventsDelegate(CdDrivesCallback), args);
				return;
			}

			switch( nEvent)
			{
				case enumCdDrivesEvents.CD_DRIVE_MEDIA_EVENT_WAS_INSERTED:
				{
					string strFile = m_audioAPI.GetCdCoverPictureFile( nCdDriveIndex, enumCdCoverSizes.CD_COVER_MEDIUM_SIZE);
					// An empty path means the drive has no cover picture, and the picture box
					// keeps its current image.
					if (strFile == "")
						break;
					// A Bitmap built from a file path keeps that file open for as long as the
					// Bitmap exists.
					Bitmap b = new Bitmap(strFile);
					pictureBox1.Image = b;
					break;
				}

				default: 
					break;
			}
		}

		// Supervision of the configuration of audio devices connected and/or disconnected, default input device, default output device changed
		private void CoreAudioCallback( enumCoreAudioEvents nEvent, int nData1, int nData2, int nData3)
		{
			if (this.InvokeRequired)
			{
				Object[]	args = new Object[]{ nEvent, nData1, nData2, nData3};
				Invoke( new CallbackForCoreAudioEventsDelegate(CoreAudioCallback), args);
				return;
			}

			switch( nEvent)
			{
				case enumCoreAudioEvents.COREAUDIO_EVENT_DEVICE_STATUS_CHANGED:
				case enumCoreAudioEvents.COREAUDIO_EVENT_DEVICE_ADDED:
				case enumCoreAudioEvents.COREAUDIO_EVENT_DEVICE_REMOVED:
					// A single hardware change can raise several of these events. The flag turns
					// the burst into one prompt, and the timer moves the modal dialog out of the
					// callback.
					if (m_bNotificationDetected)
						break;
					m_bNotificationDetected = true;
					timerEnumDevices.Enabled = true;
					break;

				default:
					break;
			}
		}

		// Each time an event occurs during recognition or when the track'recognition is done
		private void SoundRecognizerCallback( enumSoundRecognizerEvents nEvent, int nUniqueId, int nParam1, int nParam2)
		{
			if (this.InvokeRequired)
			{
				Object[]	args = new Object[]{ nEvent, nUniqueId, nParam1, nParam2};
				Invoke( new CallbackForSoundRecognizerEventsDelegate(SoundRecognizerCallback), args);
				return;
			}

			int nResultsCount = 0;
			string str;

			switch( nEvent)
			{
				case enumSoundRecognizerEvents.SOUND_RECOGNIZE_CONNECTING_EVENT:
					TextResults.Text = ">>> Connecting to AcrCloud for recognition of acquired audio data...";
					return;

				case enumSoundRecognizerEvents.SOUND_RECOGNIZE_CALLBACK_EVENT:
					// Only the device kind that started this session is stopped. DeviceIsStarted
					// keeps an already stopped device from being stopped again.
					if (m_bRecFromLoopback && m_audioAPI.WASAPI.DeviceIsStarted( comboLoopbackDevices.SelectedIndex, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK))
						m_audioAPI.WASAPI.DeviceStop( comboLoopbackDevices.SelectedIndex, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, true);
					if (m_bRecFromCapture && m_audioAPI.WASAPI.DeviceIsStarted( comboCaptureDevices.SelectedIndex, enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE))
						m_audioAPI.WASAPI.DeviceStop( comboCaptureDevices.SelectedIndex,enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE, true);
					// This id is kept until the next session start, which passes it to
					// ResultsDelete.
					m_nUniqueId = nUniqueId;
					// The buttons are re-enabled before the error check so that the user can start
					// another recognition after a failure too.
					CommandRecognize.Enabled = true;								// In order to let select another recognition source
					CommandStartReconFromCaptureDevice.Enabled = true;	// In order to let select another recognition source
					CommandStartReconFromLoopbackDevice.Enabled = true;	// In order to let select another recognition source
					TextResults.Text = "";										// Remove "connecting" message from edit control
					// If connection with ACRCloud server fails
					switch( nParam1)
					{
						// nParam1 carries the outcome of the server query, and 0 means success.
						// Any other value ends handling here with a message and no results listed.
						case (int) enumErrorCodes.ERR_NOERROR:								// No error
							break;

						case (int) enumErrorCodes.ERR_SOUND_RECOG_INVALID_CLOUD_ACCOUNT:
							MessageBox.Show( "The query to AcrCloud needs a valid pair of Access Key and Secret Key");
							return;

						default:
							MessageBox.Show( "Cannot retrieve recognition data due to error " + ((enumErrorCodes) nParam1).ToString());
							return;
					}
					// Retrieve the results of the latest recognition process
					m_audioAPI.SoundRecognizer.ResultsCountGet( m_nUniqueId, ref nResultsCount);
					// With zero matches ComboResults stays empty, so no details are requested.
					if (nResultsCount == 0)
					{
						TextResults.Text = "Nothing to display";
						return;
					}
					// Display results of recognition
					for (int i=0; i<nResultsCount; i++)
					{
						str = m_audioAPI.SoundRecognizer.ResultInfoGet( m_nUniqueId, i, enumRecognizeSoundInfo.SOUND_RECOG_INFO_TITLE);
						ComboResults.Items.Add( str);
					}
					// Setting the index raises ComboResults_SelectedIndexChanged, which fills
					// TextResults with the details of the first match.
					ComboResults.SelectedIndex = 0;
					return;
			}
		}

		// Enumerate all devices of available audio drivers on computer for recognition
		int EnumWasapiDevices()
		{
			// Both lists are rebuilt from scratch so each item index equals the device index
			// passed to DeviceStartShared, DeviceStop and StartOnWasapiDevice.
			comboCaptureDevices.Items.Clear();
			comboLoopbackDevices.Items.Clear();

			// Enumerate all capture devices connected on system
			int capturedevicescount = 0;
			m_audioAPI.WASAPI.DeviceGetCount( enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE, ref capturedevicescount);
			for (int i=0; i<capturedevicescount; i++)
			{
				string strCaptureDescr = m_audioAPI.WASAPI.DeviceGetDesc( i, enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE);
				comboCaptureDevices.Items.Add( strCaptureDescr);
			}

			// Enumerate all loopback devices connected on system
			int loopbackdevicescount = 0;
			m_audioAPI.WASAPI.DeviceGetCount( enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, ref loopbackdevicescount);
			for (int i=0; i<loopbackdevicescount; i++)
			{
				string strLoopbackDescr = m_audioAPI.WASAPI.DeviceGetDesc( i, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK);
				comboLoopbackDevices.Items.Add( strLoopbackDescr);
			}

			// Select first capture device and first loopback device (index = 0)
			// They could be null, i.e. index = -1
			if (comboCaptureDevices.Items.Count > 0)
				comboCaptureDevices.SelectedIndex = 0;
			if (comboLoopbackDevices.Items.Count > 0)
				comboLoopbackDevices.SelectedIndex = 0;
	
			// Only the capture count is returned. Callers treat zero as "no input device", and an
			// empty loopback list goes unreported.
			return capturedevicescount;
		}

		// Application starts
		private void Form1_Load( object sender, EventArgs e)
		{
			// The driver type must be chosen before InitSoundSystem. On older systems the form
			// closes before any callback is registered.
			enumErrorCodes err = m_audioAPI.InitDriversType( enumDriverTypes.DRIVERTYPE_WIN_WASAPI);
			if (err == enumErrorCodes.ERR_RUN_ONLY_ON_VISTA_HIGHER_OS_VERSION)
			{
				MessageBox.Show( "This sample can only work on Windows Vista or higher versions. The program will now close.");
				Close();
				return;
			}

			m_audioAPI.InitSoundSystem( 1, 0, 0, 0, 0);														// No audio sound cards here

			int	capturedevicescount = EnumWasapiDevices();
			if (0 == capturedevicescount)
			{
				MessageBox.Show( "No capture device detected and/or connected: the program will now close. Jack-sensing could disable an existing sound card if no speaker is physically connected so, if you are sure that a sound card is installed, try to plug a microphone into the sound card before launching again this program.");
				Close();
				return;
			}

			// 0 means no recognition results are held. The start handlers check this before
			// calling ResultsDelete.
			m_nUniqueId = 0;

			// Callbacks are registered only after devices are enumerated, so a device-change event
			// cannot arrive before the lists exist.
			addrCallbackForCdDrivesEvents = new CallbackForCdDrivesEvents( CdDrivesCallback);
			m_audioAPI.CallbackForCdDrivesEventsSet( addrCallbackForCdDrivesEvents);
			
			addrCallbackForCoreAudioEvents = new CallbackForCoreAudioEvents( CoreAudioCallback);
			m_audioAPI.CallbackForCoreAudioEventsSet( addrCallbackForCoreAudioEvents);
			
			addrCallbackForSoundRecognizerEvents = new CallbackForSoundRecognizerEvents( SoundRecognizerCallback);
			m_audioAPI.CallbackForSoundRecognizerEventsSet( addrCallbackForSoundRecognizerEvents);
		}

		// Each time different items of results are displayed, the information of the selected song or title is displayed
		// onscreen. Because ACRCloud recognition service doesn't provide any label, album information is then requested
		// from a music library web site using the first artist and the title.
		private void ComboResults_SelectedIndexChanged( object sender, EventArgs e)
		{
			// The text is rebuilt in full on each selection change, so details from the previous
			// match never remain.
			TextResults.Text = "";																	// Empty the TextResults control
			pictureBox1.Image = null;																// Empty the cover control
			int artistscount = 0, artistrolescount = 0, genrescount = 0;

			// Song Title
			TextResults.Text += "TITLE: " + m_audioAPI.SoundRecognizer.ResultInfoGet( m_nUniqueId, ComboResults.SelectedIndex, enumRecognizeSoundInfo.SOUND_RECOG_INFO_TITLE) + "\r\n";

			// Song Author, Arranger, performer
			m_audioAPI.SoundRecognizer.ResultArtistsCountGet( m_nUniqueId, ComboResults.SelectedIndex, ref artistscount);
			// Roles are listed under each artist, and the role count is fetched again for every
			// artist.
			for (int i=0; i<artistscount; i++)
			{
				string strArtist = m_audioAPI.SoundRecognizer.ResultArtistInfoGet( m_nUniqueId, ComboResults.SelectedIndex, i, enumRecognizeSoundArtistInfo.SOUND_RECOG_ARTIST_INFO_NAME);
				TextResults.Text += "ARTIST: " + strArtist + "\r\n";

				m_audioAPI.SoundRecognizer.ResultArtistRolesCountGet( m_nUniqueId, ComboResults.SelectedIndex, i, ref artistrolescount);
				for (int j=0; j<artistrolescount; j++)
				{
					string strArtistRole = m_audioAPI.SoundRecognizer.ResultArtistRoleInfoGet( m_nUniqueId, ComboResults.SelectedIndex, i, j);
					TextResults.Text += "   ROLE: " + strArtistRole + "\r\n";
				}
			}

			// Album
			TextResults.Text += "ALBUM NAME: " + m_audioAPI.SoundRecognizer.ResultInfoGet( m_nUniqueId, ComboResults.SelectedIndex, enumRecognizeSoundInfo.SOUND_RECOG_INFO_ALBUM) + "\r\n";

			// Date
			TextResults.Text += "DATE: " + m_audioAPI.SoundRecognizer.ResultInfoGet( m_nUniqueId, ComboResults.SelectedIndex, enumRecognizeSoundInfo.SOUND_RECOG_INFO_DATE) + "\r\n";

			// Duration
			TextResults.Text += "DURATION: " + m_audioAPI.SoundRecognizer.ResultInfoGet( m_nUniqueId, ComboResults.SelectedIndex, enumRecognizeSoundInfo.SOUND_RECOG_INFO_DURATION) + "\r\n";

			// Label
			TextResults.Text += "LABEL: " + m_audioAPI.SoundRecognizer.ResultInfoGet( m_nUniqueId, ComboResults.SelectedIndex, enumRecognizeSoundInfo.SOUND_RECOG_INFO_LABEL) + "\r\n";

			// ISRC Code
			TextResults.Text += "ISRC CODE: " + m_audioAPI.SoundRecognizer.ResultInfoGet( m_nUniqueId, ComboResults.SelectedIndex, enumRecognizeSoundInfo.SOUND_RECOG_INFO_ISRC) + "\r\n";

			// UPC Code
			TextResults.Text += "UPC CODE: " + m_audioAPI.SoundRecognizer.ResultInfoGet( m_nUniqueId, ComboResults.SelectedIndex, enumRecognizeSoundInfo.SOUND_RECOG_INFO_UPC) + "\r\n";

			// Youtube video Id
			TextResults.Text += "YOUTUBE VIDEO ID: " + m_audioAPI.SoundRecognizer.ResultInfoGet( m_nUniqueId, ComboResults.SelectedIndex, enumRecognizeSoundInfo.SOUND_RECOG_INFO_YOUTUBE_VIDEO_ID) + "\r\n";

			// Genre(s)
			m_audioAPI.SoundRecognizer.ResultGenresCountGet( m_nUniqueId, ComboResults.SelectedIndex, ref genrescount);
			for (int j=0; j<genrescount; j++)
			{
				string strGenre = m_audioAPI.SoundRecognizer.ResultGenreGet( m_nUniqueId, ComboResults.SelectedIndex, j);
				TextResults.Text += "GENRE: " + strGenre + "\r\n";
			}

			// Request album info with the name of the first artist and the title of the track as returned by ACRCloud
			string strFirstArtist = m_audioAPI.SoundRecognizer.ResultArtistInfoGet( m_nUniqueId, ComboResults.SelectedIndex, 0, enumRecognizeSoundArtistInfo.SOUND_RECOG_ARTIST_INFO_NAME);
			string strTitle = m_audioAPI.SoundRecognizer.ResultInfoGet( m_nUniqueId, ComboResults.SelectedIndex, enumRecognizeSoundInfo.SOUND_RECOG_INFO_TITLE);
			m_audioAPI.CdRequestAlbumInfo( strFirstArtist, strTitle, "");
		}

		// Select a media file and start its recognition through Acrcloud
		private void CommandRecognize_Click( object sender, EventArgs e)
		{
			// Results of the previous session are released before a new one overwrites
			// m_nUniqueId.
			if (m_nUniqueId != 0)
			{
				m_audioAPI.SoundRecognizer.ResultsDelete( m_nUniqueId);
				m_nUniqueId = 0;
			}

			ComboResults.Items.Clear();
			TextResults.Text = "";
			pictureBox1.Image = null;
			openFileDialog1.Filter = "All files (*.*)|*.*";
			openFileDialog1.InitialDirectory = m_audioAPI.SoundsDirectory;					// Root
			DialogResult res = openFileDialog1.ShowDialog();
			if (res != DialogResult.OK)
				return;

			// Host and keys are read from the text boxes at every start, so edits take effect with
			// the next session.
			m_audioAPI.SoundRecognizer.InitHostInfo( TextHost.Text, TextAccessKey.Text, TextSecretKey.Text, 10, 15);
			TextResults.Text = ">>> Acquiring audio data from selected file...";

			// On success the library writes the new session id into m_nUniqueId.
			enumErrorCodes err = m_audioAPI.SoundRecognizer.StartOnFile( openFileDialog1.FileName, false, ref m_nUniqueId);
			if (err != enumErrorCodes.ERR_NOERROR)
			{
				MessageBox.Show( "Cannot start recognition due to error " + err.ToString());
				return;
			}

			m_bRecFromFile = true;
			// Remaining code: instructions in SoundRecognizerCallback
		}

		// Close current session
		private void CommandClose_Click( object sender, EventArgs e)
		{
			m_audioAPI.SoundRecognizer.ResultsDelete( m_nUniqueId);	// Delete all objects and gc them
			ComboResults.Items.Clear();
			TextResults.Text = "";
			pictureBox1.Image = null;
		}

		// Start capture of selected capture device and its recognition
		private void CommandStartReconFromCaptureDevice_Click( object sender, EventArgs e)
		{
			if (m_nUniqueId != 0)
			{
				m_audioAPI.SoundRecognizer.ResultsDelete( m_nUniqueId);
				m_nUniqueId = 0;
			}

			ComboResults.Items.Clear();
			TextResults.Text = "";
			pictureBox1.Image = null;
			// The device must be running in shared mode before StartOnWasapiDevice can acquire
			// audio from it.
			enumErrorCodes err = m_audioAPI.WASAPI.DeviceStartShared( comboCaptureDevices.SelectedIndex, enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE, enumWasapiChannelModes.WASAPI_CHANNEL_MODE_STEREO, 0, 0);
			if (err != enumErrorCodes.ERR_NOERROR)
			{
				string strDescr = m_audioAPI.WASAPI.DeviceGetDesc( comboCaptureDevices.SelectedIndex, enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE);
				string strMessage;
				// Exclusive mode held by another process is reported separately because restarting
				// this program does not clear it.
				if (err == enumErrorCodes.ERR_WASAPI_EXCLUSIVE_CONFLICT)
					strMessage = "Device " + strDescr + " failed to start because already started in exclusive mode by another process";
				else
					strMessage = "Device " + strDescr + " failed to start due to error " + err.ToString();
				MessageBox.Show( strMessage);
				return;
			}

			m_audioAPI.SoundRecognizer.InitHostInfo( TextHost.Text, TextAccessKey.Text, TextSecretKey.Text, 0, 5);
			TextResults.Text = ">>> Acquiring audio data from selected capture device...";
			err = m_audioAPI.SoundRecognizer.StartOnWasapiDevice( comboCaptureDevices.SelectedIndex, enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE, ref m_nUniqueId);
			if (err != enumErrorCodes.ERR_NOERROR)
			{
				MessageBox.Show( "Cannot start recognition due to error " + err.ToString());
				return;
			}

			// The flags are set only after both calls succeed. SoundRecognizerCallback reads them
			// to decide which device to stop.
			m_bRecFromCapture = true;
			m_bRecFromLoopback = false;
			m_bRecFromFile = false;

			// These stay disabled until SoundRecognizerCallback receives
			// SOUND_RECOGNIZE_CALLBACK_EVENT.
			CommandRecognize.Enabled = false;											// No other recognition process allowed until track is recognized or error
			CommandStartReconFromCaptureDevice.Enabled = false;					// No other recognition process allowed until track is recognized or error
			CommandStartReconFromLoopbackDevice.Enabled = false;					// No other recognition process allowed until track is recognized or error
			// Remaining code: instructions in SoundRecognizerCallback
		}

		// Start capture of selected loopback device and its recognition
		private void CommandStartReconFromLoopbackDevice_Click( object sender, EventArgs e)
		{
			if (m_nUniqueId != 0)
			{
				m_audioAPI.SoundRecognizer.ResultsDelete( m_nUniqueId);
				m_nUniqueId = 0;
			}

			ComboResults.Items.Clear();
			TextResults.Text = "";
			pictureBox1.Image = null;

			// Start capture from selected loopback device
			enumErrorCodes err = m_audioAPI.WASAPI.DeviceStartShared( comboLoopbackDevices.SelectedIndex, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, enumWasapiChannelModes.WASAPI_CHANNEL_MODE_STEREO, 0, 0);
			if (err != enumErrorCodes.ERR_NOERROR)
			{
				string strDescr = m_audioAPI.WASAPI.DeviceGetDesc( comboLoopbackDevices.SelectedIndex, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK);
				string strMessage;
				if (err == enumErrorCodes.ERR_WASAPI_EXCLUSIVE_CONFLICT)
					strMessage = "Device " + strDescr + " failed to start because already started in exclusive mode by another process";
				else
					strMessage = "Device " + strDescr + " failed to start due to error " + err.ToString();
				MessageBox.Show( strMessage);
				return;
			}

			// The same sequence as for capture devices: start the device, set credentials, then
			// start recognition on that device.
			m_audioAPI.SoundRecognizer.InitHostInfo( TextHost.Text, TextAccessKey.Text, TextSecretKey.Text, 0, 5);
			TextResults.Text = ">>> Acquiring audio data from selected loopback device...";
			err = m_audioAPI.SoundRecognizer.StartOnWasapiDevice( comboLoopbackDevices.SelectedIndex, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, ref m_nUniqueId);
			if (err != enumErrorCodes.ERR_NOERROR)
			{
				MessageBox.Show( "Cannot start recognition due to error " + err.ToString());
				return;
			}

			// Clearing the capture flag keeps the callback from stopping a capture device this
			// session never used.
			m_bRecFromCapture = false;
			m_bRecFromLoopback = true;
			m_bRecFromFile = false;

			CommandRecognize.Enabled = false;									// No other recognition process allowed until track is recognized or error
			CommandStartReconFromCaptureDevice.Enabled = false;			// No other recognition process allowed until track is recognized or error
			CommandStartReconFromLoopbackDevice.Enabled = false;			// No other recognition process allowed until track is recognized or error
			// Remaining code: instructions in SoundRecognizerCallback
		}

		// Goto the ACRCloud site to get an account
		private void CommandCreateAccount_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start( "https://www.acrcloud.com/");
		}

		// The window is closed or destroyed.
		private void Form1_FormClosed( object sender, FormClosedEventArgs e)
		{
			// Stop all capture devices from eventually delivering data
			int capturedevicescount = 0;
			m_audioAPI.WASAPI.DeviceGetCount( enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE, ref capturedevicescount);
			// Every started device of both kinds is stopped, not just the selected ones, because
			// the selection may have changed since the device started.
			for (int i=0; i<capturedevicescount; i++)
				if (m_audioAPI.WASAPI.DeviceIsStarted( i, enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE))
					m_audioAPI.WASAPI.DeviceStop( i, enumWasapiDeviceTypes.WASAPI_ENDPOINT_CAPTURE, true);

			int renderdevicescount = 0;
			// This count covers loopback endpoints, and the loop below stops them the same way as
			// capture devices.
			m_audioAPI.WASAPI.DeviceGetCount( enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, ref renderdevicescount);
			for (int i=0; i<renderdevicescount; i++)
				if (m_audioAPI.WASAPI.DeviceIsStarted( i, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK))
					m_audioAPI.WASAPI.DeviceStop( i, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, true);

			// Dispose comes last because the stop calls above still go through m_audioAPI.
			m_audioAPI.Dispose();
		}

		// Reenumerate audio devices
		private void timerEnumDevices_Tick(object sender, EventArgs e)
		{
			// The timer is disabled before the dialog opens because Tick would keep firing every
			// 10 ms while the message box pumps messages.
			timerEnumDevices.Enabled = false;
			const string message = "The configuration of audio devices has changed. Do you want to perform a new enumeration of audio devices?";
			const string caption = "Audio devices configuration change";
			DialogResult res = MessageBox.Show( message, caption, MessageBoxButtons.YesNo);
			if (res == DialogResult.No)
			{
				// The flag is cleared on every exit path so the next device change can prompt
				// again.
				m_bNotificationDetected = false;
				return;
			}

			int	capturedevicescount = EnumWasapiDevices();
			// Unlike at startup, having no capture device here leaves the program open, and a
			// later device change prompts again.
			if (0 == capturedevicescount)
			{
				MessageBox.Show( "No input device detected and/or connected.");
				m_bNotificationDetected = false;
				return;
			}

			m_bNotificationDetected = false;
		}
	}
}
