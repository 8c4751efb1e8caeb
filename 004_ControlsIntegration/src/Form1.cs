namespace ControlsIntegration
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.Threading;

	using AudioDjStudioApi;
	using AudioSoundRecorderApi;
	using AudioSoundEditorApi;

	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.PictureBox pictureBox1;
		public System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelVuMeterRightRec;
		private System.Windows.Forms.Label labelVuMeterLeftRec;
		private System.Windows.Forms.Label labelVuMeterRightPlayer;
		private System.Windows.Forms.Label labelVuMeterLeftPlayer;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button buttonStartRecording;
		private System.Windows.Forms.Button buttonStopRecording;
		private System.Windows.Forms.Button buttonPlaySoundRec;
		private System.Windows.Forms.Button buttonPlaySelRec;
		private System.Windows.Forms.Button buttonStopSoundRec;
		private System.Windows.Forms.Button buttonStopSoundEdit;
		private System.Windows.Forms.Button buttonPlaySelEdit;
		private System.Windows.Forms.Button buttonPlaySoundEdit;
		private System.Windows.Forms.Button buttonEditorVolumeDouble;
		private System.Windows.Forms.Button buttonEditorVolumeHalf;
		private System.Windows.Forms.Timer timerRecordingDone;
		private System.Windows.Forms.Timer timerEditorLoaded;
		private System.Windows.Forms.Timer timerWaveformEditor;
		private System.Windows.Forms.Timer timerWaveformRec;
		private System.Windows.Forms.Timer timerPlayback;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Handles of the four bars returned by GraphicBarsManager.Create. All four are driven
		/// through the recorder API, including the two player meters.
		/// </summary>
		private IntPtr m_hWndVuMeterLeftRec;
		private IntPtr m_hWndVuMeterRightRec;
		private IntPtr m_hWndVuMeterLeftPlayer;
		private IntPtr m_hWndVuMeterRightPlayer;

		/// <summary>
		/// Both -1 means OnEditStart saved no selection to restore after an edit.
		/// </summary>
		private int m_nPreviousBeginSelectionInMs = -1;
		private int m_nPreviousEndSelectionInMs = -1;

		/// <summary>
		/// Ids returned by GraphicItemVerticalLineAdd, used to show, hide and move the position
		/// markers.
		/// </summary>
		private Int16 m_idRecVertLine;
		private Int16 m_idEdtVertLine;

		//API objects
		AudioDjStudioApiObj m_audioDjAPI = new AudioDjStudioApiObj(); //To control players.
		AudioSoundRecorderApiObj m_audioRecorderAPI = new AudioSoundRecorderApiObj(); //To control recording.
		AudioSoundEditorApiObj m_audioEditorAPI = new AudioSoundEditorApiObj(); //To control editing.

		//Management of the campulsory callbacks.
		private AudioDjStudioApi.CallbackForPlayersEvents addrCallbackForPlayersEvents;
		/// <summary>
		/// These delegates are kept in fields so they stay reachable for as long as the components
		/// may call them; a delegate held only by a local could be collected while still
		/// registered.
		/// </summary>
		private AudioSoundRecorderApi.CallbackForRecorderEvents addrRecorderCallback;
		private AudioSoundRecorderApi.CallbackVuMeterValueChange addrCallbackVuMeterValueChange;
		private AudioSoundRecorderApi.CallbackWaveformAnalyzerSelection addrWaveformSelectionChange;
		private AudioSoundRecorderApi.CallbackWaveformAnalyzerMouseNotif addrWaveformMouseNotif;
		private AudioSoundEditorApi.CallbackWaveformAnalyzerSelection addrWaveformSelectionChangeEdt;
		private AudioSoundEditorApi.CallbackWaveformAnalyzerMouseNotif  addrWaveformMouseNotifEdt;
		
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelVuMeterRightRec = new System.Windows.Forms.Label();
			this.labelVuMeterLeftRec = new System.Windows.Forms.Label();
			this.labelVuMeterRightPlayer = new System.Windows.Forms.Label();
			this.labelVuMeterLeftPlayer = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonStopRecording = new System.Windows.Forms.Button();
			this.buttonStartRecording = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonStopSoundRec = new System.Windows.Forms.Button();
			this.buttonPlaySelRec = new System.Windows.Forms.Button();
			this.buttonPlaySoundRec = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.buttonStopSoundEdit = new System.Windows.Forms.Button();
			this.buttonPlaySelEdit = new System.Windows.Forms.Button();
			this.buttonPlaySoundEdit = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.buttonEditorVolumeHalf = new System.Windows.Forms.Button();
			this.buttonEditorVolumeDouble = new System.Windows.Forms.Button();
			this.timerRecordingDone = new System.Windows.Forms.Timer(this.components);
			this.timerEditorLoaded = new System.Windows.Forms.Timer(this.components);
			this.timerWaveformEditor = new System.Windows.Forms.Timer(this.components);
			this.timerWaveformRec = new System.Windows.Forms.Timer(this.components);
			this.timerPlayback = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Black;
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Default;
			this.pictureBox1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pictureBox1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.pictureBox1.Location = new System.Drawing.Point(8, 200);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.pictureBox1.Size = new System.Drawing.Size(600, 88);
			this.pictureBox1.TabIndex = 14;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Black;
			this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Default;
			this.pictureBox2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pictureBox2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.pictureBox2.Location = new System.Drawing.Point(8, 88);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.pictureBox2.Size = new System.Drawing.Size(600, 88);
			this.pictureBox2.TabIndex = 15;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Visible = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(600, 56);
			this.label1.TabIndex = 16;
			this.label1.Text = "The following sample code shows the \'double\' integration of audio controls.\r\nHere" +
				" we integrate a recorder with its own player, and a player linked to an editor" +
				" (hit the buttons to hear what happens).";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 17;
			this.label2.Text = "Recording session waveform";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 184);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 16);
			this.label3.TabIndex = 18;
			this.label3.Text = "Editing session waveform";
			// 
			// labelVuMeterRightRec
			// 
			this.labelVuMeterRightRec.BackColor = System.Drawing.Color.Black;
			this.labelVuMeterRightRec.Location = new System.Drawing.Point(8, 316);
			this.labelVuMeterRightRec.Name = "labelVuMeterRightRec";
			this.labelVuMeterRightRec.Size = new System.Drawing.Size(288, 20);
			this.labelVuMeterRightRec.TabIndex = 23;
			// 
			// labelVuMeterLeftRec
			// 
			this.labelVuMeterLeftRec.BackColor = System.Drawing.Color.Black;
			this.labelVuMeterLeftRec.Location = new System.Drawing.Point(8, 296);
			this.labelVuMeterLeftRec.Name = "labelVuMeterLeftRec";
			this.labelVuMeterLeftRec.Size = new System.Drawing.Size(288, 20);
			this.labelVuMeterLeftRec.TabIndex = 22;
			// 
			// labelVuMeterRightPlayer
			// 
			this.labelVuMeterRightPlayer.BackColor = System.Drawing.Color.Black;
			this.labelVuMeterRightPlayer.Location = new System.Drawing.Point(320, 316);
			this.labelVuMeterRightPlayer.Name = "labelVuMeterRightPlayer";
			this.labelVuMeterRightPlayer.Size = new System.Drawing.Size(288, 20);
			this.labelVuMeterRightPlayer.TabIndex = 25;
			// 
			// labelVuMeterLeftPlayer
			// 
			this.labelVuMeterLeftPlayer.BackColor = System.Drawing.Color.Black;
			this.labelVuMeterLeftPlayer.Location = new System.Drawing.Point(320, 296);
			this.labelVuMeterLeftPlayer.Name = "labelVuMeterLeftPlayer";
			this.labelVuMeterLeftPlayer.Size = new System.Drawing.Size(288, 20);
			this.labelVuMeterLeftPlayer.TabIndex = 24;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonStopRecording);
			this.groupBox1.Controls.Add(this.buttonStartRecording);
			this.groupBox1.Location = new System.Drawing.Point(8, 352);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(112, 128);
			this.groupBox1.TabIndex = 26;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Recorder actions";
			// 
			// buttonStopRecording
			// 
			this.buttonStopRecording.Location = new System.Drawing.Point(16, 56);
			this.buttonStopRecording.Name = "buttonStopRecording";
			this.buttonStopRecording.Size = new System.Drawing.Size(80, 24);
			this.buttonStopRecording.TabIndex = 1;
			this.buttonStopRecording.Text = "Stop";
			this.buttonStopRecording.Click += new System.EventHandler(this.buttonStopRecording_Click);
			// 
			// buttonStartRecording
			// 
			this.buttonStartRecording.Location = new System.Drawing.Point(16, 24);
			this.buttonStartRecording.Name = "buttonStartRecording";
			this.buttonStartRecording.Size = new System.Drawing.Size(80, 24);
			this.buttonStartRecording.TabIndex = 0;
			this.buttonStartRecording.Text = "Start";
			this.buttonStartRecording.Click += new System.EventHandler(this.buttonStartRecording_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonStopSoundRec);
			this.groupBox2.Controls.Add(this.buttonPlaySelRec);
			this.groupBox2.Controls.Add(this.buttonPlaySoundRec);
			this.groupBox2.Location = new System.Drawing.Point(128, 352);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(144, 128);
			this.groupBox2.TabIndex = 27;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Player linked to recorder";
			// 
			// buttonStopSoundRec
			// 
			this.buttonStopSoundRec.Location = new System.Drawing.Point(24, 88);
			this.buttonStopSoundRec.Name = "buttonStopSoundRec";
			this.buttonStopSoundRec.Size = new System.Drawing.Size(96, 24);
			this.buttonStopSoundRec.TabIndex = 2;
			this.buttonStopSoundRec.Text = "Stop";
			this.buttonStopSoundRec.Click += new System.EventHandler(this.buttonStopSoundRec_Click);
			// 
			// buttonPlaySelRec
			// 
			this.buttonPlaySelRec.Enabled = false;
			this.buttonPlaySelRec.Location = new System.Drawing.Point(24, 56);
			this.buttonPlaySelRec.Name = "buttonPlaySelRec";
			this.buttonPlaySelRec.Size = new System.Drawing.Size(96, 24);
			this.buttonPlaySelRec.TabIndex = 1;
			this.buttonPlaySelRec.Text = "Play selection";
			this.buttonPlaySelRec.Click += new System.EventHandler(this.buttonPlaySelRec_Click);
			// 
			// buttonPlaySoundRec
			// 
			this.buttonPlaySoundRec.Location = new System.Drawing.Point(24, 24);
			this.buttonPlaySoundRec.Name = "buttonPlaySoundRec";
			this.buttonPlaySoundRec.Size = new System.Drawing.Size(96, 24);
			this.buttonPlaySoundRec.TabIndex = 0;
			this.buttonPlaySoundRec.Text = "Play";
			this.buttonPlaySoundRec.Click += new System.EventHandler(this.buttonPlaySoundRec_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.buttonStopSoundEdit);
			this.groupBox3.Controls.Add(this.buttonPlaySelEdit);
			this.groupBox3.Controls.Add(this.buttonPlaySoundEdit);
			this.groupBox3.Location = new System.Drawing.Point(464, 352);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(144, 128);
			this.groupBox3.TabIndex = 29;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Player linked to editor";
			// 
			// buttonStopSoundEdit
			// 
			this.buttonStopSoundEdit.Location = new System.Drawing.Point(24, 88);
			this.buttonStopSoundEdit.Name = "buttonStopSoundEdit";
			this.buttonStopSoundEdit.Size = new System.Drawing.Size(96, 24);
			this.buttonStopSoundEdit.TabIndex = 5;
			this.buttonStopSoundEdit.Text = "Stop";
			this.buttonStopSoundEdit.Click += new System.EventHandler(this.buttonStopSoundEdit_Click);
			// 
			// buttonPlaySelEdit
			// 
			this.buttonPlaySelEdit.Enabled = false;
			this.buttonPlaySelEdit.Location = new System.Drawing.Point(24, 56);
			this.buttonPlaySelEdit.Name = "buttonPlaySelEdit";
			this.buttonPlaySelEdit.Size = new System.Drawing.Size(96, 24);
			this.buttonPlaySelEdit.TabIndex = 4;
			this.buttonPlaySelEdit.Text = "Play selection";
			this.buttonPlaySelEdit.Click += new System.EventHandler(this.buttonPlaySelEdit_Click);
			// 
			// buttonPlaySoundEdit
			// 
			this.buttonPlaySoundEdit.Location = new System.Drawing.Point(24, 24);
			this.buttonPlaySoundEdit.Name = "buttonPlaySoundEdit";
			this.buttonPlaySoundEdit.Size = new System.Drawing.Size(96, 24);
			this.buttonPlaySoundEdit.TabIndex = 3;
			this.buttonPlaySoundEdit.Text = "Play";
			this.buttonPlaySoundEdit.Click += new System.EventHandler(this.buttonPlaySoundEdit_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.buttonEditorVolumeHalf);
			this.groupBox4.Controls.Add(this.buttonEditorVolumeDouble);
			this.groupBox4.Location = new System.Drawing.Point(344, 352);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(112, 128);
			this.groupBox4.TabIndex = 28;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Editor actions";
			// 
			// buttonEditorVolumeHalf
			// 
			this.buttonEditorVolumeHalf.Location = new System.Drawing.Point(16, 56);
			this.buttonEditorVolumeHalf.Name = "buttonEditorVolumeHalf";
			this.buttonEditorVolumeHalf.Size = new System.Drawing.Size(80, 24);
			this.buttonEditorVolumeHalf.TabIndex = 2;
			this.buttonEditorVolumeHalf.Text = "Volume / 2";
			this.buttonEditorVolumeHalf.Click += new System.EventHandler(this.buttonEditorVolumeHalf_Click);
			// 
			// buttonEditorVolumeDouble
			// 
			this.buttonEditorVolumeDouble.Location = new System.Drawing.Point(16, 24);
			this.buttonEditorVolumeDouble.Name = "buttonEditorVolumeDouble";
			this.buttonEditorVolumeDouble.Size = new System.Drawing.Size(80, 24);
			this.buttonEditorVolumeDouble.TabIndex = 1;
			this.buttonEditorVolumeDouble.Text = "Volume * 2";
			this.buttonEditorVolumeDouble.Click += new System.EventHandler(this.buttonEditorVolumeDouble_Click);
			// 
			// timerRecordingDone
			// 
			this.timerRecordingDone.Tick += new System.EventHandler(this.timerRecordingDone_Tick);
			// 
			// timerEditorLoaded
			// 
			this.timerEditorLoaded.Tick += new System.EventHandler(this.timerEditorLoaded_Tick);
			// 
			// timerWaveformEditor
			// 
			this.timerWaveformEditor.Tick += new System.EventHandler(this.timerWaveformEditor_Tick);
			// 
			// timerWaveformRec
			// 
			this.timerWaveformRec.Tick += new System.EventHandler(this.timerWaveformRec_Tick);
			// 
			// timerPlayback
			// 
			this.timerPlayback.Interval = 50;
			this.timerPlayback.Tick += new System.EventHandler(this.timerPlayback_Tick);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(616, 494);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelVuMeterRightPlayer);
			this.Controls.Add(this.labelVuMeterLeftPlayer);
			this.Controls.Add(this.labelVuMeterRightRec);
			this.Controls.Add(this.labelVuMeterLeftRec);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Sample of integration between audio related controls";
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The [STAThread] attribute above gives the single-threaded apartment Windows Forms
			// needs; Run returns only when the form closes.
			Application.Run(new Form1());
		}

		//----------
		//Callbacks that will be called by the components (players, recorder, editor) if some events occur.
		//----------

		//Callback delegate pointer for players.
		delegate void CallbackForPlayersEventsDelegate( enumPlayerEvents nEvent,
														Int16 nPlayer,
														int nData1,
														int nData2, 
														float fData3,
														IntPtr pBufferUnicode,
														int nBufferLength
														);
		private void PlayerCallback(enumPlayerEvents nEvent,
										Int16 nPlayer,
										int nData1,
										int nData2, 
										float fData3,
										IntPtr pBufferUnicode,
										int nBufferLength)
		{
			// Events may arrive on a thread other than the UI thread. Invoke runs this same method
			// again on the UI thread and waits for it, and the return keeps the switch from
			// running a second time on the calling thread.
			if (this.InvokeRequired)
			{
				CallbackForPlayersEventsDelegate d = new CallbackForPlayersEventsDelegate(
					PlayerCallback
					);
				Invoke(d , 
							new object[] { 

			 nEvent,
	         nPlayer, 
	         nData1,
	         nData2,
	         fData3,
	         pBufferUnicode,
	         nBufferLength,
							});
				return;
			}

			switch (nEvent)
			{
				case enumPlayerEvents.PLAYER_EVENT_TRACK_STARTED:
					// One timer serves both markers. A PLAY event from either player enables it,
					// and a STOP from either disables it.
					timerPlayback.Enabled = true;
					// Player 0 plays the recording session and player 1 the editing session, so
					// the index picks which analyzer's marker is shown or hidden.
					if (nPlayer == 0) //Recorder.
						m_audioRecorderAPI.DisplayWaveformAnalyzer.GraphicItemShow(m_idRecVertLine, true);
					if (nPlayer == 1) //Editor.
						m_audioEditorAPI.DisplayWaveformAnalyzer.GraphicItemShow(m_idEdtVertLine, true);
					break;

				case enumPlayerEvents.AUDIOPLAYER_EVENT_SOUNDEVENT_STOP:
					timerPlayback.Enabled = false;
					if (nPlayer == 0) //Recorder.
						m_audioRecorderAPI.DisplayWaveformAnalyzer.GraphicItemShow(m_idRecVertLine, false);
					if (nPlayer == 1) //Editor.
						m_audioEditorAPI.DisplayWaveformAnalyzer.GraphicItemShow(m_idEdtVertLine, false);
					break;

				case enumPlayerEvents.enPlayerEvent_StreamVUMeterProgress:
					// Peak levels from both players land on the same pair of bars. Those bars were
					// made by the recorder's GraphicBarsManager with a 0 to 32767 range.
					m_audioRecorderAPI.GraphicBarsManager.SetValue(m_hWndVuMeterLeftPlayer, nData1);
					m_audioRecorderAPI.GraphicBarsManager.SetValue(m_hWndVuMeterRightPlayer , nData2);
					break;

				default:
					break;
			}
		}

		//Callback delegate pointer for recording
		delegate void RecorderCallbackDelegate(  enumRecorderEvents nEvent, 
												            int nData1, 
												            int nData2,
												            int nDataHigh3,
												            int nDataLow3,
												            int nDataHigh4,
												            int nDataLow4
												            );
		private void RecorderCallback(enumRecorderEvents nEvent, 
										int nData1, 
										int nData2, 
										int nDataHigh3, 
										int nDataLow3, 
										int nDataHigh4, 
										int nDataLow4)
		{
			// Same marshalling as in PlayerCallback: rerun on the UI thread, then return so each
			// event is handled once.
			if (this.InvokeRequired)
			{
				RecorderCallbackDelegate d = new RecorderCallbackDelegate(
							RecorderCallback
							);
				Invoke(d , 
							new object[] { 

			 nEvent,
	         nData1,
	         nData2,
	         nDataHigh3,
	         nDataLow3,
	         nDataHigh4,
	         nDataLow4,							});
				return;
			}
			
			switch (nEvent)
			{
				case enumRecorderEvents.AUDIORECORDER_EVENT_FLUSH:
					// A flush starts a chain of one-shot timers. timerRecordingDone analyses the
					// recording and loads it into the editor, then timerWaveformRec and
					// timerEditorLoaded run, then timerWaveformEditor. Each step waits one tick
					// before the next.
					timerRecordingDone.Enabled = true;
					break;

				default:
					break;
			}
		}

		//Callback delegate pointer for VU-Meters display.
		delegate void VuMeterValueChangeDelegate(Int16 nPeakLeft, Int16 nPeakRight);
		private void VuMeterValueChangeCallback(Int16 nPeakLeft, Int16 nPeakRight)
		{
			// Same marshalling as in PlayerCallback, so the meter bars are only set from the UI
			// thread.
			if (this.InvokeRequired)
			{
				VuMeterValueChangeDelegate d = new VuMeterValueChangeDelegate(
						VuMeterValueChangeCallback
						);
				Invoke(d , new object[] { 
		         nPeakLeft,
		         nPeakRight,
							});
				return;
			}

			m_audioRecorderAPI.GraphicBarsManager.SetValue(m_hWndVuMeterLeftRec, nPeakLeft);
			m_audioRecorderAPI.GraphicBarsManager.SetValue(m_hWndVuMeterRightRec, nPeakRight);
		}

		//Called when the Recorder's analyzer selection changes.
		private void WaveformSelectionChangeCallback(bool bSelectionAvailable, 
			int nBeginPosInMs,
			int nEndPosInMs)
		{
			// A zero-length selection counts as none, so the button is enabled only for a range
			// with some length.
			if(bSelectionAvailable == false || (nEndPosInMs - nBeginPosInMs) == 0)
				buttonPlaySelRec.Enabled = false;
			else
				buttonPlaySelRec.Enabled = true;
		}

		//Called when the Editor's analyzer selection changes.
		private void WaveformSelectionChangeCallbackEdt(bool bSelectionAvailable, 
			int nBeginPosInMs,
			int nEndPosInMs)
		{
			if(bSelectionAvailable == false || (nEndPosInMs - nBeginPosInMs) == 0)
				buttonPlaySelEdit.Enabled = false;
			else
				buttonPlaySelEdit.Enabled = true;
		}

		//Called when mouse events occur on the analyzer.
		private void WaveformAnalyzerMouseNotifCallback(AudioSoundRecorderApi.enumMouseActions nAction,
																				int nFlags,
																				int xPos,
																				int yPos,
																				int nPressPosInPix,
																				int nPressPosInMs)
		{
			//There is no action when mouse events occurs on the waveform.
		}

		private void WaveformAnalyzerMouseNotifCallbackEdt(AudioSoundEditorApi.enumMouseActions nAction,
			int nFlags,
			int xPos,
			int yPos,
			int nPressPosInPix,
			int nPressPosInMs)
		{
		}

		/// <summary>
		/// Common method to Predispose the callback which are manda.tory for beeing notified of some events:
		/// - Is a player end of playing or is it paused.
		/// - Is the recording is ended or has it been auto-stopped or manually stopped.
		/// </summary>
		private void PredisposeCallbacks()
		{
			//Setting the callbacks for playing and recording feedbacks.
			addrCallbackForPlayersEvents = new AudioDjStudioApi.CallbackForPlayersEvents(PlayerCallback);
			m_audioDjAPI.CallbackForPlayersEventsSet(addrCallbackForPlayersEvents);
			addrRecorderCallback = new AudioSoundRecorderApi.CallbackForRecorderEvents(RecorderCallback);
			m_audioRecorderAPI.CallbackForRecorderEventsSet(addrRecorderCallback);

			//Setting the callback which will be used to receive the recorder's VU-Meter values.
			addrCallbackVuMeterValueChange = new AudioSoundRecorderApi.CallbackVuMeterValueChange(VuMeterValueChangeCallback);
			m_audioRecorderAPI.CallbackVuMeterValueChangeSet(addrCallbackVuMeterValueChange);

			//Settings the callback which will be used to receive informations about the recorder's selection.
			addrWaveformSelectionChange = new AudioSoundRecorderApi.CallbackWaveformAnalyzerSelection(WaveformSelectionChangeCallback);
			m_audioRecorderAPI.CallbackWaveformAnalyzerSelectionSet(addrWaveformSelectionChange);

			//Settings the callback which will be used to receive informations about the editor's selection.
			addrWaveformSelectionChangeEdt = new AudioSoundEditorApi.CallbackWaveformAnalyzerSelection(WaveformSelectionChangeCallbackEdt);
			m_audioEditorAPI.CallbackWaveformAnalyzerSelectionSet(addrWaveformSelectionChangeEdt);
	
			//Callbacks used to be informed of user actions in the analyzers
			//to implement your own mouse interactions.
			addrWaveformMouseNotif = new AudioSoundRecorderApi.CallbackWaveformAnalyzerMouseNotif(WaveformAnalyzerMouseNotifCallback);
			m_audioRecorderAPI.CallbackWaveformAnalyzerMouseNotifSet(addrWaveformMouseNotif);
			addrWaveformMouseNotifEdt = new AudioSoundEditorApi.CallbackWaveformAnalyzerMouseNotif(WaveformAnalyzerMouseNotifCallbackEdt);
			m_audioEditorAPI.CallbackWaveformAnalyzerMouseNotifSet(addrWaveformMouseNotifEdt);
		}

		/// <summary>
		/// Creates a VU-Meter display and link it to the recorder.
		/// </summary>
		/// <param name="ctrlPosition">The position/size of the VU-Meter will take the defined window position/size.</param>
		/// <returns></returns>
		private IntPtr CreateRecorderVuMeter(System.Windows.Forms.Label ctrlPosition)
		{
			// The label only reserves the space; the bars are created on the form at the label's
			// bounds. The 0 to 32767 range covers the largest Int16 peak that
			// VuMeterValueChangeCallback can pass.
			IntPtr hwndVuMeter = m_audioRecorderAPI.GraphicBarsManager.Create(
				Handle,
				ctrlPosition.Left,
				ctrlPosition.Top,
				ctrlPosition.Width,
				ctrlPosition.Height,
				BackColor
				);

			//Setting the VU-Meter scale (0 / 32767).
			m_audioRecorderAPI.GraphicBarsManager.SetRange(hwndVuMeter, 0 , 32767);

			return hwndVuMeter;
		}

		/// <summary>
		/// Creates a VU-Meter display and link it to the player.
		/// </summary>
		/// <param name="ctrlPosition">The position/size of the VU-Meter will take the defined window position/size.</param>
		/// <returns></returns>
		private IntPtr CreatePlayerVuMeter(System.Windows.Forms.Label ctrlPosition)
		{
			// Same as CreateRecorderVuMeter, including the use of the recorder's
			// GraphicBarsManager. The player meters differ only in where they sit and which
			// callback feeds them.
			IntPtr hwndVuMeter = m_audioRecorderAPI.GraphicBarsManager.Create(
				Handle,
				ctrlPosition.Left,
				ctrlPosition.Top,
				ctrlPosition.Width,
				ctrlPosition.Height,
				BackColor
				);

			//Setting the VU-Meter scale (0 / 32767).
			m_audioRecorderAPI.GraphicBarsManager.SetRange(hwndVuMeter, 0, 32767);

			return hwndVuMeter;
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			//no input or output? exit.
			int nOut = m_audioDjAPI.GetOutputDevicesCount();
			if(nOut==0) 
			{
				MessageBox.Show("No output device detected and/or connected: the program will now close. If you are running under Windows Vista or higher, jack-sensing could disable an existing sound card if no speaker is physically connected so, if you are sure that a sound card is installed, try to plug a couple of speakers into the sound card before launching again this program.");
		    Close();
				return;
			}

			Int16 nIn = m_audioRecorderAPI.GetInputDevicesCount();
			if(nIn==0) 
			{  
				MessageBox.Show("No input device detected and/or connected: the program will now close. Please, try to plug a microphone into the sound card or an external audio device into the Line-In before launching again the program.");
		    Close();
				return;
			}
			//Initialize and activate sound system.
			m_audioDjAPI.InitSoundSystem(2, 0, 0, 0, 0);

			//Initialize the recording system.
			m_audioRecorderAPI.InitRecordingSystem();

			//Initialize the editor.
			m_audioEditorAPI.InitEditor();

			//The mandatory callbacks.
			PredisposeCallbacks();

			//Specify encoding format for recording to wav 44 khz.
			m_audioRecorderAPI.EncodeFormats.ForRecording = AudioSoundRecorderApi.enumEncodingFormats.ENCODEFORMAT_WAV44;

			//--------------------------
			//Creating VU-Meters displays
			//--------------------------
			m_audioDjAPI.DisplayVUMeter.Create(0 , IntPtr.Zero);	//for default player.
			// Indexes 0 and 1 are the same player numbers used by the play buttons, PlayerCallback
			// and timerPlayback_Tick.
			m_audioDjAPI.DisplayVUMeter.Create(1 , IntPtr.Zero);	//for audio editor player.
			m_audioRecorderAPI.DisplayVUMeter.Create(IntPtr.Zero); //for audio recorder.
			
			//Recorder graphicals objects creation
			m_hWndVuMeterLeftRec = this.CreateRecorderVuMeter(labelVuMeterLeftRec);
			m_hWndVuMeterRightRec = this.CreateRecorderVuMeter(labelVuMeterRightRec);

			//Player graphicals objects creation
			m_hWndVuMeterLeftPlayer = this.CreatePlayerVuMeter(labelVuMeterLeftPlayer);
			m_hWndVuMeterRightPlayer = this.CreatePlayerVuMeter(labelVuMeterRightPlayer);

			//--------------------------
			//Creating the Display of the recording/playback session
			//--------------------------
			
			//Recorder WaveformAnalyzer
			m_audioRecorderAPI.DisplayWaveformAnalyzer.Create(Handle,
				pictureBox2.Left,
				pictureBox2.Top,
				pictureBox2.Width,
				pictureBox2.Height,
				BackColor
				);

			//Getting default settings.
			AudioSoundRecorderApi.WANALYZER_SCROLLBARS_SETTINGS ws = new AudioSoundRecorderApi.WANALYZER_SCROLLBARS_SETTINGS();
			AudioSoundRecorderApi.WANALYZER_WAVEFORM_SETTINGS parms = new AudioSoundRecorderApi.WANALYZER_WAVEFORM_SETTINGS();
			AudioSoundRecorderApi.WANALYZER_RULERS_SETTINGS rs = new AudioSoundRecorderApi.WANALYZER_RULERS_SETTINGS();
			// Settings are read first and written back after a few changes, so every field not
			// touched below keeps the value that was read.
			m_audioRecorderAPI.DisplayWaveformAnalyzer.SettingsScrollbarsGet(ref ws);
			m_audioRecorderAPI.DisplayWaveformAnalyzer.SettingsWaveGet(ref parms);
			Font fonts = new Font("Arial", 10);
			m_audioRecorderAPI.DisplayWaveformAnalyzer.SettingsRulersGet(ref rs, ref fonts);

			//Changing some settings.
			rs.bVisibleLeft = false;
			rs.bVisibleRight = false;
			rs.bTicksTop = false;
			ws.bVisibleBottom = false;
			ws.bVisibleTop = false;
			parms.nStereoVisualizationMode = AudioSoundRecorderApi.enumWaveformStereoModes.STEREOMODE_BOTH_CHANNELS_OVERLAPPED_LEFTCHANNELONTOP;
			
			//Settings applying.
			m_audioRecorderAPI.DisplayWaveformAnalyzer.SettingsScrollbarsSet(ws);
			m_audioRecorderAPI.DisplayWaveformAnalyzer.SettingsWaveSet(parms);
			m_audioRecorderAPI.DisplayWaveformAnalyzer.SettingsRulersSet(rs, fonts);

			//Adding a vertical line graphic item (Will attempt to track player position).
			AudioSoundRecorderApi.WANALYZER_VERTICAL_LINE  oVert = new AudioSoundRecorderApi.WANALYZER_VERTICAL_LINE();
			oVert.color = Color.White;
			oVert.nDashStyle = AudioSoundRecorderApi.enumWaveformLineDashStyles.LINESTYLE_DASHED;
			oVert.nWidth = 1;
			// The returned id is how PlayerCallback and timerPlayback_Tick show, hide and move
			// this marker. It stays hidden until player 0 sends PLAY.
			m_idRecVertLine = m_audioRecorderAPI.DisplayWaveformAnalyzer.GraphicItemVerticalLineAdd("", "", 0, oVert);
			m_audioRecorderAPI.DisplayWaveformAnalyzer.GraphicItemShow(m_idRecVertLine, false);

			//Editor WaveformAnalyzer
			m_audioEditorAPI.DisplayWaveformAnalyzer.Create(Handle,
				pictureBox1.Left,
				pictureBox1.Top,
				pictureBox1.Width,
				pictureBox1.Height,
				BackColor
				);

			//Getting default settings.
			AudioSoundEditorApi.WANALYZER_SCROLLBARS_SETTINGS wseditor = new AudioSoundEditorApi.WANALYZER_SCROLLBARS_SETTINGS();
			AudioSoundEditorApi.WANALYZER_WAVEFORM_SETTINGS parmseditor = new AudioSoundEditorApi.WANALYZER_WAVEFORM_SETTINGS();
			AudioSoundEditorApi.WANALYZER_RULERS_SETTINGS rseditor = new AudioSoundEditorApi.WANALYZER_RULERS_SETTINGS();
			m_audioEditorAPI.DisplayWaveformAnalyzer.SettingsScrollbarsGet(ref wseditor);
			m_audioEditorAPI.DisplayWaveformAnalyzer.SettingsWaveGet(ref parmseditor);
			m_audioEditorAPI.DisplayWaveformAnalyzer.SettingsRulersGet(ref rseditor, ref fonts);

			//Changing some settings.
			rseditor.bVisibleLeft = false;
			rseditor.bVisibleRight = false;
			rseditor.bTicksTop = false;
			wseditor.bVisibleBottom = false;
			wseditor.bVisibleTop = false;
			parmseditor.nStereoVisualizationMode = AudioSoundEditorApi.enumWaveformStereoModes.STEREOMODE_BOTH_CHANNELS_OVERLAPPED_LEFTCHANNELONTOP;
			
			//Settings applying.
			m_audioEditorAPI.DisplayWaveformAnalyzer.SettingsScrollbarsSet(wseditor);
			m_audioEditorAPI.DisplayWaveformAnalyzer.SettingsWaveSet(parmseditor);
			m_audioEditorAPI.DisplayWaveformAnalyzer.SettingsRulersSet(rseditor, fonts);

			//Adding a vertical line graphic item (Will attempt to track player position).
			AudioSoundEditorApi.WANALYZER_VERTICAL_LINE  oVertEditor = new AudioSoundEditorApi.WANALYZER_VERTICAL_LINE();
			oVertEditor.color = Color.White;
			oVertEditor.nDashStyle = AudioSoundEditorApi.enumWaveformLineDashStyles.LINESTYLE_DASHED;
			oVertEditor.nWidth = 1;
			// Editor counterpart of m_idRecVertLine, shown, hidden and moved for player 1.
			m_idEdtVertLine = m_audioEditorAPI.DisplayWaveformAnalyzer.GraphicItemVerticalLineAdd("", "", 0, oVertEditor);
			m_audioEditorAPI.DisplayWaveformAnalyzer.GraphicItemShow(m_idEdtVertLine, false);
		}

		//----------
		//Callback of the recorder functionalities.
		//----------

		/// <summary>
		/// Start recording from the input device
		/// </summary>
		private void buttonStartRecording_Click(object sender, System.EventArgs e)
		{
			//setting mode to audio
			m_audioRecorderAPI.SetRecordingMode(enumRecordingModes.RECORDING_AUDIO_CAPTURE);
			m_audioRecorderAPI.StartFromDirectSoundDevice(0, -1, "");		
		}

		private void buttonStopRecording_Click(object sender, System.EventArgs e)
		{
			m_audioRecorderAPI.Stop(); //stop any operation, including recording
		}

		//Used to playback the full recorded sound.
		private void buttonPlaySoundRec_Click(object sender, System.EventArgs e)
		{
			//Link the recorded session to the player.
			m_audioDjAPI.LoadSoundFromRecordingSession(0, m_audioRecorderAPI.Handle);
			//Play full sound.
			m_audioDjAPI.PlaySound(0);
		}

		//Used to playback the selected part of the sound (displayed in blue in the "recording session waveform").
		private void buttonPlaySelRec_Click(object sender, System.EventArgs e)
		{
			//Link the recorded session to the player.
			m_audioDjAPI.LoadSoundFromRecordingSession(0, m_audioRecorderAPI.Handle);
			
			bool bSelAvailable = false;
			Int32 nBeginInMs = 0, nEndInMs = 0;
			
			m_audioRecorderAPI.DisplayWaveformAnalyzer.GetSelection(ref bSelAvailable,
				ref nBeginInMs,
				ref nEndInMs);
			
			// When nothing is selected, the session is still loaded into player 0 but nothing
			// plays.
			if(bSelAvailable == true)
			{
				//Play only the selected part.
				m_audioDjAPI.PlaySoundRange(0, nBeginInMs, nEndInMs);
			}
		}

		//Stop recorded sound playback.
		private void buttonStopSoundRec_Click(object sender, System.EventArgs e)
		{
			m_audioDjAPI.StopSound(0);
		}

		//pre-edition sequence.
		private void OnEditStart()
		{
			//Update the selection in case of multiple edition applied to the same sound.
			bool bSelAvailable = false;
			Int32 nBeginInMs = 0, nEndInMs = 0;
			
			// The selection is saved before the edit so timerWaveformEditor_Tick can set it again
			// once the edited sound has been reanalysed and redisplayed.
			m_audioEditorAPI.DisplayWaveformAnalyzer.GetSelection(ref bSelAvailable,
				ref nBeginInMs,
				ref nEndInMs);
			
			   //get current selection
			if(bSelAvailable == true && (nEndInMs - nBeginInMs) != 0)
			{
				//Backup selection (in case of multiple volume edition).
				m_nPreviousBeginSelectionInMs = nBeginInMs;
				m_nPreviousEndSelectionInMs = nEndInMs;
			}
			else			
			{
				// A pair of -1 values is what timerWaveformEditor_Tick checks for "nothing to
				// restore". A zero-length selection is stored the same way.
				m_nPreviousBeginSelectionInMs = -1;//No selection.
				m_nPreviousEndSelectionInMs = -1;//No selection.
			}
		}

		/// <summary>
		/// Applies a volume change to the edited sound.
		/// </summary>
		private void buttonEditorVolumeDouble_Click(object sender, System.EventArgs e)
		{
			//Update the selection in case of multiple edition applied to the same sound.  
		   bool bSelAvailable = false;
			Int32 nBeginInMs = 0, nEndInMs = 0;
			
			m_audioEditorAPI.DisplayWaveformAnalyzer.GetSelection(ref bSelAvailable,
				ref nBeginInMs,
				ref nEndInMs);


			// The percent scale applies to the current samples. Two presses of Volume * 2 leave
			// the level at 400% of where it started, and Volume * 2 followed by Volume / 2 gives
			// 200% × 50% = 100%.
			if(bSelAvailable == false)
			{
				//If no selection, apply to the full sound.
				nBeginInMs = 0; nEndInMs = -1;
			}

			//Edition backups.
			OnEditStart();

			//applies on the whole document or only the selected part?
			m_audioEditorAPI.Effects.VolumeFlatApply(nBeginInMs,
				nEndInMs,
				AudioSoundEditorApi.enumChannels.CHANNELS_BOTH,
				200.0f,//dynamic will be multiplied by 2
				AudioSoundEditorApi.enumVolumeScales.SCALE_PERCENT);

			//Reload the edited session in the waveform analyzer.
			timerEditorLoaded.Enabled = true;
		}

		//Called when the "volume/2" is hit.
		private void buttonEditorVolumeHalf_Click(object sender, System.EventArgs e)
		{
			//Update the selection in case of multiple edition applied to the same sound.
			bool bSelAvailable = false;
			Int32 nBeginInMs = 0, nEndInMs = 0;
			
			m_audioEditorAPI.DisplayWaveformAnalyzer.GetSelection(ref bSelAvailable,
				ref nBeginInMs,
				ref nEndInMs);


			// Same range rule as the Volume * 2 handler: with no selection, 0 to -1 covers the
			// whole sound.
			if(bSelAvailable == false)
			{
			   //If no selection, apply to the full sound.
				nBeginInMs = 0; nEndInMs = -1;
			}

			//Edition backups.
			OnEditStart();

			//Attempt to modify the volume of the selected part.
			m_audioEditorAPI.Effects.VolumeFlatApply(nBeginInMs,
				nEndInMs,
				AudioSoundEditorApi.enumChannels.CHANNELS_BOTH,
				50.0f,//dynamic will be divided by 2
				AudioSoundEditorApi.enumVolumeScales.SCALE_PERCENT);

			//Reload the edited session in the waveform analyzer.
			timerEditorLoaded.Enabled = true;
		}

		//Used to playback the full edited sound.
		private void buttonPlaySoundEdit_Click(object sender, System.EventArgs e)
		{
			//Link the edited session to the player.
			m_audioDjAPI.LoadSoundFromEditingSession(1, m_audioEditorAPI.Handle);

			//Play full sound.
			m_audioDjAPI.PlaySound(1);
		}

		//Used to playback the selected part of the sound (displayed in blue in the "editing session waveform").
		private void buttonPlaySelEdit_Click(object sender, System.EventArgs e)
		{
			//Link the edited session to the player.
			m_audioDjAPI.LoadSoundFromEditingSession(1, m_audioEditorAPI.Handle);

			bool bSelAvailable = false;
			Int32 nBeginInMs = 0, nEndInMs= 0;
			
			m_audioEditorAPI.DisplayWaveformAnalyzer.GetSelection(ref bSelAvailable,
				ref nBeginInMs,
				ref nEndInMs);

			if(bSelAvailable == true)
			{
				//Play the selection.
				m_audioDjAPI.PlaySoundRange(1, nBeginInMs, nEndInMs);
			}
		}


		private void buttonStopSoundEdit_Click(object sender, System.EventArgs e)
		{
			//Stop playback of the edited session.
			m_audioDjAPI.StopSound(1);
		}

		//#1. Wait the Editor is ready to analyze the edited session...
		private void timerEditorLoaded_Tick(object sender, System.EventArgs e)
		{
			//#2. So analyze the session.
			timerEditorLoaded.Enabled = false;
			// The editor's analysis starts one tick after the load or edit was requested.
			m_audioEditorAPI.DisplayWaveformAnalyzer.AnalyzeFullSound();

			//#3. Wait for then.
			timerWaveformEditor.Enabled = true;
		}

		//#4. So display the whole waveform, and restore selection (if multiple edition).
		private void timerWaveformEditor_Tick(object sender, System.EventArgs e)
		{
			//#5. So display the whole audio waveform
			timerWaveformEditor.Enabled = false;
			// 0 to -1 shows the whole sound. -1 is the same end value the volume handlers pass
			// when nothing is selected.
			m_audioEditorAPI.DisplayWaveformAnalyzer.SetDisplayRange(0, -1);

			// Only a pair saved by OnEditStart is restored; -1 in either field means none was
			// saved.
			if(m_nPreviousBeginSelectionInMs != -1 
				&& m_nPreviousEndSelectionInMs!= -1)
			{
				m_audioEditorAPI.DisplayWaveformAnalyzer.SetSelection(true, 
																		m_nPreviousBeginSelectionInMs,
																		m_nPreviousEndSelectionInMs);
			}
		}


		//#1.
		private void timerRecordingDone_Tick(object sender, System.EventArgs e)
		{
			//#2. So analyze the recorded session in the Recorder.
			timerRecordingDone.Enabled = false;
			// Each stage disables its own timer before doing its work, so it runs once per arming.
			// These timers keep the default 100 ms interval, so each step follows the one before
			// by about 100 ms.
			m_audioRecorderAPI.DisplayWaveformAnalyzer.AnalyzeFullSound();

			//#3. Wait for displaying.
			timerWaveformRec.Enabled = true;

			//#4. Load the session in the editor.
			m_nPreviousBeginSelectionInMs = -1;
			m_nPreviousEndSelectionInMs = -1;
			// The saved selection is cleared just above so timerWaveformEditor_Tick does not
			// reapply a selection from the previous recording to this one.
			m_audioEditorAPI.LoadSoundFromRecordingSession(m_audioRecorderAPI.Handle);
			timerEditorLoaded.Enabled = true;
		}

		//#4.
		private void timerWaveformRec_Tick(object sender, System.EventArgs e)
		{
			//#5. Display the recorded session in the Recorder.
			timerWaveformRec.Enabled = false;
			// 0 to -1 shows the full recording once its analysis has had a tick to run.
			m_audioRecorderAPI.DisplayWaveformAnalyzer.SetDisplayRange(0, -1);
		}

		//Called every 50 ms when a player is playing,
		//to keep dynamic waveform's playing tracker refreshed.
		private void timerPlayback_Tick(object sender, System.EventArgs e)
		{
			// One variable serves both players; each SoundPositionGet overwrites it before use.
			// The int casts below truncate, so 1523.8 ms becomes 1523. Start and end get the same
			// value, so the line sits at a single position.
			double currentPosInMs=0;

			//Player #0 is in playing state ?
			if(m_audioDjAPI.GetPlayerStatus(0) == AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_PLAYING)
			{
				//Get the current position.
				m_audioDjAPI.SoundPositionGet(0, 
																ref currentPosInMs,
																false); //in ms.

				//Move the position tracker to the current position.
				m_audioRecorderAPI.DisplayWaveformAnalyzer.GraphicItemHorzPositionSet(m_idRecVertLine, 
																(int)currentPosInMs, 
																(int)currentPosInMs);
			}

			//Player #1 is in playing state ?
			if(m_audioDjAPI.GetPlayerStatus(1) == AudioDjStudioApi.enumPlayerStatus.PLAYER_STATUS_PLAYING)
			{
				//Get the current position.
				m_audioDjAPI.SoundPositionGet(1, 
																ref currentPosInMs,
																false); //in ms.

				//Move the position tracker to the current position.
				m_audioEditorAPI.DisplayWaveformAnalyzer.GraphicItemHorzPositionSet(m_idEdtVertLine, 
																(int)currentPosInMs, 
																(int)currentPosInMs);
			}
		}
	}
}
