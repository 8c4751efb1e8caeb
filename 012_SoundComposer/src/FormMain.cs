/*
 * Runs the main window of a sound composer that drives one composer session on player 0 of a
 * shared AudioDjStudioApi object. Menu handlers create, load, save and close that session, and
 * open FormSoundFile or FormSpeech to add, append or edit items; after any dialog that is not
 * cancelled, UpdateItemsList rebuilds the list box from the session. Player events arrive through
 * PlayerCallback, are marshalled onto the UI thread, and item start or completion also rebuilds
 * the list. Two timers poll the API: one enables the menu items that need a selected row, the
 * other writes playback status and item positions into the monitor box. List rows follow session
 * item order, so ListBox.SelectedIndex is used directly as the session item index.
 */
using System;
using System.Windows.Forms;
using AudioDjStudioApi;


namespace SoundComposer
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the components created with it in InitializeComponent, including both timers, and
		/// is released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
        public System.Windows.Forms.MenuStrip MainMenu1;
        public System.Windows.Forms.ToolStripMenuItem mnuFile;
        public System.Windows.Forms.ToolStripMenuItem mnuFileNewSesssion;
        public System.Windows.Forms.ToolStripMenuItem mnuFileCloseSession;
        public System.Windows.Forms.ToolStripSeparator mnuFileSep;
        public System.Windows.Forms.ToolStripMenuItem mnuFileAddSpeech;
        public System.Windows.Forms.ToolStripMenuItem mnuFileAddSound;
        public System.Windows.Forms.ToolStripSeparator mnuFileSep1;
        public System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        public System.Windows.Forms.ToolStripMenuItem mnuHelp;
        public System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
        public ListBox ListItems;
        public GroupBox Frame5;
        public Button buttonStop;
        public Button buttonPlay;
        public Button buttonPause;
        public Label Label1;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem mnuSessionEdit;
        public ToolStripMenuItem mnuSessionRemove;
        private Timer timerMenuEnabler;
        private ToolStripMenuItem mnuFileAppendSound;
        public Label label2;
        private TextBox textBoxMonitor;
        private Timer timerMonitor;
        public ToolStripMenuItem mnuFileAddSoundMemory;
        public ToolStripMenuItem mnuFileAddSoundRaw;
        public ToolStripMenuItem mnuFileAddSoundMemoryRaw;
        private ToolStripMenuItem mnuFileSaveSesssion;
        public ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuFileLoadSesssion;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripMenuItem mnuFileAppendSpeech;
        /// <summary>
        /// Static, so every FormMain instance shares this one API object; every call in this class
        /// targets player 0, and the same reference is handed to the item dialogs through their
        /// m_audioAPI field.
        /// </summary>
        private static AudioDjStudioApi.AudioDjStudioApiObj m_audioAPI = new AudioDjStudioApi.AudioDjStudioApiObj();
        /// <summary>
        /// Starting session format; Form1_Load sets it again, and mnuFileNewSesssion_Click replaces
        /// it with the value chosen in FormSession.
        /// </summary>
        private int m_nSessionSamplerate = 44100;
        /// <summary>
        /// Channel count of the current session, passed to every item dialog as m_nSessionChannels.
        /// </summary>
        private short m_nSessionChannels = 2;

        // The addess of this delegate object must persist as long as C++ code calls it.
        // Therefore, it is declared as a class field.
        private AudioDjStudioApi.CallbackForPlayersEvents addrCallbackForPlayersEvents;

        //This represents a function prototype for our Player Events callback 
        private delegate void CallbackForPlayersEventsDelegate(AudioDjStudioApi.enumPlayerEvents nEvent, short nPlayer, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength);

		/// <summary>
		/// Only builds the controls; the sound system, session and event callback are set up later
		/// in Form1_Load.
		/// </summary>
		public FormMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		//
		// The form overrides dispose to clean up the component list.
		//
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true, that is from Dispose()
			// and not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Receives player events from the API. For the two composer item events nData1 carries the
		/// item's unique identifier; event kinds other than the three handled in the switch are
		/// ignored.
		/// </summary>
		private void PlayerCallback(AudioDjStudioApi.enumPlayerEvents nEvent, short nPlayer, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength)
        {  
            // This function gets called from another thread : you need to take this into account if you access 
            // UI from here
            if (this.InvokeRequired)
            {
                // Arguments are boxed in the same order as the delegate signature so Invoke can
                // hand them back to this method unchanged.
                object[] args = new object[7] { nEvent, nPlayer, nData1, nData2, fData3, pBufferUnicode, nBufferLength};
                // Invoke blocks until the UI thread has run the re-entered call, which then sees
                // InvokeRequired false and reaches the switch; the return keeps the calling thread
                // from handling the event a second time.
                this.Invoke(new CallbackForPlayersEventsDelegate(PlayerCallback), args);
                return;
            }
            int nUniqueId = 0;
            switch (nEvent)
            {
                // Both start and completion rebuild the list so the playing marker moves to the
                // current item or disappears.
                case AudioDjStudioApi.enumPlayerEvents.PLAYER_SOUND_COMPOSER_ITEM_PLAYBACK_STARTED:
                    {
                        nUniqueId = nData1;
                        System.Console.WriteLine("Playback for item with \"Unique Identifier\" " + nUniqueId + " has been started");
                        UpdateItemsList();
                    }
                    break;

                case AudioDjStudioApi.enumPlayerEvents.PLAYER_SOUND_COMPOSER_ITEM_PLAYBACK_COMPLETED:
                    {
                        nUniqueId = nData1;
                        System.Console.WriteLine("Playback for item with \"Unique Identifier\" " + nUniqueId + " has been completed");
                        UpdateItemsList();
                    }
                    break;

                // Only logged to the console; the list is not rebuilt for this event.
                case AudioDjStudioApi.enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED:
                    System.Console.WriteLine("SoundDone");
                    break;

            }
        }
    
        /// <summary>
        /// Rebuilds the list box from scratch by reading every item of session 0 in index order, so
        /// row i always stands for session item index i; the remove, edit and append handlers
        /// depend on this when they pass SelectedIndex as the item index. Clearing the items also
        /// resets the selection to -1.
        /// </summary>
        private void UpdateItemsList()
        {
            //Clear and upfate list
            ListItems.Items.Clear();
            int nItems = 0;
            // An empty session gives a count of 0, so the loop is skipped and the list stays
            // empty.
            m_audioAPI.SoundComposer.SessionItemsCountGet(0, out nItems);
            for (int i=0; i< nItems; i++)
            {
                // Get item
                int nUniqueId = 0;
                // The position i is turned into the unique identifier, which every following
                // getter takes instead of the index.
                m_audioAPI.SoundComposer.ItemUniqueIdGet(0, i, out nUniqueId);
                // Get friendly name
                String strName = m_audioAPI.SoundComposer.ItemFriendlyNameGet(0, nUniqueId);
                String strValue = m_audioAPI.SoundComposer.ItemContentGet(0, nUniqueId);
                // Get channel
                int nChannel = 0;
                bool bDownmix = false;
                // The code reads nChannel as a single output channel when bDownmix is true and as
                // a channel-pair index when it is false.
                m_audioAPI.SoundComposer.ItemChannelGet(0, nUniqueId, out nChannel, out bDownmix);
                // Get offset
                int nOffsetMs = 0;
                m_audioAPI.SoundComposer.ItemOffsetGet(0, nUniqueId, out nOffsetMs);
                // Get amplitude
                float fAmplitude = 0;
                m_audioAPI.SoundComposer.ItemAmplitudeGet(0, nUniqueId, out fAmplitude);
                // Get duration
                int nDurationMs = 0;
                int nPlaybackSamplerate = 0;
                m_audioAPI.SoundComposer.ItemInfoGet(0, nUniqueId, out nDurationMs, out nPlaybackSamplerate);
                
                String strChannel;
                if (!bDownmix)
                {
                    // A pair index becomes its first channel number: pair 0 shows as "Channel
                    // pair: 0-1", pair 1 as "Channel pair: 2-3".
                    nChannel *= 2;
                    strChannel = "Channel pair: " + nChannel.ToString() + "-" + (nChannel+1).ToString();
                }
                else
                {
                    strChannel = "Channel: " + nChannel.ToString();
                }
                // Check if playing
                bool bIsCurrentPlaying = false;
                // Items currently being played get the ">>> PLAYING <<< " prefix, which is placed
                // in front of the type label below.
                m_audioAPI.SoundComposer.ItemIsPlaying(0, nUniqueId, out bIsCurrentPlaying);
                String strPlayingMarker = "";
                if (bIsCurrentPlaying)
                {
                    strPlayingMarker = ">>> PLAYING <<< ";
                }
                // Duration and offset use the same formatting arguments so both appear in one time
                // format.
                String strDuration = m_audioAPI.FromMsToFormattedTime(nDurationMs, true, true, ":", ".", 3);
                String strOffset = m_audioAPI.FromMsToFormattedTime(nOffsetMs, true, true, ":", ".", 3);
                // Get item type
                AudioDjStudioApi.enumPlayerSoundComposerTypes nType = AudioDjStudioApi.enumPlayerSoundComposerTypes.PLAYER_SOUND_COMPOSER_ITEM_TYPE_SOUND_FILE;
                // nType starts as the sound-file type before the call; a type not covered by the
                // switch leaves strTypeDesc empty, so that row has neither a type label nor the
                // playing marker.
                m_audioAPI.SoundComposer.ItemTypeGet(0, nUniqueId, out nType);
                String strTypeDesc = "";
                switch (nType)
                {
                    case AudioDjStudioApi.enumPlayerSoundComposerTypes.PLAYER_SOUND_COMPOSER_ITEM_TYPE_SOUND_FILE:
                        strTypeDesc = strPlayingMarker + "Sound file: ";
                        break;

					case AudioDjStudioApi.enumPlayerSoundComposerTypes.PLAYER_SOUND_COMPOSER_ITEM_TYPE_SOUND_FILE_RAW:
						strTypeDesc = strPlayingMarker + "Raw sound file: ";
						break;

					case AudioDjStudioApi.enumPlayerSoundComposerTypes.PLAYER_SOUND_COMPOSER_ITEM_TYPE_SPEECH:
                        strTypeDesc = strPlayingMarker + "Speech file: ";
                        break;

                    case AudioDjStudioApi.enumPlayerSoundComposerTypes.PLAYER_SOUND_COMPOSER_ITEM_TYPE_SPEECH_STRING:
                        strTypeDesc = strPlayingMarker + "Speech string: ";
                        break;
                }
                // Example row: ">>> PLAYING <<< Sound file: intro - Channel pair: 0-1 - Offset:
                // ... - Duration: ...", with both times in the format produced above.
                strValue = strTypeDesc + strName + " - " + strChannel + " - " + "Offset: " + strOffset + " - Duration: " + strDuration;

                ListItems.Items.Add(strValue);
            }

        }

		/// <summary>
		/// Startup order: initialise the sound system, create session 0 at 44100 Hz stereo, then
		/// register the player-events callback so composer events reach PlayerCallback.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
            m_audioAPI.InitSoundSystem(1, 0, 0, 0, 0);

            m_nSessionSamplerate = 44100;
            m_nSessionChannels = 2;
            m_audioAPI.SoundComposer.SessionCreate(0, m_nSessionSamplerate, m_nSessionChannels);

            // Wrapping PlayerCallback here binds it to this form instance, whose InvokeRequired
            // and Invoke the callback then uses to reach the UI thread.
            addrCallbackForPlayersEvents = new AudioDjStudioApi.CallbackForPlayersEvents(PlayerCallback);
            m_audioAPI.CallbackForPlayersEventsSet(addrCallbackForPlayersEvents);
        }

		private void FormMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            // Releases the shared static API object as the window closes.
            m_audioAPI.Dispose();
		}

        /// <summary>
        /// Asks FormSession for the new format and auto-stop choice; a cancelled dialog leaves the
        /// current session and list untouched. Otherwise player 0 is closed before session 0 is
        /// recreated with the new format, and the auto-stop setting is applied to that new session.
        /// </summary>
        private void mnuFileNewSesssion_Click(object sender, System.EventArgs e)
        {
            FormSession dialog = new FormSession();
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            m_nSessionSamplerate  = dialog.m_nSessionSamplerate;
            m_nSessionChannels  = dialog.m_nSessionChannels;

            // Clean list
            ListItems.Items.Clear();

            // Stop if running
            m_audioAPI.CloseSound(0);

            m_audioAPI.SoundComposer.SessionCreate(0, m_nSessionSamplerate, m_nSessionChannels);
            m_audioAPI.SoundComposer.SessionAutomaticStopWhenDoneSet(0, dialog.m_bAutoStop);
        }

        /// <summary>
        /// Only an OK result goes on to SessionLoad; on an error the message shows the
        /// enumErrorCodes name and the list keeps its previous rows.
        /// </summary>
        private void mnuFileLoadSesssion_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "XML files (*.xml)|*.xml;|All files (*.*)|*.*";
            // Cleared so the dialog does not open with the designer's placeholder name
            // "openFileDialog1" in its file box.
            openFileDialog1.FileName = "";
            DialogResult result = openFileDialog1.ShowDialog();
            if (result != DialogResult.OK)
            {
                return;
            }
            AudioDjStudioApi.enumErrorCodes nError = m_audioAPI.SoundComposer.SessionLoad(0, openFileDialog1.FileName);
            if (nError != AudioDjStudioApi.enumErrorCodes.ERR_NOERROR)
            {
                System.Windows.Forms.MessageBox.Show("Cannot load file " + openFileDialog1.FileName + " due to error " + nError.ToString());
                return;
            }
            // Update list
            UpdateItemsList();
        }

        /// <summary>
        /// Writes session 0 to the chosen file, with the dialog starting in the API's
        /// SoundsDirectory. Any result other than Cancel goes on to SessionSave, and a failure is
        /// reported with the error code name.
        /// </summary>
        private void mnuFileSaveSesssion_Click(object sender, System.EventArgs e)
        {
            saveFileDialog1.Filter = "XML files (*.xml)|*.xml;|All files (*.*)|*.*";
            saveFileDialog1.InitialDirectory = m_audioAPI.SoundsDirectory;

            DialogResult result = saveFileDialog1.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                return;
            }
            AudioDjStudioApi.enumErrorCodes nError = m_audioAPI.SoundComposer.SessionSave(0, saveFileDialog1.FileName);
            if (nError != AudioDjStudioApi.enumErrorCodes.ERR_NOERROR)
            {
                System.Windows.Forms.MessageBox.Show("Cannot save to file " + saveFileDialog1.FileName + " due to error " + nError.ToString());
            }
        }

        /// <summary>
        /// Only closes player 0; ListItems keeps its rows until the next UpdateItemsList call.
        /// </summary>
        private void mnuFileCloseSession_Click(object sender, System.EventArgs e)
        {
            m_audioAPI.CloseSound(0);
        }

        private void mnuFileExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The selected row index is used as the session item index, which holds because
        /// UpdateItemsList adds rows in item order; timerMenuEnabler keeps this menu item disabled
        /// while no row is selected.
        /// </summary>
        private void mnuSessionRemove_Click(object sender, EventArgs e)
        {
            int nUniqueId = 0;
            m_audioAPI.SoundComposer.ItemUniqueIdGet(0, ListItems.SelectedIndex, out nUniqueId);
            m_audioAPI.SoundComposer.ItemRemove(0, nUniqueId);
            //update list
            UpdateItemsList();
        
        }

        /// <summary>
        /// Picks the editor from the item's type: sound file and raw sound file items open
        /// FormSoundFile, every other type opens FormSpeech. The item's unique identifier is passed
        /// as m_nUniqueId, and a cancelled dialog skips the list rebuild.
        /// </summary>
        private void mnuSessionEdit_Click(object sender, EventArgs e)
        {
            int nUniqueId = 0;
            m_audioAPI.SoundComposer.ItemUniqueIdGet(0, ListItems.SelectedIndex, out nUniqueId);
            AudioDjStudioApi.enumPlayerSoundComposerTypes nType = AudioDjStudioApi.enumPlayerSoundComposerTypes.PLAYER_SOUND_COMPOSER_ITEM_TYPE_SOUND_FILE;
            m_audioAPI.SoundComposer.ItemTypeGet(0, nUniqueId, out nType);
            if (nType == AudioDjStudioApi.enumPlayerSoundComposerTypes.PLAYER_SOUND_COMPOSER_ITEM_TYPE_SOUND_FILE ||
                nType == AudioDjStudioApi.enumPlayerSoundComposerTypes.PLAYER_SOUND_COMPOSER_ITEM_TYPE_SOUND_FILE_RAW)
            {
                FormSoundFile dlg = new FormSoundFile();
                dlg.m_audioAPI = m_audioAPI;
                dlg.m_nUniqueId = nUniqueId;
                dlg.m_nSessionChannels = this.m_nSessionChannels;
                if (dlg.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
            }
            else
            {
                FormSpeech dlg = new FormSpeech();
                dlg.m_audioAPI = m_audioAPI;
                dlg.m_nUniqueId = nUniqueId;
                dlg.m_nSessionChannels = this.m_nSessionChannels;
                if (dlg.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
            }
            //update list
            UpdateItemsList();

        }

        /// <summary>
        /// The four add handlers differ only in two flags: plain file (memory false, raw false),
        /// memory buffer (true, false), raw file (false, true) and raw from memory (true, true).
        /// Unlike edit and append, no unique identifier is given to the dialog.
        /// </summary>
        private void mnuFileAddSound_Click(object sender, System.EventArgs e)
        {
            FormSoundFile dialog = new FormSoundFile();
            dialog.m_audioAPI = m_audioAPI;
            dialog.m_nSessionChannels = m_nSessionChannels;
            dialog.m_bMemoryFile = false;
            dialog.m_bRawFile = false;
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            //update list
            UpdateItemsList();
        }

        /// <summary>
        /// Memory-buffer variant: m_bMemoryFile true, m_bRawFile false.
        /// </summary>
        private void mnuFileAddSoundMemory_Click(object sender, System.EventArgs e)
        {
            FormSoundFile dialog = new FormSoundFile();
            dialog.m_audioAPI = m_audioAPI;
            dialog.m_nSessionChannels = m_nSessionChannels;
            dialog.m_bMemoryFile = true;
            dialog.m_bRawFile = false;
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            //update list
            UpdateItemsList();
        }

        /// <summary>
        /// Raw-file variant: m_bMemoryFile false, m_bRawFile true.
        /// </summary>
        private void mnuFileAddSoundRaw_Click(object sender, EventArgs e)
        {
            FormSoundFile dialog = new FormSoundFile();
            dialog.m_audioAPI = m_audioAPI;
            dialog.m_nSessionChannels = m_nSessionChannels;
            dialog.m_bMemoryFile = false;
            dialog.m_bRawFile = true;
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            //update list
            UpdateItemsList();
        }

        /// <summary>
        /// Raw data from a memory buffer: both flags true.
        /// </summary>
        private void mnuFileAddSoundMemoryRaw_Click(object sender, EventArgs e)
        {
            FormSoundFile dialog = new FormSoundFile();
            dialog.m_audioAPI = m_audioAPI;
            dialog.m_nSessionChannels = m_nSessionChannels;
            dialog.m_bMemoryFile = true;
            dialog.m_bRawFile = true;
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            //update list
            UpdateItemsList();
        }

        /// <summary>
        /// Same dialog as the add handlers, but m_nUniqueIdAppendTo receives the selected item's
        /// unique identifier; the memory and raw flags are not set here.
        /// </summary>
        private void mnuFileAppendSound_Click(object sender, System.EventArgs e)
        {
            FormSoundFile dialog = new FormSoundFile();
            dialog.m_audioAPI = m_audioAPI;
            dialog.m_nSessionChannels = m_nSessionChannels;

            int nUniqueId = 0;
            m_audioAPI.SoundComposer.ItemUniqueIdGet(0, ListItems.SelectedIndex, out nUniqueId);
            dialog.m_nUniqueIdAppendTo = nUniqueId;
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            //update list
            UpdateItemsList();
        }

        /// <summary>
        /// Builds a three-line text of control title, API version and engine version, and shows it
        /// with the control title also in the caption.
        /// </summary>
        private void mnuHelpAbout_Click(object sender, System.EventArgs e)
        {
            String strControlVersion = m_audioAPI.GetControlVersion();
            String strEngineVersion = m_audioAPI.GetEngineVersion();

            //Show about box
            String strAbout = m_audioAPI.GetControlTitle();
            strAbout += "\r\n - API Version: " + strControlVersion;
            strAbout += "\r\n - Engine Version: " + strEngineVersion;
            MessageBox.Show(strAbout, "About " + m_audioAPI.GetControlTitle());
        }

        /// <summary>
        /// Starts player 0 and sets the pause button label back to "Pause", so the label matches
        /// after every play.
        /// </summary>
        private void buttonPlay_Click(object sender, System.EventArgs e)
        {
            m_audioAPI.PlaySound(0);
            buttonPause.Text = "Pause";
        }

        /// <summary>
        /// Toggles based on the player's reported status rather than the button text: paused
        /// resumes, not loaded or stopped does nothing, and any other status, such as playing,
        /// pauses. The label is then set to the action the next click will take.
        /// </summary>
        private void buttonPause_Click(object sender, System.EventArgs e)
        {
            AudioDjStudioApi.enumPlayerStatus nStatus = m_audioAPI.GetPlayerStatus(0);
            switch (nStatus)
            {
                case AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_NOT_LOADED:
                    break;

                case AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_STOPPED:
                    break;

                case AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_PAUSED:
                    m_audioAPI.ResumeSound(0);
                    buttonPause.Text = "Pause";
                    break;

                default:
                    m_audioAPI.PauseSound(0);
                    buttonPause.Text = "Resume";
                    break;
            }
        }

        /// <summary>
        /// Stopping also sets the label back so a later click is not shown as "Resume".
        /// </summary>
        private void buttonStop_Click(object sender, System.EventArgs e)
        {
            m_audioAPI.StopSound(0);
            buttonPause.Text = "Pause";
        }

        /// <summary>
        /// Runs at the default Timer interval of 100 ms and enables append, edit and remove only
        /// while a row is selected, since all four look up the item through SelectedIndex.
        /// </summary>
        private void timerMenuEnabler_Tick(object sender, EventArgs e)
        {
            // Enable menu operations according to item availablity or not
            if (ListItems.SelectedIndex != -1)
            {
                mnuFileAppendSound.Enabled = true;
                mnuFileAppendSpeech.Enabled = true;
                mnuSessionEdit.Enabled = true;
                mnuSessionRemove.Enabled = true;
            }
            else
            {
                mnuFileAppendSound.Enabled = false;
                mnuFileAppendSpeech.Enabled = false;
                mnuSessionEdit.Enabled = false;
                mnuSessionRemove.Enabled = false;
            }
        }

        /// <summary>
        /// Every 40 ms rebuilds the monitor text: one status line, then one line per item that is
        /// playing, with its playback position. When nothing is loaded it shows "Session empty" and
        /// returns before scanning items.
        /// </summary>
        private void timerMonitor_Tick(object sender, EventArgs e)
        {
            AudioDjStudioApi.enumPlayerStatus nStatus = m_audioAPI.GetPlayerStatus(0);
            switch (nStatus)
            {
                case AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_NOT_LOADED:
                    textBoxMonitor.Text = "Session empty";
                    return;

                case AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_PLAYING:
                    textBoxMonitor.Text = "Session playing\r\n";
                    break;

                case AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_PAUSED:
                    textBoxMonitor.Text = "Session paused\r\n";
                    break;

                case AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_STOPPED:
                    textBoxMonitor.Text = "Session stopped\r\n";
                    break;

            }

            int nItems = 0;
            m_audioAPI.SoundComposer.SessionItemsCountGet(0, out nItems);
            for (int i = 0; i < nItems; i++)
            {
                // Get item
                int nUniqueId = 0;
                m_audioAPI.SoundComposer.ItemUniqueIdGet(0, i, out nUniqueId);
                // Get friendly name
                String strName = m_audioAPI.SoundComposer.ItemFriendlyNameGet(0, nUniqueId);
                // Check if playing
                bool bIsCurrentPlaying = false;
                m_audioAPI.SoundComposer.ItemIsPlaying(0, nUniqueId, out bIsCurrentPlaying);
                if (bIsCurrentPlaying)
                {
                    // Get playing position
                    int nPositionMs = 0;
                    m_audioAPI.SoundComposer.ItemPlaybackPositionGet(0, nUniqueId, out nPositionMs);
                    String strPosition = m_audioAPI.FromMsToFormattedTime(nPositionMs, false, true, ":", ".", 3);
                    // The status assignment above resets the text on each tick, so these appended
                    // lines do not pile up from one tick to the next.
                    textBoxMonitor.Text += "Item  \"" + strName + "\" playback position " + strPosition + "\r\n";                
                }
            }
        }

        /// <summary>
        /// Adds a new speech item through FormSpeech; as with the sound handlers, the list is
        /// rebuilt only when the dialog is not cancelled.
        /// </summary>
        private void mnuFileAddSpeech_Click(object sender, System.EventArgs e)
        {
            FormSpeech dialog = new FormSpeech();
            dialog.m_audioAPI = m_audioAPI;
            dialog.m_nSessionChannels = m_nSessionChannels;
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            //update list
            UpdateItemsList();
        }

        /// <summary>
        /// Speech counterpart of mnuFileAppendSound_Click: the selected row's unique identifier
        /// becomes m_nUniqueIdAppendTo before the dialog opens.
        /// </summary>
        private void mnuFileAppendSpeech_Click(object sender, System.EventArgs e)
        {
            FormSpeech dialog = new FormSpeech();
            dialog.m_audioAPI = m_audioAPI;
            dialog.m_nSessionChannels = m_nSessionChannels;

            int nUniqueId = 0;
            m_audioAPI.SoundComposer.ItemUniqueIdGet(0, ListItems.SelectedIndex, out nUniqueId);
            dialog.m_nUniqueIdAppendTo = nUniqueId;
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            //update list
            UpdateItemsList();
        }
	}
}
