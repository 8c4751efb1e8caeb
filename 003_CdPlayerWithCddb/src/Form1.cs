/*
 * A Windows Forms CD player that plays tracks from a chosen drive through player 0 of an
 * AudioDjStudioApi object, and shows album details and a cover fetched from a CDDB server.
 * Form1_Load checks for output devices and CD drives, starts the sound system, registers two event
 * callbacks, attaches a VU meter to bus 0, fills the drive list and asks for the CDDB server list.
 * PlayerCallback and CdDrivesCallback marshal events onto the UI thread and then refresh the track
 * list, album labels and cover picture. The transport buttons all act on player 0 and route
 * through buttonPlay_Click, which branches on player status. When a track is already loaded,
 * buttonPlay_Click closes it and timerPlay calls it again on the next tick.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AudioDjStudioApi;

/////////////////////////////////////////////////////////////////////////////
//
//	Description:	Demonstarte the ability to use the cddb and the options
//					that are spefic to cd player.
//					Using a CD player, with auto detection of physical CD
//					change and with CDDB information
//
/////////////////////////////////////////////////////////////////////////////

namespace CdPlayerWithCddb
{
	/// <summary>
	/// Holds all UI and playback state; every handler talks to the single static m_audioAPI and,
	/// through it, to player 0 and bus 0.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxCDPlayers;
		private System.Windows.Forms.ListView listCdTracks;
		private System.Windows.Forms.ColumnHeader columnIndex1;
		private System.Windows.Forms.ColumnHeader columnDuration1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonOpenDoor;
		private System.Windows.Forms.Button buttonCloseDoor;
		private System.Windows.Forms.Label labelVuMeter1;
		private System.Windows.Forms.TrackBar trackBarVolume1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ColumnHeader columnTitle1;
		/// <summary>
		/// Zero-based list row of the track last loaded by buttonPlay_Click, or -1 (set in
		/// Form1_Load) before any load; the API track number is this plus one, and Prev/Next step
		/// from it.
		/// </summary>
		private short m_currTrackIndex;
		/// <summary>
		/// True once CDDB info has arrived for the selected drive; it decides whether a CDSTATUS_OK
		/// event rebuilds the list with CDDB titles or with pathnames, and it is cleared on
		/// CDSTATUS_NO_CD and on info or cover events for another drive.
		/// </summary>
		private bool m_bCddbInfoAvailable;
		/// <summary>
		/// SynchronizingObject is set to the form, so Elapsed runs on the UI thread and can update
		/// labelPosition directly; with no Interval set it uses the default of 100 ms.
		/// </summary>
		private System.Timers.Timer timer1;
		private System.Windows.Forms.Button buttonRewind;
		private System.Windows.Forms.Button buttonForward;
		private System.Windows.Forms.Label labelPosition;
		private System.Windows.Forms.Button buttonPlay;
		private System.Windows.Forms.Button buttonStop;
		private System.Windows.Forms.Button buttonPause;
		private System.Windows.Forms.Button buttonPrev;
		private System.Windows.Forms.Button buttonNext;
		/// <summary>
		/// Static, so one API object serves the process; it is created when the type initialises
		/// and disposed in Form1_FormClosing.
		/// </summary>
		private static AudioDjStudioApiObj m_audioAPI = new AudioDjStudioApiObj();
		/// <summary>
		/// Kept in a field so the delegate handed to CallbackForPlayersEventsSet stays reachable
		/// for the life of the form.
		/// </summary>
		private AudioDjStudioApi.CallbackForPlayersEvents addrCallbackForPlayersEvents;
		/// <summary>
		/// Kept in a field for the same reason, after it is passed to CallbackForCdDrivesEventsSet.
		/// </summary>
		private AudioDjStudioApi.CallbackForCdDrivesEvents addrCallbackForCdDrivesEvents;
		/// <summary>
		/// Last status reported by CDDRIVES_EVENT_STATUS_CHANGED; CdDrivesCallback compares against
		/// it to skip the list refresh when OK directly follows DOOR_OPEN, and it holds
		/// (enumCdStatus)(-1) before any event.
		/// </summary>
		private enumCdStatus    m_nCdStatusLast = (enumCdStatus)(-1);
		/// <summary>
		/// Same signature as PlayerCallback, so that method can re-invoke itself through
		/// Control.Invoke.
		/// </summary>
		private delegate void CallbackForPlayersEventsDelegate(enumPlayerEvents nEvent, short nPlayer, int nData1, int nData2, float fData3, System.IntPtr pBufferUnicode, int nBufferLength);
		/// <summary>
		/// Same signature as CdDrivesCallback, used for the same re-invocation.
		/// </summary>
		private delegate void CallbackForCdDrivesEventsDelegate(enumCdDrivesEvents nEvent, int nCdDriveIndex, int nData1, int nData2, int nData3);
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// One-shot restart timer: buttonPlay_Click enables it after closing a loaded track, and
		/// timerPlay_Tick disables it before calling buttonPlay_Click again.
		/// </summary>
		private System.Windows.Forms.Timer timerPlay;
		private System.Windows.Forms.Label labelYear;
		private System.Windows.Forms.Label labelGenre;
		private System.Windows.Forms.Label labelAlbum;
		private System.Windows.Forms.Label labelAuthor;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button buttonGetCddbInfo;
		private System.Windows.Forms.Button buttonFillTracksList;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxCDPlayers = new System.Windows.Forms.ComboBox();
			this.listCdTracks = new System.Windows.Forms.ListView();
			this.columnIndex1 = new System.Windows.Forms.ColumnHeader();
			this.columnDuration1 = new System.Windows.Forms.ColumnHeader();
			this.columnTitle1 = new System.Windows.Forms.ColumnHeader();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonPrev = new System.Windows.Forms.Button();
			this.buttonPause = new System.Windows.Forms.Button();
			this.buttonStop = new System.Windows.Forms.Button();
			this.buttonPlay = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.labelPosition = new System.Windows.Forms.Label();
			this.buttonOpenDoor = new System.Windows.Forms.Button();
			this.buttonCloseDoor = new System.Windows.Forms.Button();
			this.buttonForward = new System.Windows.Forms.Button();
			this.buttonRewind = new System.Windows.Forms.Button();
			this.labelVuMeter1 = new System.Windows.Forms.Label();
			this.trackBarVolume1 = new System.Windows.Forms.TrackBar();
			this.label3 = new System.Windows.Forms.Label();
			this.timer1 = new System.Timers.Timer();
			this.labelYear = new System.Windows.Forms.Label();
			this.labelGenre = new System.Windows.Forms.Label();
			this.labelAlbum = new System.Windows.Forms.Label();
			this.labelAuthor = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.buttonGetCddbInfo = new System.Windows.Forms.Button();
			this.buttonFillTracksList = new System.Windows.Forms.Button();
			this.timerPlay = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.trackBarVolume1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(112, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Select the CD player";
			// 
			// comboBoxCDPlayers
			// 
			this.comboBoxCDPlayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCDPlayers.Location = new System.Drawing.Point(112, 32);
			this.comboBoxCDPlayers.Name = "comboBoxCDPlayers";
			this.comboBoxCDPlayers.Size = new System.Drawing.Size(328, 21);
			this.comboBoxCDPlayers.TabIndex = 1;
			this.comboBoxCDPlayers.SelectedIndexChanged += new System.EventHandler(this.comboBoxCDPlayers_SelectedIndexChanged);
			// 
			// listCdTracks
			// 
			this.listCdTracks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.columnIndex1,
																						   this.columnDuration1,
																						   this.columnTitle1});
			this.listCdTracks.FullRowSelect = true;
			this.listCdTracks.GridLines = true;
			this.listCdTracks.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listCdTracks.HideSelection = false;
			this.listCdTracks.Location = new System.Drawing.Point(112, 232);
			this.listCdTracks.MultiSelect = false;
			this.listCdTracks.Name = "listCdTracks";
			this.listCdTracks.Size = new System.Drawing.Size(488, 136);
			this.listCdTracks.TabIndex = 77;
			this.listCdTracks.UseCompatibleStateImageBehavior = false;
			this.listCdTracks.View = System.Windows.Forms.View.Details;
			this.listCdTracks.DoubleClick += new System.EventHandler(this.listCdTracks_DoubleClick);
			// 
			// columnIndex1
			// 
			this.columnIndex1.Text = "Index";
			this.columnIndex1.Width = 38;
			// 
			// columnDuration1
			// 
			this.columnDuration1.Text = "Duration";
			this.columnDuration1.Width = 90;
			// 
			// columnTitle1
			// 
			this.columnTitle1.Text = "Title";
			this.columnTitle1.Width = 329;
			// 
			// buttonNext
			// 
			this.buttonNext.Location = new System.Drawing.Point(576, 376);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(24, 24);
			this.buttonNext.TabIndex = 91;
			this.buttonNext.Text = ">";
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonPrev
			// 
			this.buttonPrev.Location = new System.Drawing.Point(544, 376);
			this.buttonPrev.Name = "buttonPrev";
			this.buttonPrev.Size = new System.Drawing.Size(24, 24);
			this.buttonPrev.TabIndex = 90;
			this.buttonPrev.Text = "<";
			this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
			// 
			// buttonPause
			// 
			this.buttonPause.Location = new System.Drawing.Point(184, 376);
			this.buttonPause.Name = "buttonPause";
			this.buttonPause.Size = new System.Drawing.Size(64, 24);
			this.buttonPause.TabIndex = 89;
			this.buttonPause.Text = "Pause";
			this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
			// 
			// buttonStop
			// 
			this.buttonStop.Location = new System.Drawing.Point(256, 376);
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Size = new System.Drawing.Size(64, 24);
			this.buttonStop.TabIndex = 88;
			this.buttonStop.Text = "Stop";
			this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
			// 
			// buttonPlay
			// 
			this.buttonPlay.Location = new System.Drawing.Point(112, 376);
			this.buttonPlay.Name = "buttonPlay";
			this.buttonPlay.Size = new System.Drawing.Size(64, 24);
			this.buttonPlay.TabIndex = 87;
			this.buttonPlay.Text = "Play";
			this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 208);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 16);
			this.label2.TabIndex = 92;
			this.label2.Text = "CD tracks";
			// 
			// labelPosition
			// 
			this.labelPosition.Location = new System.Drawing.Point(464, 376);
			this.labelPosition.Name = "labelPosition";
			this.labelPosition.Size = new System.Drawing.Size(72, 16);
			this.labelPosition.TabIndex = 93;
			this.labelPosition.Text = "-";
			this.labelPosition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonOpenDoor
			// 
			this.buttonOpenDoor.Location = new System.Drawing.Point(160, 64);
			this.buttonOpenDoor.Name = "buttonOpenDoor";
			this.buttonOpenDoor.Size = new System.Drawing.Size(88, 24);
			this.buttonOpenDoor.TabIndex = 94;
			this.buttonOpenDoor.Text = "Open door";
			this.buttonOpenDoor.Click += new System.EventHandler(this.buttonOpenDoor_Click);
			// 
			// buttonCloseDoor
			// 
			this.buttonCloseDoor.Location = new System.Drawing.Point(272, 64);
			this.buttonCloseDoor.Name = "buttonCloseDoor";
			this.buttonCloseDoor.Size = new System.Drawing.Size(88, 24);
			this.buttonCloseDoor.TabIndex = 95;
			this.buttonCloseDoor.Text = "Close door";
			this.buttonCloseDoor.Click += new System.EventHandler(this.buttonCloseDoor_Click);
			// 
			// buttonForward
			// 
			this.buttonForward.Location = new System.Drawing.Point(400, 376);
			this.buttonForward.Name = "buttonForward";
			this.buttonForward.Size = new System.Drawing.Size(64, 24);
			this.buttonForward.TabIndex = 97;
			this.buttonForward.Text = "Forward";
			this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
			// 
			// buttonRewind
			// 
			this.buttonRewind.Location = new System.Drawing.Point(328, 376);
			this.buttonRewind.Name = "buttonRewind";
			this.buttonRewind.Size = new System.Drawing.Size(64, 24);
			this.buttonRewind.TabIndex = 96;
			this.buttonRewind.Text = "Rewind";
			this.buttonRewind.Click += new System.EventHandler(this.buttonRewind_Click);
			// 
			// labelVuMeter1
			// 
			this.labelVuMeter1.BackColor = System.Drawing.Color.Black;
			this.labelVuMeter1.Location = new System.Drawing.Point(64, 8);
			this.labelVuMeter1.Name = "labelVuMeter1";
			this.labelVuMeter1.Size = new System.Drawing.Size(40, 216);
			this.labelVuMeter1.TabIndex = 99;
			// 
			// trackBarVolume1
			// 
			this.trackBarVolume1.Location = new System.Drawing.Point(8, 24);
			this.trackBarVolume1.Maximum = 100;
			this.trackBarVolume1.Name = "trackBarVolume1";
			this.trackBarVolume1.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBarVolume1.Size = new System.Drawing.Size(45, 208);
			this.trackBarVolume1.TabIndex = 98;
			this.trackBarVolume1.TickFrequency = 5;
			this.trackBarVolume1.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBarVolume1.Scroll += new System.EventHandler(this.trackBarVolume1_Scroll);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(2, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.TabIndex = 100;
			this.label3.Text = "Volume";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.SynchronizingObject = this;
			this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
			// 
			// labelYear
			// 
			this.labelYear.Location = new System.Drawing.Point(112, 184);
			this.labelYear.Name = "labelYear";
			this.labelYear.Size = new System.Drawing.Size(272, 16);
			this.labelYear.TabIndex = 112;
			this.labelYear.Text = "Year: -";
			// 
			// labelGenre
			// 
			this.labelGenre.Location = new System.Drawing.Point(112, 160);
			this.labelGenre.Name = "labelGenre";
			this.labelGenre.Size = new System.Drawing.Size(272, 16);
			this.labelGenre.TabIndex = 111;
			this.labelGenre.Text = "Genre: -";
			// 
			// labelAlbum
			// 
			this.labelAlbum.Location = new System.Drawing.Point(112, 120);
			this.labelAlbum.Name = "labelAlbum";
			this.labelAlbum.Size = new System.Drawing.Size(272, 40);
			this.labelAlbum.TabIndex = 110;
			this.labelAlbum.Text = "Album: -";
			// 
			// labelAuthor
			// 
			this.labelAuthor.Location = new System.Drawing.Point(112, 96);
			this.labelAuthor.Name = "labelAuthor";
			this.labelAuthor.Size = new System.Drawing.Size(272, 16);
			this.labelAuthor.TabIndex = 109;
			this.labelAuthor.Text = "Author: -";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(448, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(160, 152);
			this.pictureBox1.TabIndex = 113;
			this.pictureBox1.TabStop = false;
			// 
			// buttonGetCddbInfo
			// 
			this.buttonGetCddbInfo.Enabled = false;
			this.buttonGetCddbInfo.Location = new System.Drawing.Point(8, 320);
			this.buttonGetCddbInfo.Name = "buttonGetCddbInfo";
			this.buttonGetCddbInfo.Size = new System.Drawing.Size(96, 48);
			this.buttonGetCddbInfo.TabIndex = 115;
			this.buttonGetCddbInfo.Text = "Retrieve album info from CDDB server";
			this.buttonGetCddbInfo.Click += new System.EventHandler(this.buttonGetCddbInfo_Click);
			// 
			// buttonFillTracksList
			// 
			this.buttonFillTracksList.Location = new System.Drawing.Point(8, 264);
			this.buttonFillTracksList.Name = "buttonFillTracksList";
			this.buttonFillTracksList.Size = new System.Drawing.Size(96, 48);
			this.buttonFillTracksList.TabIndex = 114;
			this.buttonFillTracksList.Text = "Refresh tracks list";
			this.buttonFillTracksList.Click += new System.EventHandler(this.buttonFillTracksList_Click);
			// 
			// timerPlay
			// 
			this.timerPlay.Tick += new System.EventHandler(this.timerPlay_Tick);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(616, 414);
			this.Controls.Add(this.buttonGetCddbInfo);
			this.Controls.Add(this.buttonFillTracksList);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.labelYear);
			this.Controls.Add(this.labelGenre);
			this.Controls.Add(this.labelAlbum);
			this.Controls.Add(this.labelAuthor);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelVuMeter1);
			this.Controls.Add(this.trackBarVolume1);
			this.Controls.Add(this.buttonForward);
			this.Controls.Add(this.buttonRewind);
			this.Controls.Add(this.buttonCloseDoor);
			this.Controls.Add(this.buttonOpenDoor);
			this.Controls.Add(this.labelPosition);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonPrev);
			this.Controls.Add(this.buttonPause);
			this.Controls.Add(this.buttonStop);
			this.Controls.Add(this.buttonPlay);
			this.Controls.Add(this.listCdTracks);
			this.Controls.Add(this.comboBoxCDPlayers);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CD player with CDDB infromation";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.trackBarVolume1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop until the form closes.
			Application.Run(new Form1());
		}

		/////////////////////////////////////////////////////////////////////////////////////

		private void PlayerCallback (enumPlayerEvents nEvent, short nPlayer, int nData1, int nData2, float fData3, System.IntPtr pBufferUnicode, int nBufferLength)
		{
			// The API may raise this off the UI thread; Invoke re-enters the method synchronously
			// on the UI thread with the same arguments, so the switch below always touches
			// controls from the thread that owns them.
			if (InvokeRequired) 
			{
				CallbackForPlayersEventsDelegate d = new CallbackForPlayersEventsDelegate(PlayerCallback);
				Invoke(d, new object[] {nEvent, nPlayer, nData1, nData2, fData3, pBufferUnicode, nBufferLength});
			} 
			else 
			{
				switch (nEvent)
				{
					case enumPlayerEvents.PLAYER_EVENT_TRACK_STARTED:
					{
						// A newly started track plays unpaused, so the caption set to "Resume" by
						// buttonPause_Click is put back.
						buttonPause.Text = "Pause";
						break;
					}

					// This case and the other remaining player events need no UI change in this
					// form and are ignored.
					case enumPlayerEvents.PLAYER_EVENT_TRACK_CAN_BE_UNLOADED:
					{
						break;
					}

					case enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED:
					{
						/// <remark>	
						/// For this demo we don't care about what has happened (no loop,
						/// no event on timeline, performance features ...) because the demo
						/// consists in just playing consecutive audio tracks that will
						/// end normaly after some time.
						/// In real world application the player event received for the
						/// end of track is alsmost importint as the one for the start (and
						/// most of time even more important).
						/// </remark>
						break;
					}

					case enumPlayerEvents.PLAYER_EVENT_TRACK_REJECTED:
					{
						break;
					}

					case enumPlayerEvents.PLAYER_EVENT_TRACK_PAUSED:
					{
						break;
					}

					case enumPlayerEvents.PLAYER_EVENT_TRACK_RESUMED:
					{
						break;
					}

					case enumPlayerEvents.PLAYER_EVENT_TRACK_PROGRESSION:
					{
						break;
					}

					case enumPlayerEvents.PLAYER_EVENT_TRACK_TEXT_METADATA:
					{
						break;
					}

					case enumPlayerEvents.PLAYER_EVENT_TRACK_SWITCHED_TO_ANOTHER:
					{
						break;
					}
				}
			}
		}

		/////////////////////////////////////////////////////////////////////////////////////

        private void CdDrivesCallback (enumCdDrivesEvents nEvent, int nCdDriveIndex, int nData1, int nData2, int nData3)
        {
            // Same marshaling as PlayerCallback: the callback re-enters itself on the UI thread
            // before touching any control.
            if (InvokeRequired) 
            {
                CallbackForCdDrivesEventsDelegate d = new CallbackForCdDrivesEventsDelegate(CdDrivesCallback);
                Invoke(d, new object[] {nEvent, nCdDriveIndex, nData1, nData2, nData3});
            } 
            else 
            {
                switch (nEvent)
                {
                    case enumCdDrivesEvents.CDDRIVES_EVENT_STATUS_CHANGED:
                    {
                        // For a status change, nData1 carries the new drive status.
                        enumCdStatus    nCdStatus = (enumCdStatus) nData1;
                        switch (nCdStatus)
                        {
                            case enumCdStatus.CDSTATUS_OK:
                            {
                                // A disc reported ready directly after an open door does not
                                // refresh the list here; in other cases the list is rebuilt, with
                                // CDDB titles if info was retrieved and pathnames otherwise.
                                // FillNamedTracksList uses the event's drive index, while
                                // FillTracksList reads the combo box selection.
                                if (m_nCdStatusLast != enumCdStatus.CDSTATUS_DOOR_OPEN)
                                {
                                    if (m_bCddbInfoAvailable == false)
                                    {
                                        FillTracksList();

                                    }
                                    else
                                    {
                                        FillNamedTracksList(nCdDriveIndex);
                                    }
                                }
                                break;
                            }

                            case enumCdStatus.CDSTATUS_NO_CD:
                            {
                                // With no disc, the list, the labels and the cover are reset, and
                                // the CDDB flag is cleared so the next disc starts with a plain
                                // pathname list.
                                EmptyTracksList();
                                labelAuthor.Text = "Author: -";
                                labelAlbum.Text = "Album: -";
                                labelGenre.Text = "Genre: -";
                                labelYear.Text = "Year: -";
                                pictureBox1.Image = null;
                                m_bCddbInfoAvailable = false;	 
                                break;
                            }
                        }
                        // Recorded after handling, for every status including those without a
                        // case, so the next event compares against this one.
                        m_nCdStatusLast = nCdStatus;
                        break;
                    }

                    case enumCdDrivesEvents.CDDRIVES_EVENT_SERVERS_LIST_AVAILABLE:
                    {
                        // A zero nData1 means no server list was obtained. Otherwise the CDDB
                        // button, disabled in the designer, is enabled, so album requests become
                        // possible only after this event.
                        if (nData1 == 0)
                        {
                            MessageBox.Show("Cannot actually retrieve CDDB servers");
                        }
                        else
                        {
                            buttonGetCddbInfo.Enabled = true;
                        }
                        break;
                    }
					
                    case enumCdDrivesEvents.CDDRIVES_EVENT_INFO_AVAILABLE:
                    {
                        // Info that arrives for a drive other than the one selected is dropped,
                        // and the flag is cleared.
                        if (nCdDriveIndex != comboBoxCDPlayers.SelectedIndex)
                        {
                            m_bCddbInfoAvailable = false;
                            break;
                        } 
						
                        if (nData1 == 0)
                        {
                            MessageBox.Show("Cannot actually retrieve CDDB info or CDDB info not available for this specific CD");
                        }
                        else
                        {
                            labelAuthor.Text = "Author: " + m_audioAPI.CddbGetAlbumInfo(nCdDriveIndex, enumCddbAlbumInfo.CDDB_ALBUM_INFO_ARTIST);
                            labelAlbum.Text = "Album: " + m_audioAPI.CddbGetAlbumInfo(nCdDriveIndex, enumCddbAlbumInfo.CDDB_ALBUM_INFO_TITLE);
                            labelGenre.Text = "Genre: " + m_audioAPI.CddbGetAlbumInfo(nCdDriveIndex, enumCddbAlbumInfo.CDDB_ALBUM_INFO_GENRE);
                            string Year = m_audioAPI.CddbGetAlbumInfo(nCdDriveIndex, enumCddbAlbumInfo.CDDB_ALBUM_INFO_YEAR);
                            // A year of "0" is shown as "Year: Not available"; any other string is
                            // shown as given, for example "Year: 1999".
                            if (Year == "0")
                            {
                                Year = "Not available";
                            }
                            labelYear.Text = "Year: " + Year;


                            // The list is rebuilt with CDDB titles before the flag is set, so
                            // later CDSTATUS_OK events keep using titles.
                            FillNamedTracksList(nCdDriveIndex);

                            m_bCddbInfoAvailable = true;
                        }
                        break;
                    }

					case enumCdDrivesEvents.CDDRIVES_EVENT_COVER_AVAILABLE:
					{
						// A cover for a drive that is not selected is dropped in the same way as
						// info.
						if (nCdDriveIndex != comboBoxCDPlayers.SelectedIndex)
						{
							m_bCddbInfoAvailable = false;
							break;
						} 						
						// The small cover is fetched as a file path and loaded into a Bitmap for
						// the picture box.
						string TempImage = m_audioAPI.GetCdCoverPictureFile(nCdDriveIndex, enumCdCoverSizes.CDPICTURE_SIZE_SMALL);
						Bitmap b = new Bitmap(TempImage);
						pictureBox1.Image = b;
						break;
					}
                }
            }
        }		
		
		/////////////////////////////////////////////////////////////////////////////////////

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// With zero output devices the form closes before InitSoundSystem; Form1_FormClosing
			// still disposes the API object.
			int nDevices = m_audioAPI.GetOutputDevicesCount();
			if (nDevices == 0)
			{
				MessageBox.Show("No output device detected and/or connected: the program will now close. If you are running under Windows Vista or higher, jack-sensing could disable an existing sound card if no speaker is physically connected so, if you are sure that a sound card is installed, try to plug a couple of speakers into the sound card before launching again this program.");
				Close();
				return;
			}

			m_audioAPI.InitSoundSystem(1, 0, 0, 0, 0);

			/// <remark> Establish the DLL communication </remark>
			addrCallbackForPlayersEvents = new AudioDjStudioApi.CallbackForPlayersEvents(PlayerCallback);
			// The callbacks are registered before EnableCdMonitor and CddbRequestServersList, so
			// the events those calls lead to have a receiver.
			m_audioAPI.CallbackForPlayersEventsSet(addrCallbackForPlayersEvents);
			addrCallbackForCdDrivesEvents = new AudioDjStudioApi.CallbackForCdDrivesEvents(CdDrivesCallback);
			m_audioAPI.CallbackForCdDrivesEventsSet(addrCallbackForCdDrivesEvents);

			// Sets the step that ForwardSound and RewindSound use on player 0 to 5000.
			m_audioAPI.SetForwardRewindGranularity(0, 5000);

			/// <remark>
			/// Assosiate the VU-Meter display with the label control reserved 
			/// to this purpose.
			/// Because this program has only one VU-Mter to draw (no equalization),
			/// and this VU-Meter represent all the audio tracks running through
			/// AudioDjStudioApi supports multiples busses, and each bus has its own VU-Meter)
			/// the VU-Meter is assigned to the master bus (number 0).
			/// Hence this bus is assigned to the SET of all audio tracks wherever
			/// they belong.
			/// </remark>
			m_audioAPI.DisplayVUMeter.Create(0, labelVuMeter1.Handle);
			// Shows the meter on bus 0, which was just created over the label's window handle.
			m_audioAPI.DisplayVUMeter.Show(0, true);

			// Setting Value in code does not raise Scroll, so this only moves the slider to its
			// maximum and does not call StreamVolumeLevelSet.
			trackBarVolume1.Value = 100;

			// A count of zero or below, including any negative error value, closes the form.
			short nCdDriveCount = m_audioAPI.GetCdDriveCount();
			if (nCdDriveCount <= 0)
			{
				MessageBox.Show("No CD drive available, cannot continue");
				Close();
				return;
			}
			for (short i = 0; i < nCdDriveCount; i ++)
			{
				comboBoxCDPlayers.Items.Add(m_audioAPI.GetCdDriveDesc(i));
			}
			// Selecting index 0 raises SelectedIndexChanged, which fills the track list for the
			// first drive before monitoring starts.
			comboBoxCDPlayers.SelectedIndex = 0;
			
			// Turns on drive monitoring, the source of the CDDRIVES_EVENT_STATUS_CHANGED events
			// handled in CdDrivesCallback.
			m_audioAPI.EnableCdMonitor(true);

			// No track loaded yet, so Prev does nothing and Next moves to row 0.
			m_currTrackIndex = -1; 

			// The reply comes back as CDDRIVES_EVENT_SERVERS_LIST_AVAILABLE, which enables the
			// CDDB button.
			m_audioAPI.CddbRequestServersList();
		}


		/////////////////////////////////////////////////////////////////////////////////////

		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Releases the shared API object when the form closes, on both the normal and the
			// early-close paths.
			m_audioAPI.Dispose();
		}


		/////////////////////////////////////////////////////////////////////////////////////

		private void EmptyTracksList()
		{
			int n = listCdTracks.Items.Count;
			if (n > 0)
			{
				// Removing from the last row back to the first keeps the remaining indices valid
				// during the loop.
				for (int i = n-1; i >= 0; i --)
				{
					listCdTracks.Items.RemoveAt(i);
				}
			}
		}


		/////////////////////////////////////////////////////////////////////////////////////

		private void FillTracksList()
		{
			EmptyTracksList();

			// A negative count is an error code; only "not ready" shows a message, and any other
			// error or zero tracks leaves the list empty.
			short nTracks = m_audioAPI.GetCdNumTracks((short)comboBoxCDPlayers.SelectedIndex);

			if (nTracks <= 0)
			{
				if (nTracks == (short)enumErrorCodes.TAPISTDERR_CDDRIVE_NOTREADY)
				{
					MessageBox.Show("CD drive not ready");
				}
				return;
			}

			// CD track numbers start at 1, so track i ends up in list row i-1.
			for (short i = 1; i <= nTracks; i ++)
			{
				string sTrackID = i.ToString();

				// The duration is multiplied by 1000 before formatting; for example 245 becomes
				// 245000.
				int nDurationMs = m_audioAPI.GetCdTrackDuration((short)comboBoxCDPlayers.SelectedIndex, i) * 1000;
				string sDuration = m_audioAPI.FromMsToFormattedTime(nDurationMs, true, false, ":", ".", 3);

				// Without CDDB data, the title column shows the track's pathname.
				string sItem = m_audioAPI.GetCdTrackPathname((short)comboBoxCDPlayers.SelectedIndex, i);

				string[] lv1 = {sTrackID,sDuration,sItem};
				ListViewItem lvi = new ListViewItem(lv1, -1);
				listCdTracks.Items.Add(lvi);
			}
		}

		/////////////////////////////////////////////////////////////////////////////////////

		private void FillNamedTracksList(int nCdDriveIndex)
		{
			/// <remark>
			/// Well we know that the CDDB server doesn't return index tracks if the track does not contain an audio format or contains more than one audi track or whatever  other reason.
			/// In this example of code we dont know if the track number read from  the CDDB would give the corresponding audio track, even if we have all audio 
			/// tracks and the following code is assuming this is true.
			/// </remark>
			EmptyTracksList();

			// Uses the drive index from the event rather than the combo box selection.
			short nTracks = m_audioAPI.GetCdNumTracks((short)nCdDriveIndex);

			if (nTracks <= 0)
			{
				if (nTracks == (short)enumErrorCodes.TAPISTDERR_CDDRIVE_NOTREADY)
				{
					MessageBox.Show("CD drive not ready");
				}
				return;
			}

			for (short i = 1; i <= nTracks; i ++)
			{
				string sTrackID = i.ToString();

				int nDurationMs = m_audioAPI.GetCdTrackDuration(nCdDriveIndex, i) * 1000;
				// Same duration conversion as FillTracksList, though the second formatting flag is
				// false here.
				string sDuration = m_audioAPI.FromMsToFormattedTime(nDurationMs, false, false, ":", ".", 3);

				string sItem = m_audioAPI.CddbGetTrackTitle(nCdDriveIndex, i);

				string[] lv1 = {sTrackID,sDuration,sItem};
				ListViewItem lvi = new ListViewItem(lv1, -1);
				listCdTracks.Items.Add(lvi);

			}
			// nTracks is above zero at this point, so row 0 exists; it is selected and the list
			// gets focus.
			listCdTracks.Items[0].Selected = true;
			listCdTracks.Select();
		}


		/////////////////////////////////////////////////////////////////////////////////////

		private void comboBoxCDPlayers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A drive change always rebuilds a pathname list and clears the album display;
			// m_bCddbInfoAvailable is left unchanged.
			FillTracksList();

			labelAuthor.Text = "Author: -";
			labelAlbum.Text = "Album: -";
			labelGenre.Text = "Genre: -";
			labelYear.Text = "Year: -";
			pictureBox1.Image = null;
		}


		/////////////////////////////////////////////////////////////////////////////////////

		private void buttonOpenDoor_Click(object sender, System.EventArgs e)
		{
			// Stop all CD that are playing before unloading the CD
			m_audioAPI.CloseSound(0);
			// Player 0 is closed first, so no track from the disc is still loaded when the door
			// opens.
			m_audioAPI.PerformActionOnCd((short)comboBoxCDPlayers.SelectedIndex, AudioDjStudioApi.enumCdActions.CDACTION_OPEN_DOOR_SPINDLE);
		}


		/////////////////////////////////////////////////////////////////////////////////////

		private void buttonCloseDoor_Click(object sender, System.EventArgs e)
		{
			// Closing the door does not refill the list here; that happens when the drive later
			// reports its status.
			m_audioAPI.PerformActionOnCd((short)comboBoxCDPlayers.SelectedIndex, AudioDjStudioApi.enumCdActions.CDACTION_CLOSE_DOOR);
		}


		/////////////////////////////////////////////////////////////////////////////////////

		private void trackBarVolume1_Scroll(object sender, System.EventArgs e)
		{
			// adjust volume to the bus that has been defined everywhere you want
			m_audioAPI.StreamVolumeLevelSet(0, (short)trackBarVolume1.Value, AudioDjStudioApi.enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
		}


		/////////////////////////////////////////////////////////////////////////////////////

		private void buttonPlay_Click(object sender, System.EventArgs e)
		{
			// With an empty list there is nothing to play.
			if (listCdTracks.Items.Count == 0)
			{
				return;
			}

			// If no track is selected, consider that is is the first one
			ListView.SelectedIndexCollection collection = listCdTracks.SelectedIndices;
			if (collection.Count == 0)
			{
				// With no selection, row 0 is selected, scrolled into view and focused, so
				// playback starts from the first track.
				listCdTracks.Items[0].Selected = true;
				listCdTracks.Items[0].EnsureVisible();
				listCdTracks.Select();
			}

			// Read again so the collection reflects the selection made just above.
			collection = listCdTracks.SelectedIndices;

			// Find out if a track is playing
			enumPlayerStatus nPlayerStatus = m_audioAPI.GetPlayerStatus(0);	
			
			switch (nPlayerStatus)
			{	
				// if none playing, play the one selected in the list control
				case enumPlayerStatus.PLAYER_STATUS_NOT_LOADED:
				{
					// Starting the selected track
					m_currTrackIndex = (short) collection[0];
					// The zero-based row becomes a one-based track number, so row 2 loads track 3.
					enumErrorCodes n = m_audioAPI.LoadTrackFromCd(0, (short)comboBoxCDPlayers.SelectedIndex, (short) (m_currTrackIndex +1));
					if (n != enumErrorCodes.ERR_NOERROR)
					{
						if (n == enumErrorCodes.TAPISTDERR_CDDRIVE_BUSY)
						{
							MessageBox.Show("CD drive is busy");
						}
						else
						{
							MessageBox.Show("Error reading CD track");
						}
					}

					m_audioAPI.PlaySound(0);
					break;
				}
	
				// if the audio track is paused, resume it
				case enumPlayerStatus.PLAYER_STATUS_PAUSED:
				{
					// Resuming the paused track
					m_audioAPI.ResumeSound(0); 
					break;
				}

				// A loaded track is closed, and timerPlay re-enters this method on its next tick,
				// where the NOT_LOADED branch loads the current selection; Prev, Next and
				// double-click all rely on this path.
				case enumPlayerStatus.PLAYER_STATUS_PLAYING:
				case enumPlayerStatus.PLAYER_STATUS_STOPPED:
				{
					m_audioAPI.CloseSound(0);
					timerPlay.Enabled = true;
					break;
				}
			}
		}


		/////////////////////////////////////////////////////////////////////////////////////

		private void buttonPause_Click(object sender, System.EventArgs e)
		{
			// Find out if a track is playing and toggle the button caption accordingly
			enumPlayerStatus nPlayerStatus = m_audioAPI.GetPlayerStatus(0);	
			
			// Toggles pause: a paused player resumes, nothing loaded is ignored, and every other
			// status, including stopped and playing, is paused with the caption changed to
			// "Resume".
			switch (nPlayerStatus)
			{	
				// nothing has been started, nothing to pause
				case enumPlayerStatus.PLAYER_STATUS_NOT_LOADED:
				{
					break;
				}

				// if the track is paused, resume it
				case enumPlayerStatus.PLAYER_STATUS_PAUSED:
				{
					// Resuming
					m_audioAPI.ResumeSound(0); 
					// Changing caption
					buttonPause.Text = "Pause";				
					break;
				}

				// ...else set it in pause
				case enumPlayerStatus.PLAYER_STATUS_STOPPED:
				default:
				{
					// Pausing
					m_audioAPI.PauseSound(0); 
					// Changing caption
					buttonPause.Text = "Resume";
					break;
				}
			}
		}


		/////////////////////////////////////////////////////////////////////////////////////

		private void buttonStop_Click(object sender, System.EventArgs e)
		{
			// We don't care wherether a track is playing or not, stop everything
			// with the method that provides a linear volume adjustment
			m_audioAPI.StopSound(0); 
		}

		/////////////////////////////////////////////////////////////////////////////////////

		private void buttonRewind_Click(object sender, System.EventArgs e)
		{
			// We don't care wherether a track is playing or not, rewind everything
			m_audioAPI.RewindSound(0); 
		}

		/////////////////////////////////////////////////////////////////////////////////////

		private void buttonForward_Click(object sender, System.EventArgs e)
		{
			// We don't care wherether a track is playing or not, forward everything			
			m_audioAPI.ForwardSound(0); 
		}

		/////////////////////////////////////////////////////////////////////////////////////

		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
			// Does nothing on the first row or when nothing has been loaded (-1).
			if (m_currTrackIndex <= 0)
			{
				return;
			}

			ListView.SelectedIndexCollection collection = listCdTracks.SelectedIndices;
			foreach(int i in collection)
			{
				listCdTracks.Items[i].Selected = false;
			}

			// Selects the row before the current one, then buttonPlay_Click closes the current
			// track and loads the new one through timerPlay.
			listCdTracks.Items[m_currTrackIndex-1].Selected = true;
			listCdTracks.Items[m_currTrackIndex-1].EnsureVisible();
			listCdTracks.Select();	
			buttonPlay_Click(sender, e);
		}	

		/////////////////////////////////////////////////////////////////////////////////////

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			// Stops at the last track: with 10 tracks and m_currTrackIndex 9, 9 >= 9 returns; with
			// m_currTrackIndex -1, row 0 is chosen.
			int nTrackCount = m_audioAPI.GetCdNumTracks((short)comboBoxCDPlayers.SelectedIndex);
			if (m_currTrackIndex >= (nTrackCount-1))
			{
				return;
			}

			ListView.SelectedIndexCollection collection = listCdTracks.SelectedIndices;
			foreach(int i in collection)
			{
				listCdTracks.Items[i].Selected = false;
			}

			listCdTracks.Items[m_currTrackIndex+1].Selected = true;
			listCdTracks.Items[m_currTrackIndex+1].EnsureVisible();
			listCdTracks.Select();	
			buttonPlay_Click(sender, e);
		}

		/////////////////////////////////////////////////////////////////////////////////////

		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Units switch to percent only for this read and go back to milliseconds afterwards; a
			// negative result, such as with nothing loaded, shows "0%", and a track halfway
			// through shows "50%".
			m_audioAPI.ScaleUnits = enumScaleUnits.SCALEUNIT_PERCENTTIME;
			short nPos = (short) m_audioAPI.GetCurrentPos(0);
			if (nPos >= 0)
			{
				labelPosition.Text = nPos.ToString() + "%";
			}
			else
			{
				labelPosition.Text = "0%";
			}
			m_audioAPI.ScaleUnits = enumScaleUnits.SCALE_MILLISECONDS;
		}

		/////////////////////////////////////////////////////////////////////////////////////

		private void listCdTracks_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a row behaves like Play for the selected row.
			buttonPlay_Click(sender, e);	
		}

		/////////////////////////////////////////////////////////////////////////////////////

		private void buttonFillTracksList_Click(object sender, System.EventArgs e)
		{
			// Rebuilds the list with pathnames for the selected drive, replacing any CDDB titles
			// shown.
			FillTracksList();
		}

		/////////////////////////////////////////////////////////////////////////////////////

		private void buttonGetCddbInfo_Click(object sender, System.EventArgs e) 
		{
			// The results arrive as CDDRIVES_EVENT_INFO_AVAILABLE and
			// CDDRIVES_EVENT_COVER_AVAILABLE for this drive index.
			m_audioAPI.CddbRequestAlbumInfo(comboBoxCDPlayers.SelectedIndex, 0);
		}

		private void timerPlay_Tick(object sender, System.EventArgs e)
		{
			// The timer is disabled first, so it fires once per restart request.
			timerPlay.Enabled = false;
			buttonPlay_Click (sender, e);
		}
	}
}
