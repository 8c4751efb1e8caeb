/*
 * Runs a two-player video playlist with automatic crossfading. Both players share one playlist
 * owned by Player_1, and the library's chained-trigger fader hands items from one player to the
 * other. Both video streams are drawn into one mixer window owned by FormMixer, with an on-screen
 * text showing the current title. frmFader_Load sets up the sound system, the callbacks, the
 * fader, the mixer, its OSD text and the waveforms, in that order. After that, playlist loading,
 * item changes and volume changes come back through PlayerCallback, which updates the list, the
 * OSD and the mixer's z-order and alpha. timer1 polls player state to enable buttons and refresh
 * the status labels.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AudioDjStudioApi;

#endregion

namespace VideoMixerWithFader
{
    /// <summary>
    /// Main window of the program. Its internal members are reachable from other classes in the
    /// assembly, and FormConfig and FormMixer each receive a reference to this form before they are
    /// shown.
    /// </summary>
    public class frmFader : Form
    {
        #region Fields (20) 

        private Button buttonMoveDown1;
        private Button buttonMoveUp1;
        private Button buttonRemove1;
        private Button buttonAddFile1;
        private Button buttonLoad1;
        private Button buttonStart;
        private Button buttonConfigureFader;
        private CheckBox checkBoxEnable;
        private CheckBox checkBoxKeepAspectRatio;
        private ColumnHeader columnDuration1;
        private ColumnHeader columnIndex1;
        private ColumnHeader columnTitle1;
        private IContainer components;
        private OpenFileDialog openFileDialog1;
        private GroupBox groupBox1;
        private ListView listViewPlaylist1;
        /// <summary>
        /// Created once with the form and reused on every click of the configure button. It is
        /// closed in frmFader_FormClosing.
        /// </summary>
        private FormConfig m_frmConfig = new FormConfig();
        /// <summary>
        /// Its window handle and client size become the mixer's drawing surface in frmFader_Load.
        /// timer2 shows it later.
        /// </summary>
        private FormMixer m_frmMixer = new FormMixer();
        /// <summary>
        /// Index of the player whose fade-out is in progress, or -1 when none is. FadeOutStarted
        /// sets it and FadeOutCompleted clears it. StreamVolumeLevelChanged reads it to decide
        /// whether volume changes should also drive that player's mixer alpha.
        /// </summary>
        private short m_nPlayerFadingOut = -1;
        /// <summary>
        /// The single library object behind every audio, playlist, fader, mixer and waveform call
        /// in this form.
        /// </summary>
        internal AudioDjStudioApiObj m_audioAPI = new AudioDjStudioApiObj();
        /// <summary>
        /// One-shot timer: timer2_Tick disables it on its first tick, so the mixer form is shown
        /// only once.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private Label labelLoadingStatus;
        private ProgressBar progressBarLoading;
        private Button buttonLoadAutom;
        /// <summary>
        /// Defaults to 0 while Player_2 is 1. The StreamVolumeLevelChanged case compares nPlayer
        /// with the literals 0 and 1 to pick a track bar, so these values must stay in step with
        /// those checks.
        /// </summary>
        internal short Player_1;
        internal short Player_2 = 1;
        /// <summary>
        /// Returned by DisplayVideoMixer.Create in frmFader_Load. Every later mixer call passes it,
        /// so none of them may run before that point.
        /// </summary>
        internal int m_nMixerUniqueID;
        /// <summary>
        /// Height and weight are filled in frmFader_Load. The same structure goes to both
        /// OSDItemOutlineTextAdd and OSDItemOutlineTextChange, so later title updates keep the
        /// first style.
        /// </summary>
        private ADJ_LOGFONT m_logfontText = new ADJ_LOGFONT();
        /// <summary>
        /// Id of the OSD outline text added in frmFader_Load, whose text PlayerCallback replaces
        /// with each loaded item's title.
        /// </summary>
        private int m_TextUniqueId;
        /// <summary>
        /// SynchronizingObject is this form, so Elapsed runs on the UI thread and timer1_Elapsed
        /// can touch controls directly.
        /// </summary>
        private System.Timers.Timer timer1;
        private string m_strFacename;
        private enumTextAlignment m_nTextAlignment;
        private Label labelWaveform2;
        private TrackBar trackBarVolume2;
        private Label labelWaveform1;
        private TrackBar trackBarVolume1;
        private Label labelPlayer1;
        private Label labelPlayer2;
        private Button buttonStopPlaylist;
        /// <summary>
        /// Held in a field so the delegate stays reachable for as long as the form lives; the
        /// library keeps calling it after registration in frmFader_Load.
        /// </summary>
        private CallbackForPlayersEvents addrCallbackForPlayersEvents;
        /// <summary>
        /// Kept in a field for the same reason as the player events delegate, since it is
        /// registered in frmFader_Load and called back later.
        /// </summary>
        private CallbackCurveDesignerPointsChange addrCallbackCurveDesignerPointsChange;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Builds the controls only. The audio and video setup waits for the Load event.
        /// </summary>
        public frmFader()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion Constructors 

        #region Methods (29) 

        // Private Methods (27) 

        private delegate void CallbackForPlayersEventsDelegate(enumPlayerEvents nEvent, short nPlayer, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength);
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // True when called from Dispose(). Only then are managed components such as timer2
            // released.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. buttonStart starts disabled until timer1 sees at least two
        /// playlist items. buttonStopPlaylist stays hidden until a manual fade starts. The loading
        /// label and progress bar stay hidden until loading events arrive. Both volume bars run
        /// from 0 to 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFader));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonLoadAutom = new System.Windows.Forms.Button();
            this.progressBarLoading = new System.Windows.Forms.ProgressBar();
            this.labelLoadingStatus = new System.Windows.Forms.Label();
            this.buttonMoveDown1 = new System.Windows.Forms.Button();
            this.buttonMoveUp1 = new System.Windows.Forms.Button();
            this.buttonRemove1 = new System.Windows.Forms.Button();
            this.buttonAddFile1 = new System.Windows.Forms.Button();
            this.buttonLoad1 = new System.Windows.Forms.Button();
            this.listViewPlaylist1 = new System.Windows.Forms.ListView();
            this.columnIndex1 = new System.Windows.Forms.ColumnHeader();
            this.columnDuration1 = new System.Windows.Forms.ColumnHeader();
            this.columnTitle1 = new System.Windows.Forms.ColumnHeader();
            this.buttonStart = new System.Windows.Forms.Button();
            this.timer1 = new System.Timers.Timer();
            this.buttonConfigureFader = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.labelWaveform2 = new System.Windows.Forms.Label();
            this.trackBarVolume2 = new System.Windows.Forms.TrackBar();
            this.labelWaveform1 = new System.Windows.Forms.Label();
            this.trackBarVolume1 = new System.Windows.Forms.TrackBar();
            this.labelPlayer1 = new System.Windows.Forms.Label();
            this.labelPlayer2 = new System.Windows.Forms.Label();
            this.checkBoxKeepAspectRatio = new System.Windows.Forms.CheckBox();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.buttonStopPlaylist = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonLoadAutom);
            this.groupBox1.Controls.Add(this.progressBarLoading);
            this.groupBox1.Controls.Add(this.labelLoadingStatus);
            this.groupBox1.Controls.Add(this.buttonMoveDown1);
            this.groupBox1.Controls.Add(this.buttonMoveUp1);
            this.groupBox1.Controls.Add(this.buttonRemove1);
            this.groupBox1.Controls.Add(this.buttonAddFile1);
            this.groupBox1.Controls.Add(this.buttonLoad1);
            this.groupBox1.Controls.Add(this.listViewPlaylist1);
            this.groupBox1.Location = new System.Drawing.Point(8, 48);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(432, 253);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Playlist";
            // 
            // buttonLoadAutom
            // 
            this.buttonLoadAutom.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLoadAutom.Location = new System.Drawing.Point(232, 19);
            this.buttonLoadAutom.Name = "buttonLoadAutom";
            this.buttonLoadAutom.Size = new System.Drawing.Size(160, 32);
            this.buttonLoadAutom.TabIndex = 88;
            this.buttonLoadAutom.Text = "Load playlist with automation";
            this.buttonLoadAutom.Click += new System.EventHandler(this.buttonLoadAutom_Click);
            // 
            // progressBarLoading
            // 
            this.progressBarLoading.Location = new System.Drawing.Point(128, 222);
            this.progressBarLoading.Name = "progressBarLoading";
            this.progressBarLoading.Size = new System.Drawing.Size(176, 16);
            this.progressBarLoading.TabIndex = 87;
            this.progressBarLoading.Visible = false;
            // 
            // labelLoadingStatus
            // 
            this.labelLoadingStatus.Location = new System.Drawing.Point(96, 206);
            this.labelLoadingStatus.Name = "labelLoadingStatus";
            this.labelLoadingStatus.Size = new System.Drawing.Size(240, 16);
            this.labelLoadingStatus.TabIndex = 86;
            this.labelLoadingStatus.Text = "Loading playlist and analyzing contents ...";
            this.labelLoadingStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLoadingStatus.Visible = false;
            // 
            // buttonMoveDown1
            // 
            this.buttonMoveDown1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMoveDown1.Location = new System.Drawing.Point(328, 69);
            this.buttonMoveDown1.Name = "buttonMoveDown1";
            this.buttonMoveDown1.Size = new System.Drawing.Size(64, 24);
            this.buttonMoveDown1.TabIndex = 82;
            this.buttonMoveDown1.Text = "Move down";
            this.buttonMoveDown1.Click += new System.EventHandler(this.buttonMoveDown1_Click);
            // 
            // buttonMoveUp1
            // 
            this.buttonMoveUp1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMoveUp1.Location = new System.Drawing.Point(232, 69);
            this.buttonMoveUp1.Name = "buttonMoveUp1";
            this.buttonMoveUp1.Size = new System.Drawing.Size(64, 24);
            this.buttonMoveUp1.TabIndex = 81;
            this.buttonMoveUp1.Text = "Move up";
            this.buttonMoveUp1.Click += new System.EventHandler(this.buttonMoveUp1_Click);
            // 
            // buttonRemove1
            // 
            this.buttonRemove1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRemove1.Location = new System.Drawing.Point(136, 69);
            this.buttonRemove1.Name = "buttonRemove1";
            this.buttonRemove1.Size = new System.Drawing.Size(64, 24);
            this.buttonRemove1.TabIndex = 80;
            this.buttonRemove1.Text = "Remove";
            this.buttonRemove1.Click += new System.EventHandler(this.buttonRemove1_Click);
            // 
            // buttonAddFile1
            // 
            this.buttonAddFile1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddFile1.Location = new System.Drawing.Point(40, 69);
            this.buttonAddFile1.Name = "buttonAddFile1";
            this.buttonAddFile1.Size = new System.Drawing.Size(64, 24);
            this.buttonAddFile1.TabIndex = 79;
            this.buttonAddFile1.Text = "Add song";
            this.buttonAddFile1.Click += new System.EventHandler(this.buttonAddFile1_Click);
            // 
            // buttonLoad1
            // 
            this.buttonLoad1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLoad1.Location = new System.Drawing.Point(40, 19);
            this.buttonLoad1.Name = "buttonLoad1";
            this.buttonLoad1.Size = new System.Drawing.Size(160, 32);
            this.buttonLoad1.TabIndex = 77;
            this.buttonLoad1.Text = "Load playlist without automation";
            this.buttonLoad1.Click += new System.EventHandler(this.buttonLoad1_Click);
            // 
            // listViewPlaylist1
            // 
            this.listViewPlaylist1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnIndex1,
            this.columnDuration1,
            this.columnTitle1});
            this.listViewPlaylist1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewPlaylist1.FullRowSelect = true;
            this.listViewPlaylist1.GridLines = true;
            this.listViewPlaylist1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewPlaylist1.HideSelection = false;
            this.listViewPlaylist1.Location = new System.Drawing.Point(8, 99);
            this.listViewPlaylist1.MultiSelect = false;
            this.listViewPlaylist1.Name = "listViewPlaylist1";
            this.listViewPlaylist1.Size = new System.Drawing.Size(416, 104);
            this.listViewPlaylist1.TabIndex = 76;
            this.listViewPlaylist1.UseCompatibleStateImageBehavior = false;
            this.listViewPlaylist1.View = System.Windows.Forms.View.Details;
            // 
            // columnIndex1
            // 
            this.columnIndex1.Text = "Index";
            this.columnIndex1.Width = 38;
            // 
            // columnDuration1
            // 
            this.columnDuration1.Text = "Length";
            this.columnDuration1.Width = 57;
            // 
            // columnTitle1
            // 
            this.columnTitle1.Text = "Title";
            this.columnTitle1.Width = 317;
            // 
            // buttonStart
            // 
            this.buttonStart.Enabled = false;
            this.buttonStart.Location = new System.Drawing.Point(140, 505);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(168, 32);
            this.buttonStart.TabIndex = 7;
            this.buttonStart.Text = "Fade now";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.SynchronizingObject = this;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            // 
            // buttonConfigureFader
            // 
            this.buttonConfigureFader.Location = new System.Drawing.Point(140, 8);
            this.buttonConfigureFader.Name = "buttonConfigureFader";
            this.buttonConfigureFader.Size = new System.Drawing.Size(168, 32);
            this.buttonConfigureFader.TabIndex = 8;
            this.buttonConfigureFader.Text = "Configure Fader timings";
            this.buttonConfigureFader.Click += new System.EventHandler(this.buttonConfigureFader_Click);
            // 
            // labelWaveform2
            // 
            this.labelWaveform2.BackColor = System.Drawing.Color.Black;
            this.labelWaveform2.Location = new System.Drawing.Point(60, 431);
            this.labelWaveform2.Name = "labelWaveform2";
            this.labelWaveform2.Size = new System.Drawing.Size(376, 64);
            this.labelWaveform2.TabIndex = 90;
            // 
            // trackBarVolume2
            // 
            this.trackBarVolume2.Location = new System.Drawing.Point(4, 423);
            this.trackBarVolume2.Maximum = 100;
            this.trackBarVolume2.Name = "trackBarVolume2";
            this.trackBarVolume2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarVolume2.Size = new System.Drawing.Size(45, 80);
            this.trackBarVolume2.TabIndex = 89;
            this.trackBarVolume2.TickFrequency = 10;
            this.trackBarVolume2.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarVolume2.Scroll += new System.EventHandler(this.trackBarVolume2_Scroll);
            // 
            // labelWaveform1
            // 
            this.labelWaveform1.BackColor = System.Drawing.Color.Black;
            this.labelWaveform1.Location = new System.Drawing.Point(60, 335);
            this.labelWaveform1.Name = "labelWaveform1";
            this.labelWaveform1.Size = new System.Drawing.Size(376, 64);
            this.labelWaveform1.TabIndex = 92;
            // 
            // trackBarVolume1
            // 
            this.trackBarVolume1.Location = new System.Drawing.Point(4, 327);
            this.trackBarVolume1.Maximum = 100;
            this.trackBarVolume1.Name = "trackBarVolume1";
            this.trackBarVolume1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarVolume1.Size = new System.Drawing.Size(45, 80);
            this.trackBarVolume1.TabIndex = 91;
            this.trackBarVolume1.TickFrequency = 10;
            this.trackBarVolume1.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarVolume1.Scroll += new System.EventHandler(this.trackBarVolume1_Scroll);
            // 
            // labelPlayer1
            // 
            this.labelPlayer1.Location = new System.Drawing.Point(60, 315);
            this.labelPlayer1.Name = "labelPlayer1";
            this.labelPlayer1.Size = new System.Drawing.Size(256, 16);
            this.labelPlayer1.TabIndex = 93;
            this.labelPlayer1.Text = "Player 1: No sound";
            // 
            // labelPlayer2
            // 
            this.labelPlayer2.Location = new System.Drawing.Point(60, 411);
            this.labelPlayer2.Name = "labelPlayer2";
            this.labelPlayer2.Size = new System.Drawing.Size(216, 16);
            this.labelPlayer2.TabIndex = 94;
            this.labelPlayer2.Text = "Player 2: No sound";
            // 
            // checkBoxKeepAspectRatio
            // 
            this.checkBoxKeepAspectRatio.Location = new System.Drawing.Point(145, 610);
            this.checkBoxKeepAspectRatio.Name = "checkBoxKeepAspectRatio";
            this.checkBoxKeepAspectRatio.Size = new System.Drawing.Size(159, 16);
            this.checkBoxKeepAspectRatio.TabIndex = 163;
            this.checkBoxKeepAspectRatio.Text = "Keep aspect ratio on mixer";
            this.checkBoxKeepAspectRatio.CheckedChanged += new System.EventHandler(this.checkBoxKeepAspectRatio_CheckedChanged);
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.Location = new System.Drawing.Point(145, 589);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(159, 16);
            this.checkBoxEnable.TabIndex = 164;
            this.checkBoxEnable.Text = "Enable On-Screen-Display";
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // buttonStopPlaylist
            // 
            this.buttonStopPlaylist.Location = new System.Drawing.Point(140, 543);
            this.buttonStopPlaylist.Name = "buttonStopPlaylist";
            this.buttonStopPlaylist.Size = new System.Drawing.Size(168, 32);
            this.buttonStopPlaylist.TabIndex = 165;
            this.buttonStopPlaylist.Text = "Stop playlist execution";
            this.buttonStopPlaylist.Visible = false;
            this.buttonStopPlaylist.Click += new System.EventHandler(this.buttonStopPlaylist_Click);
            // 
            // frmFader
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(448, 640);
            this.Controls.Add(this.buttonStopPlaylist);
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.checkBoxKeepAspectRatio);
            this.Controls.Add(this.labelPlayer2);
            this.Controls.Add(this.labelPlayer1);
            this.Controls.Add(this.labelWaveform1);
            this.Controls.Add(this.trackBarVolume1);
            this.Controls.Add(this.labelWaveform2);
            this.Controls.Add(this.trackBarVolume2);
            this.Controls.Add(this.buttonConfigureFader);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFader";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fader";
            this.Load += new System.EventHandler(this.frmFader_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmFader_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFader_FormClosing);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Runs the message loop on the STA thread marked by the attribute, which Windows Forms
            // and its file dialogs need.
            Application.Run(new frmFader());
        }
        /// <summary>
        /// Receiver for every player event from the library. It may be called on a worker thread,
        /// so it first re-enters itself on the UI thread. Most events are ignored; the handled ones
        /// drive the playlist view, the OSD title, the mixer z-order and alpha, the volume bars and
        /// the loading progress display.
        /// </summary>
        private void PlayerCallback(enumPlayerEvents nEvent, short nPlayer, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength)
        {
            // Invoke blocks the calling thread until the UI thread has run this same method with
            // the same arguments, so the else branch always runs on the UI thread.
            if (InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                Invoke(new CallbackForPlayersEventsDelegate(this.PlayerCallback), new object[] { nEvent, nPlayer, nData1, nData2, fData3, pBufferUnicode, nBufferLength });
            }
            else
            {
                switch (nEvent)
                {
                    case enumPlayerEvents.PlayerEventAddFingerPrintsCompleted:
                        break;
                    case enumPlayerEvents.PlayerEventAddFingerPrintsInvalidAudioDataFound:
                        break;
                    case enumPlayerEvents.PlayerEventAddFingerPrintsProgress:
                        break;
                    case enumPlayerEvents.PlayerEventAddFingerPrintsStarted:
                        break;
                    case enumPlayerEvents.PlayerEventChangingFormat:
                        break;
                    case enumPlayerEvents.PlayerEventCreated:
                        break;
                    case enumPlayerEvents.PlayerEventDataAccessEnded:
                        break;
                    case enumPlayerEvents.PlayerEventDataAccessStarted:
                        break;
                    case enumPlayerEvents.PlayerEventDestroyed:
                        break;
                    case enumPlayerEvents.PlayerEventFadeInCompleted:
                        // Fires for the player that has just faded in.
                        Console.WriteLine("FadeInCompleted for player {0}", nPlayer);
                        // Resets the z-order raised to 100 when this player's item was loaded.
                        m_audioAPI.DisplayVideoMixer.PlayerZOrderSet(m_nMixerUniqueID, nPlayer, 0);
                        break;
                    case enumPlayerEvents.PlayerEventFadeInStarted:
                        Console.WriteLine("FadeInStarted for player {0}", nPlayer);
                        break;
                    case enumPlayerEvents.PlayerEventFadeOutCompleted:

                        Console.WriteLine("FadeOutCompleted for player {0}", nPlayer);
                        // Clears the marker, so later volume changes on this player no longer
                        // alter its alpha.
                        m_nPlayerFadingOut = -1;
                        break;
                    case enumPlayerEvents.PlayerEventFadeOutStarted:
                        Console.WriteLine("FadeOutStarted for player {0}", nPlayer);
                        // Marks this player as fading out. The StreamVolumeLevelChanged case then
                        // maps its falling volume to mixer alpha while it is playing.
                        m_nPlayerFadingOut = nPlayer;
                        break;
                    case enumPlayerEvents.PlayerEventFadingPointReached:
                        Console.WriteLine("FadingPointReached for player {0}", nPlayer);
                        break;
                    case enumPlayerEvents.PlayerEventHardwareVolumeScratching:
                        break;
                    case enumPlayerEvents.PlayerEventJumpCompleted:
                        break;
                    case enumPlayerEvents.PlayerEventKeyLockOnOff:
                        break;
                    case enumPlayerEvents.PlayerEventLoadedItemFromPlayListSync:
                        // The newly loaded player gets z-order 100 here, and FadeInCompleted sets
                        // it to 0.
                        m_audioAPI.DisplayVideoMixer.PlayerZOrderSet(m_nMixerUniqueID, nPlayer, 100);
                        Console.WriteLine("Loaded sound {0} for player {1}\n", nData1, nPlayer);
                        // nData1 is the playlist index of the loaded item, used directly as a
                        // ListView row index. This works because FillPlayListView builds rows in
                        // playlist order with nothing filtered.
                        listViewPlaylist1.Items[nData1].Selected = true;
                        listViewPlaylist1.Items[nData1].EnsureVisible();
                        listViewPlaylist1.Select();

                        // The title is always read from Player_1's playlist, whichever player
                        // loaded the item, because both players share the single playlist set up
                        // in frmFader_Load.
                        string title = m_audioAPI.PlayListGetItemStringUnicode(Player_1, (short)nData1, enumPlayListStrings.StringPlayListItemArtistSongName);
                        // Uses the same font, colours, alignment and last argument as the
                        // OSDItemOutlineTextAdd call in frmFader_Load, so only the text changes.
                        m_audioAPI.DisplayVideoMixer.OSDItemOutlineTextChange(m_nMixerUniqueID, m_TextUniqueId, title, m_logfontText, m_strFacename, Color.Red, Color.Black, m_nTextAlignment, 2);
                        // Reads the duration from the player that loaded the item and formats it
                        // from milliseconds. This overwrites the Length cell that FillPlayListView
                        // had filled from the playlist's stored duration.
                        long nDuration = m_audioAPI.GetSoundDuration(nPlayer);
                        string strDuration = m_audioAPI.FromMsToFormattedTime(nDuration, true, false, ":", ".", 3);
                        listViewPlaylist1.Items[nData1].SubItems[1].Text = strDuration;
                        // Applies the checkbox setting to the newly loaded player on every load,
                        // as well as when the checkbox is toggled, so each new item follows the
                        // current choice.
                        if (checkBoxKeepAspectRatio.Checked)
                        {
                            m_audioAPI.DisplayVideoPlayer.VideoStreamKeepAspectRatio(nPlayer, true);
                            m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSetIdeal(m_nMixerUniqueID, nPlayer);
                        }
                        else
                        {
                            m_audioAPI.DisplayVideoPlayer.VideoStreamKeepAspectRatio(nPlayer, false);
                            // Sets the fixed rect (0, 0, 100, 100) in place of the ideal rect
                            // computed above for the keep-aspect case.
                            m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSet(m_nMixerUniqueID, nPlayer, 0, 0, 100, 100);
                        }
                        break;
                    case enumPlayerEvents.PlayerEventLoadingFilesListCompleted:
                        break;
                    case enumPlayerEvents.PlayerEventLoadingFilesListProgress:
                        break;
                    case enumPlayerEvents.PlayerEventLoadingFilesListStarted:
                        break;
                    case enumPlayerEvents.PlayerEventLoopChanged:
                        break;
                    case enumPlayerEvents.PlayerEventMasterVolumeLevelChanged:
                        break;
                    case enumPlayerEvents.PlayerEventMaximumBarsPerMinuteExceeded:
                        break;
                    case enumPlayerEvents.PlayerEventNeedleOnLabelChanged:
                        break;
                    case enumPlayerEvents.PlayerEventOutputDevicesInfoRefreshed:
                        break;
                    case enumPlayerEvents.PlayerEventPlayedItemFromPlayListSync:
                        break;
                    case enumPlayerEvents.PlayerEventPlayerStatusModified:
                        break;
                    case enumPlayerEvents.PlayerEventPlayListModified:
                        break;
                    case enumPlayerEvents.PlayerEventPlayListPlayingItemReorder:

                        break;
                    case enumPlayerEvents.PlayerEventPlayListReady:
                        break;
                    case enumPlayerEvents.PlayerEventPlayListSetName:
                        break;
                    case enumPlayerEvents.PlayerEventRecentFilesRefreshed:
                        break;
                    case enumPlayerEvents.PlayerEventReleasePauseCompleted:
                        break;
                    case enumPlayerEvents.PlayerEventResamplingQualityTooLow:
                        break;
                    case enumPlayerEvents.PlayerEventStartCompleted:
                        break;
                    case enumPlayerEvents.PlayerEventStatsRefreshed:
                        break;
                    case enumPlayerEvents.PlayerEventStopCompleted:
                        break;
                    case enumPlayerEvents.PlayerEventStreamVolumeLevelChanged:
                        // fData3 is the new volume level. The bars run 0 to 100, and
                        // Convert.ToInt32 rounds half to even, so 37.5 gives 38 and 36.5 gives 36.
                        // A level outside 0 to 100 would be rejected by the TrackBar.
                        if (nPlayer == 0)
                            trackBarVolume1.Value = Convert.ToInt32(fData3);
                        else if (nPlayer == 1)
                            trackBarVolume2.Value = Convert.ToInt32(fData3);

                        // Alpha is driven only when both conditions hold, so ordinary volume
                        // changes on a playing player, or volume events during fade-in, leave the
                        // mixer alpha alone.
                        bool bDriveAlpha = (m_audioAPI.GetPlayerStatus(nPlayer) == enumPlayerStatus.PLAYER_STATUS_PLAYING) && (m_nPlayerFadingOut == nPlayer);

                        // Alpha is 100 minus the volume, truncated by the int cast. Volume 100
                        // gives 0, and volume 29.6 gives 70.4, which becomes 70. The value rises
                        // as the fade lowers the volume.
                        if (bDriveAlpha)
                            m_audioAPI.DisplayVideoMixer.PlayerAlphaSet(m_nMixerUniqueID, nPlayer, (int)(100 - fData3));
                        break;
                    case enumPlayerEvents.PlayerEventSynchronizerQualityChanged:
                        break;
                    case enumPlayerEvents.PlayerEventSynchronizerWarningBarsLengthDifferent:
                        break;
                    case enumPlayerEvents.PlayerEventSynchronizerWarningBeatsMissingInBar:
                        break;
                    case enumPlayerEvents.PlayerEventSynchronizerWarningFirstBarLengthDifferentThanTheSong:
                        break;
                    case enumPlayerEvents.PlayerEventSynchronizerWarningGridIsInconsistent:
                        break;
                    case enumPlayerEvents.PlayerEventSynchronizerWarningGridPeriodicityIsInconsistent:
                        break;
                    case enumPlayerEvents.PlayerEventSynchronizerWarningImpossibleToSynchSongs:
                        break;
                    case enumPlayerEvents.PlayerEventSynchronizerWarningMasterStoppedBeforeSlave:
                        break;
                    case enumPlayerEvents.PlayerEventSynchronizerWarningOverMaximumMasterPitch:
                        break;
                    case enumPlayerEvents.PlayerEventSynchronizerWarningOverMaximumSlavePitch:
                        break;
                    case enumPlayerEvents.PlayerEventVarispeedRangeChanged:
                        break;
                    case enumPlayerEvents.PlayerEventWMPExportCompleted:
                        break;
                    case enumPlayerEvents.PlayerEventWMPExportProgress:
                        break;
                    case enumPlayerEvents.PlayerEventZeroVolumeLevelReached:
                        break;
                    case enumPlayerEvents.PlayerEventPluginDataRetrieved:
                        break;
                    case enumPlayerEvents.PlayerEventStreamEnabledStateReached:
                        break;
                    case enumPlayerEvents.PlayerEventFingerPrintingCompleted:
                        break;
                    case enumPlayerEvents.PlayerEventEditingPreviewCompleted:
                        break;
                    case enumPlayerEvents.PlayerEventPlayListItemLoadingProgress:
                        // Shows the status label and restarts the bar from 0. The
                        // PlayListItemLoaded case below then sets the bar's position.
                        labelLoadingStatus.Visible = true;
                        // The bar is reset and shown for each item. Its Maximum is left at the
                        // default of 100, so the nData1 of PlayListItemLoaded must stay within 0
                        // to 100.
                        progressBarLoading.Value = 0;
                        progressBarLoading.Visible = true;

                        break;
                    case enumPlayerEvents.PlayerEventPlayListItemLoaded:
                        // Sets the bar directly from the event's value, as the earlier comment on
                        // the bar's range requires.
                        progressBarLoading.Value = nData1;
                        break;
                    case enumPlayerEvents.PlayerEventPlayListLoaded:
                        // Hides the loading indicators whether or not the load worked. The handler
                        // reads nData1 == 0 as a failed load.
                        labelLoadingStatus.Visible = false;
                        progressBarLoading.Visible = false;
                        if (nData1 == 0)
                        {
                            MessageBox.Show("Error loading playlist");
                        }
                        else
                        {
                            // The playlist view is rebuilt only here and after add, remove and
                            // move. A load from the two load buttons shows up in the list only
                            // once this event arrives. buttonStart is made visible here, while
                            // timer1 controls whether it is enabled.
                            FillPlayListView(ref listViewPlaylist1);
                            buttonStart.Visible = true;
                        }
                        break;
                    case enumPlayerEvents.PlayerEventPlayListItemDurationCalculated:
                        break;
                    case enumPlayerEvents.PlayerEventPlayListItemReady:
                        break;
                }
            }
        }
        /// <summary>
        /// Registered in frmFader_Load for curve designer changes. It passes the designer id and
        /// both points straight to the configuration form, which matches them to its own curve.
        /// </summary>
        private void VolumeCurveChangeCallback(int nDesignerUniqueId, short nLeftX, short nLeftY, short nRightX, short nRightY)
        {
            m_frmConfig.UpdateCurvePoints(nDesignerUniqueId, nLeftX, nLeftY, nRightX, nRightY);
            return;
        }
        /// <summary>
        /// Internal accessor so other forms can read the checkbox state without reaching the
        /// private control.
        /// </summary>
        internal bool GetKeepAspectRatio()
        {
            return this.checkBoxKeepAspectRatio.Checked;
        }

        /// <summary>
        /// Fill the playlist ListView with the current contents of the playlist
        /// the playlist itself is not modified
        /// </summary>
        /// <param name="listViewPlaylist">the list view of the playlist</param>
        private void FillPlayListView(ref ListView listViewPlaylist)
        {
            int _nCount = listViewPlaylist.Items.Count;
            if (_nCount > 0)
            {
                for (int i = _nCount - 1; i >= 0; i--)
                {
                    listViewPlaylist.Items.RemoveAt(i);
                }
            }

            short _nPlayListCount = m_audioAPI.PlayListGetCount(Player_1);
            for (short _n = 0; _n < _nPlayListCount; _n++)
            {
                string _strIndex = _n.ToString();

                string _duration = m_audioAPI.PlayListGetItemStringUnicode(Player_1, _n, enumPlayListStrings.StringPlayListItemDuration);
                int _nDuration = Convert.ToInt32(_duration);
                _duration = m_audioAPI.FromMsToFormattedTime(_nDuration * 1000, true, false, ":", ".", 3);

                string _strSong = m_audioAPI.PlayListGetItemStringUnicode(Player_1, _n, enumPlayListStrings.StringPlayListItemArtistSongName);
                // Items without an artist and title string show their file name instead.
                if (_strSong.Length == 0)
                {
                    _strSong = m_audioAPI.PlayListGetItemStringUnicode(Player_1, _n, enumPlayListStrings.StringPlayListItemFileName);
                }


                string[] _items = new string[] { _strIndex, _duration, _strSong };
                // Image index -1 means the row has no image.
                ListViewItem _item = new ListViewItem(_items, -1);
                listViewPlaylist.Items.Add(_item);
            }
        }

        /// <summary>
        /// Adds a file to the playlist and update the ListView
        /// </summary>
        /// <param name="nPlayer">the player ID (0 for first playlist, 1 for second playlist)</param>
        /// <param name="listViewPlaylist">the list view of the playlist</param>
        private void AddFileToPlayList(short nPlayer, ref ListView listViewPlaylist)
        {
            openFileDialog1.Filter = "All files (*.*)|*.*";
            openFileDialog1.InitialDirectory = m_audioAPI.SoundsDirectory;
            DialogResult _result = openFileDialog1.ShowDialog();
            if (_result != DialogResult.OK)
            {
                return;
            }

            short _nInsertPos;
            // MultiSelect is false on the playlist view, so this holds at most one index. Taking
            // the last one still gives the lowest row if that changes.
            ListView.SelectedIndexCollection _selectedIndices = listViewPlaylist.SelectedIndices;
            if (_selectedIndices.Count > 0)
            {
                _nInsertPos = (short)(_selectedIndices[_selectedIndices.Count - 1] + 1);
            }
            else
            {
                _nInsertPos = (short)(listViewPlaylist.Items.Count);
            }

            m_audioAPI.PlayListAddItem(nPlayer, openFileDialog1.FileName, _nInsertPos);
            FillPlayListView(ref listViewPlaylist);
        }

        /// <summary>
        /// Removes a file from the playlist and update the ListView
        /// </summary>
        /// <param name="nPlayer">the player ID (0 for first playlist, 1 for second playlist)</param>
        /// <param name="listViewPlaylist">the list view of the playlist</param>
        private void RemoveFileFromPlayList(short nPlayer, ref ListView listViewPlaylist)
        {
            ListView.SelectedIndexCollection _selectedIndices = listViewPlaylist.SelectedIndices;
            if (_selectedIndices.Count == 0)
            {
                return;
            }

            for (int i = _selectedIndices.Count - 1; i >= 0; i--)
            {
                m_audioAPI.PlayListRemoveItem(nPlayer, (short)_selectedIndices[i]);
            }
            FillPlayListView(ref listViewPlaylist);
        }

        /// <summary>
        /// Moves a file in the playlist and update the ListView
        /// </summary>
        /// <param name="nPlayer">the player ID (0 for first playlist, 1 for second playlist)</param>
        /// <param name="listViewPlaylist">the list view of the playlist</param>
        /// <param name="bMoveUp">set to true to move the item up, false to move it down</param>
        private void MovePlayListItem(short nPlayer, ref ListView listViewPlaylist, bool bMoveUp)
        {
            ListView.SelectedIndexCollection _selectedIndices = listViewPlaylist.SelectedIndices;
            if (_selectedIndices.Count > 1 || _selectedIndices.Count == 0)
            {
                return;
            }
            short _nCurrentPos = (short)_selectedIndices[0];

            if (bMoveUp && (_nCurrentPos == 0))
            {
                // Gives focus back to the list so the unchanged selection stays highlighted.
                listViewPlaylist.Select();
                return;
            }

            if (!bMoveUp && (_nCurrentPos == (listViewPlaylist.Items.Count - 1)))
            {
                listViewPlaylist.Select();
                return;
            }

            if (bMoveUp)
            {
                m_audioAPI.PlayListMoveItem(nPlayer, _nCurrentPos, (short)(_nCurrentPos - 1));
            }
            else
            {
                m_audioAPI.PlayListMoveItem(nPlayer, _nCurrentPos, (short)(_nCurrentPos + 1));
            }
            // Rebuilding the view drops the selection, which is why the item's new row is selected
            // again below.
            FillPlayListView(ref listViewPlaylist);

            if (bMoveUp)
            {
                listViewPlaylist.Items[_nCurrentPos - 1].Selected = true;
            }
            else
            {
                listViewPlaylist.Items[_nCurrentPos + 1].Selected = true;
            }
            listViewPlaylist.Select();
        }

        /// <summary>
        /// The order of steps matters. Devices are checked before the sound system starts, and the
        /// callbacks are registered before any playlist can load. The mixer is created before its
        /// OSD item, before the OSD checkbox is set, and before the players are attached, because
        /// each of those calls needs m_nMixerUniqueID.
        /// </summary>
        private void frmFader_Load(object sender, EventArgs e)
        {
            int _nDevices = m_audioAPI.GetOutputDevicesCount();
            if (_nDevices == 0)
            {
                MessageBox.Show("No output device detected and/or connected: the program will now close. If you are running under Windows Vista or higher, jack-sensing could disable an existing sound card if no speaker is physically connected so, if you are sure that a sound card is installed, try to plug a couple of speakers into the sound card before launching again this program.");
                // Returns after Close so none of the setup below runs without an output device.
                this.Close();
                return;
            }

            //init avsystem
            m_audioAPI.InitSoundSystem(2, 0, 0, 0, 0);

            //init callbacks
            addrCallbackForPlayersEvents = new CallbackForPlayersEvents(PlayerCallback);
            // The delegate is kept in a field, not passed inline, for the reason given on that
            // field.
            m_audioAPI.CallbackForPlayersEventsSet(addrCallbackForPlayersEvents);

            //setup callback curvedesigner changed - for automation
            addrCallbackCurveDesignerPointsChange = new CallbackCurveDesignerPointsChange(VolumeCurveChangeCallback);
            m_audioAPI.CallbackCurveDesignerPointsChangeSet(addrCallbackCurveDesignerPointsChange);
            m_audioAPI.Fader.CheckItemsDurationOnStart = false;

            // use single playlist, player 1 as master
            m_audioAPI.Fader.PlayListUseSingle(Player_1);
            // Player_1 and Player_2 are the fader's two decks. Together with PlayListUseSingle,
            // both take their items from Player_1's playlist.
            m_audioAPI.Fader.Init(enumFadeTypes.FadeTypeChainedTrigger, Player_1, Player_2);
            // Loops the shared playlist, so the fader carries on from the last item back to the
            // first.
            m_audioAPI.PlayListSetLoop(Player_1, true);

            // although we will not display (control) the video, we set this to reduce CPU usage
            m_audioAPI.DisplayVideoPlayer.AudioRendererModeSet(Player_1, enumAudioRendererModes.AudioRendererModeOneMixerNoRendering);
            m_audioAPI.DisplayVideoPlayer.AudioRendererModeSet(Player_2, enumAudioRendererModes.AudioRendererModeOneMixerNoRendering);

            // lauch mixer and set black bg
            m_nMixerUniqueID = m_audioAPI.DisplayVideoMixer.Create(m_frmMixer.Handle, 0, 0, m_frmMixer.ClientSize.Width, m_frmMixer.ClientSize.Height, Color.Black);
            m_audioAPI.DisplayVideoMixer.BackgroundColorSet(m_nMixerUniqueID, Color.Black);

            // Set the OSD text properties (font name, size and style are inside the m_logfontText structure)
            m_logfontText.lfHeight = 24;
            m_logfontText.lfWeight = 700;
            m_strFacename = "Arial";
            m_nTextAlignment = enumTextAlignment.TEXTALIGN_LEFT;

            // Add an OSD Outline Text
            // Please note the string is empty. We'll get it from Player1
            m_TextUniqueId = m_audioAPI.DisplayVideoMixer.OSDItemOutlineTextAdd(m_nMixerUniqueID, "", 2, 2, 0, 0, true, m_logfontText, m_strFacename, Color.Red, Color.Black, m_nTextAlignment, 2);

            // Setting Checked raises checkBoxEnable_CheckedChanged, which enables the OSD on the
            // mixer. That is why this line must come after the mixer is created.
            checkBoxEnable.Checked = true;

            // Attach players to our mixer
            m_audioAPI.DisplayVideoPlayer.AttachToVideoMixer(Player_1, m_nMixerUniqueID);
            m_audioAPI.DisplayVideoPlayer.AttachToVideoMixer(Player_2, m_nMixerUniqueID);

            //setup waveform ctl
            m_audioAPI.BufferUpdateTime = 10;
            // The two black labels serve only as window surfaces for the waveform displays of each
            // player.
            m_audioAPI.DisplayWaveform.Create(Player_1, labelWaveform1.Handle);
            m_audioAPI.DisplayWaveform.Show(Player_1, true);
            m_audioAPI.DisplayWaveform.Create(Player_2, labelWaveform2.Handle);
            m_audioAPI.DisplayWaveform.Show(Player_2, true);
            // Both volume bars start at 0 until StreamVolumeLevelChanged events move them.
            trackBarVolume1.Value = 0;
            trackBarVolume2.Value = 0;


            // The mixer form is shown from timer2's first tick instead of directly here. The
            // Windows Forms timer's default interval is 100 ms.
            timer2.Enabled = true;
        }

        /// <summary>
        /// Passes this form to the configuration form, then shows it modeless and owned by this
        /// form. The same instance is shown again on later clicks.
        /// </summary>
        private void buttonConfigureFader_Click(object sender, EventArgs e)
        {
            m_frmConfig.formFader = this;
            m_frmConfig.Show(this);
        }

        private void frmFader_Closing(object sender, CancelEventArgs e)
        {
            // Stops the fader before the API object is disposed. frmFader_FormClosing also
            // disposes the same object.
            m_audioAPI.Fader.Exit();
            m_audioAPI.Dispose();
        }

        /// <summary>
        /// Starts a fade between the two players at once. The stop button appears only if the
        /// library reports no error; otherwise the error code name is shown.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            enumErrorCodes _nError = m_audioAPI.Fader.StartManualFading();
            if (_nError != enumErrorCodes.ERR_NOERROR)
            {
                MessageBox.Show("Cannot start manual fading due to error " + _nError.ToString());
            }
            else
                buttonStopPlaylist.Visible = true;
        }

        /// <summary>
        /// Loads a playlist into Player_1 without automation data. Only Cancel aborts the load. A
        /// load reported without error enables the fader timing configuration, while the list
        /// itself fills when PlayListLoaded arrives.
        /// </summary>
        private void buttonLoad1_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Playlist formats (*.m3u;*.pls;*.wpl;*.pdj)|*.m3u;*.pls;*.wpl;*.pdj|M3U PlayList (*.m3u)|*.m3u|PLS PlayList (*.pls)|*.pls|WPL PlayList (*.wpl)|*.wpl|PDJ PlayList (*.pdj)|*.pdj|All files (*.*)|*.*";
            openFileDialog1.InitialDirectory = m_audioAPI.SoundsDirectory;
            DialogResult _result = openFileDialog1.ShowDialog();

            if (_result == DialogResult.Cancel)
            {
                return;
            }

            var ret = m_audioAPI.PlayListLoadSync(Player_1, openFileDialog1.FileName, enumPlayListModes.PlayListModeNoAutomation);
            if (ret != enumErrorCodes.ERR_NOERROR)
            {
                MessageBox.Show("Error loading playlist");
            }
            else
            {
                buttonConfigureFader.Enabled = true;
            }
        }

        /// <summary>
        /// Loads a .pdj playlist in the default automation mode and, on success, disables the
        /// timing configuration button. timer1 re-enables it once the playlist is empty.
        /// </summary>
        private void buttonLoadAutom_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "PDJ PlayList (*.pdj)|*.pdj|All files (*.*)|*.*";
            openFileDialog1.InitialDirectory = m_audioAPI.SoundsDirectory;
            DialogResult _result = openFileDialog1.ShowDialog();

            if (_result == DialogResult.Cancel)
            {
                return;
            }

            var ret = m_audioAPI.PlayListLoadSync(Player_1, openFileDialog1.FileName, enumPlayListModes.PlayListModeAutomationDefault);
            if (ret != enumErrorCodes.ERR_NOERROR)
            {
                MessageBox.Show("Error loading playlist");
            }
            else
            {
                buttonConfigureFader.Enabled = false;
            }
        }

        private void buttonAddFile1_Click(object sender, EventArgs e)
        {
            // All playlist editing targets Player_1, the single shared playlist set up in
            // frmFader_Load.
            AddFileToPlayList(Player_1, ref listViewPlaylist1);
        }

        private void buttonRemove1_Click(object sender, EventArgs e)
        {
            RemoveFileFromPlayList(Player_1, ref listViewPlaylist1);
        }

        private void buttonMoveUp1_Click(object sender, EventArgs e)
        {
            MovePlayListItem(Player_1, ref listViewPlaylist1, true);
        }

        private void buttonMoveDown1_Click(object sender, EventArgs e)
        {
            MovePlayListItem(Player_1, ref listViewPlaylist1, false);
        }
        /// <summary>
        /// Sets Player_1's stream volume linearly from the bar's 0 to 100 value. Volume changes
        /// made by the fader come back through StreamVolumeLevelChanged, which moves this bar.
        /// </summary>
        private void trackBarVolume1_Scroll(object sender, EventArgs e)
        {
            m_audioAPI.StreamVolumeLevelSet(Player_1, (short)trackBarVolume1.Value, enumVolumeScales.VOLUME_SCALE_LINEAR);
        }

        private void trackBarVolume2_Scroll(object sender, EventArgs e)
        {
            m_audioAPI.StreamVolumeLevelSet(Player_2, (short)trackBarVolume2.Value, enumVolumeScales.VOLUME_SCALE_LINEAR);
        }
        /// <summary>
        /// Runs every 500 ms on the UI thread. It enables the configuration button when the
        /// playlist is empty, and allows a manual fade only with at least two items. It refreshes
        /// both status labels; statuses other than the three listed leave a label as it was.
        /// </summary>
        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (m_audioAPI.PlayListGetCount(Player_1) == 0)
            {
                buttonConfigureFader.Enabled = true;
            }

            // With fewer than two items the start button is disabled on every tick. Otherwise it
            // is enabled only if it is currently disabled.
            if (m_audioAPI.PlayListGetCount(Player_1) < 2)
            {
                //We still want to disable if not enough songs
                buttonStart.Enabled = false;
            }
            else if (!buttonStart.Enabled)
            {
                buttonStart.Enabled = true;
            }

            enumPlayerStatus _status = m_audioAPI.GetPlayerStatus(Player_1);

            switch (_status)
            {
                case enumPlayerStatus.PLAYER_STATUS_PLAYING:
                    // Appends Player_1's current position string to the status text while it
                    // plays.
                    labelPlayer1.Text = "Player 1: Playing " + m_audioAPI.GetCurrentPosString(Player_1, false, true);
                    break;
                case enumPlayerStatus.PLAYER_STATUS_STOPPED:
                    labelPlayer1.Text = "Player 1: Stopped";
                    break;
                case enumPlayerStatus.PLAYER_STATUS_NOT_LOADED:
                    labelPlayer1.Text = "Player 1: No sound";
                    break;
            }

            _status = m_audioAPI.GetPlayerStatus(Player_2);

            switch (_status)
            {
                case enumPlayerStatus.PLAYER_STATUS_PLAYING:
                    labelPlayer2.Text = "Player 2: Playing " + m_audioAPI.GetCurrentPosString(Player_2, false, true);
                    break;
                case enumPlayerStatus.PLAYER_STATUS_STOPPED:
                    labelPlayer2.Text = "Player 2: Stopped";
                    break;
                case enumPlayerStatus.PLAYER_STATUS_NOT_LOADED:
                    labelPlayer2.Text = "Player 2: No sound";
                    break;
            }

        }

        private void frmFader_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the owned configuration form, then disposes the API object that
            // frmFader_Closing also disposes.
            m_frmConfig.Close();
            m_audioAPI.Dispose();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disabled first so this body runs only once. It then passes this form to the mixer
            // form and shows it.
            timer2.Enabled = false;
            m_frmMixer.formMain = this;
            m_frmMixer.Show();
        }

        /// <summary>
        /// Turns the mixer's on-screen display on or off to match the checkbox. The third argument
        /// is false in both cases.
        /// </summary>
        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEnable.Checked)
            {
                m_audioAPI.DisplayVideoMixer.OSDEnable(m_nMixerUniqueID, true, false);
            }
            else
            {
                m_audioAPI.DisplayVideoMixer.OSDEnable(m_nMixerUniqueID, false, false);
            }
        }

        /// <summary>
        /// Applies the setting to both players at once. Players that load an item later get it
        /// again from the LoadedItemFromPlayListSync case.
        /// </summary>
        private void checkBoxKeepAspectRatio_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxKeepAspectRatio.Checked)
            {
                m_audioAPI.DisplayVideoPlayer.VideoStreamKeepAspectRatio(Player_1, true);
                m_audioAPI.DisplayVideoPlayer.VideoStreamKeepAspectRatio(Player_2, true);
                m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSetIdeal(m_nMixerUniqueID, Player_1);
                m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSetIdeal(m_nMixerUniqueID, Player_2);
            }
            else
            {
                m_audioAPI.DisplayVideoPlayer.VideoStreamKeepAspectRatio(Player_1, false);
                m_audioAPI.DisplayVideoPlayer.VideoStreamKeepAspectRatio(Player_2, false);
                m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSet(m_nMixerUniqueID, Player_1, 0, 0, 100, 100);
                m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSet(m_nMixerUniqueID, Player_2, 0, 0, 100, 100);
            }
        }

        /// <summary>
        /// Stops the shared playlist on Player_1, resets the mixer and hides this button again.
        /// buttonStart is left as it is, so a new manual fade can be started.
        /// </summary>
        private void buttonStopPlaylist_Click(object sender, EventArgs e)
        {
            m_audioAPI.PlayListStop(Player_1, true);
            m_audioAPI.DisplayVideoMixer.Reset(m_nMixerUniqueID);
            buttonStopPlaylist.Visible = false;
        }
        #endregion Methods 
    }
}
