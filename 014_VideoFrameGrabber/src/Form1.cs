/*
 * Loads a video into player 0 of a shared AudioDjStudioApi object, shows it inside a label,
 * controls playback, seeking and volume, and grabs frames either to memory HBITMAPs or to image
 * files. Form1_Load starts the sound system, registers PlayerCallback, attaches the video window
 * and builds two VU bars. PlayerCallback, moved onto the UI thread when needed, reacts to load,
 * end and VU-level events, while timer1 polls status and position. The grab button runs one grab
 * between FrameGrabberInit and FrameGrabberExit and shows the results in FormFramesViewer, which
 * receives the same API object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AudioDjStudioApi;

namespace VideoFrameGrabber
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Same signature as PlayerCallback, so the callback can wrap itself in this delegate and
		/// re-run through Control.Invoke.
		/// </summary>
		private delegate void CallbackForPlayersEventsDelegate(enumPlayerEvents nEvent, Int16 nPlayer, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength);

		/// <summary>
		/// A single static instance serves every handler here and is handed to FormFramesViewer;
		/// Form1_FormClosing disposes it.
		/// </summary>
		private static AudioDjStudioApiObj m_audioAPI = new AudioDjStudioApiObj();

		private System.Windows.Forms.Button buttonLoadVideo;
		private System.Windows.Forms.Button buttonPlayVideo;
		private System.Windows.Forms.Button buttonPauseVideo;
		private System.Windows.Forms.Button buttonStopVideo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TrackBar trackBarVolume1;
		private System.Windows.Forms.TrackBar trackBarPosition;
		private System.Windows.Forms.Label labelPosition;
		private System.Windows.Forms.Label labelStatus;

		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Timer timer1;

		private System.Windows.Forms.Label labelMeterLeft;
		private System.Windows.Forms.Label labelMeterRight;
		private System.Windows.Forms.Label labelVideoPosition;
		/// <summary>
		/// Handles returned by CreateVuMeter for the left and right bars, written by the VU-meter
		/// event in PlayerCallback.
		/// </summary>
		private IntPtr m_hWndVuMeterLeft;
		private IntPtr m_hWndVuMeterRight;

		/// <summary>
		/// True from MouseDown to MouseUp on the position slider; while set, timer1_Tick leaves the
		/// slider value alone so it does not pull against the user's drag.
		/// </summary>
		private bool m_bIsSliding;
		/// <summary>
		/// Player status recorded at MouseDown, read at MouseUp to decide whether playback resumes.
		/// </summary>
		private enumPlayerStatus m_nPlayerStatus;
		private System.Windows.Forms.Label labelDuration;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioButtonCurrentFrame;
		private System.Windows.Forms.RadioButton radioButtonFramesNum;
		private System.Windows.Forms.RadioButton radioButtonStopPosition;
		private System.Windows.Forms.ComboBox comboBoxGraphicFormats;
		private Label label4;
		private Label label3;
		private Button buttonBrowseFolder;
		private TextBox textBoxPath;
		private Label label2;
		private RadioButton radioButtonFiles;
		private RadioButton radioButtonMemory;
		private TextBox textBoxFilenamePrefix;
		private Button buttonGrabFrame;
		private FolderBrowserDialog folderBrowserDialog1;
		private Label labelVideoInfo;
		private Label labelVideoCodec;
		/// <summary>
		/// Held in a field rather than a local, so the delegate given to
		/// CallbackForPlayersEventsSet stays referenced for the form's lifetime.
		/// </summary>
		private CallbackForPlayersEvents addrCallbackForPlayersEvents;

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
            this.buttonLoadVideo = new System.Windows.Forms.Button();
            this.buttonPlayVideo = new System.Windows.Forms.Button();
            this.buttonPauseVideo = new System.Windows.Forms.Button();
            this.buttonStopVideo = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.trackBarVolume1 = new System.Windows.Forms.TrackBar();
            this.trackBarPosition = new System.Windows.Forms.TrackBar();
            this.labelDuration = new System.Windows.Forms.Label();
            this.labelPosition = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelMeterLeft = new System.Windows.Forms.Label();
            this.labelMeterRight = new System.Windows.Forms.Label();
            this.labelVideoPosition = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonCurrentFrame = new System.Windows.Forms.RadioButton();
            this.radioButtonFramesNum = new System.Windows.Forms.RadioButton();
            this.radioButtonStopPosition = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxFilenamePrefix = new System.Windows.Forms.TextBox();
            this.comboBoxGraphicFormats = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonBrowseFolder = new System.Windows.Forms.Button();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonFiles = new System.Windows.Forms.RadioButton();
            this.radioButtonMemory = new System.Windows.Forms.RadioButton();
            this.buttonGrabFrame = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.labelVideoInfo = new System.Windows.Forms.Label();
            this.labelVideoCodec = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPosition)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonLoadVideo
            // 
            this.buttonLoadVideo.Location = new System.Drawing.Point(419, 8);
            this.buttonLoadVideo.Name = "buttonLoadVideo";
            this.buttonLoadVideo.Size = new System.Drawing.Size(96, 32);
            this.buttonLoadVideo.TabIndex = 1;
            this.buttonLoadVideo.Text = "Load...";
            this.buttonLoadVideo.Click += new System.EventHandler(this.buttonLoadVideo_Click);
            // 
            // buttonPlayVideo
            // 
            this.buttonPlayVideo.Location = new System.Drawing.Point(515, 8);
            this.buttonPlayVideo.Name = "buttonPlayVideo";
            this.buttonPlayVideo.Size = new System.Drawing.Size(96, 32);
            this.buttonPlayVideo.TabIndex = 2;
            this.buttonPlayVideo.Text = "Play";
            this.buttonPlayVideo.Click += new System.EventHandler(this.buttonPlayVideo_Click);
            // 
            // buttonPauseVideo
            // 
            this.buttonPauseVideo.Location = new System.Drawing.Point(611, 8);
            this.buttonPauseVideo.Name = "buttonPauseVideo";
            this.buttonPauseVideo.Size = new System.Drawing.Size(96, 32);
            this.buttonPauseVideo.TabIndex = 3;
            this.buttonPauseVideo.Text = "Pause";
            this.buttonPauseVideo.Click += new System.EventHandler(this.buttonPauseVideo_Click);
            // 
            // buttonStopVideo
            // 
            this.buttonStopVideo.Location = new System.Drawing.Point(707, 8);
            this.buttonStopVideo.Name = "buttonStopVideo";
            this.buttonStopVideo.Size = new System.Drawing.Size(96, 32);
            this.buttonStopVideo.TabIndex = 4;
            this.buttonStopVideo.Text = "Stop";
            this.buttonStopVideo.Click += new System.EventHandler(this.buttonStopVideo_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(358, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 109;
            this.label1.Text = "Volume";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackBarVolume1
            // 
            this.trackBarVolume1.Location = new System.Drawing.Point(360, 27);
            this.trackBarVolume1.Maximum = 100;
            this.trackBarVolume1.Name = "trackBarVolume1";
            this.trackBarVolume1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarVolume1.Size = new System.Drawing.Size(45, 197);
            this.trackBarVolume1.TabIndex = 108;
            this.trackBarVolume1.TickFrequency = 10;
            this.trackBarVolume1.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarVolume1.Value = 100;
            this.trackBarVolume1.Scroll += new System.EventHandler(this.trackBarVolume1_Scroll);
            // 
            // trackBarPosition
            // 
            this.trackBarPosition.AutoSize = false;
            this.trackBarPosition.Location = new System.Drawing.Point(0, 224);
            this.trackBarPosition.Maximum = 100;
            this.trackBarPosition.Name = "trackBarPosition";
            this.trackBarPosition.Size = new System.Drawing.Size(320, 32);
            this.trackBarPosition.TabIndex = 134;
            this.trackBarPosition.TickFrequency = 5;
            this.trackBarPosition.Scroll += new System.EventHandler(this.trackBarPosition_Scroll);
            this.trackBarPosition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarPosition_MouseDown);
            this.trackBarPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarPosition_MouseUp);
            // 
            // labelDuration
            // 
            this.labelDuration.Location = new System.Drawing.Point(416, 80);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(192, 16);
            this.labelDuration.TabIndex = 141;
            this.labelDuration.Text = "Duration: 00:00:00.000";
            // 
            // labelPosition
            // 
            this.labelPosition.Location = new System.Drawing.Point(416, 103);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new System.Drawing.Size(192, 16);
            this.labelPosition.TabIndex = 143;
            this.labelPosition.Text = "Position: 00:00:00.000";
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(416, 57);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(192, 16);
            this.labelStatus.TabIndex = 144;
            this.labelStatus.Text = "Status:  No video loaded";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelMeterLeft
            // 
            this.labelMeterLeft.BackColor = System.Drawing.Color.Black;
            this.labelMeterLeft.Location = new System.Drawing.Point(310, 8);
            this.labelMeterLeft.Name = "labelMeterLeft";
            this.labelMeterLeft.Size = new System.Drawing.Size(16, 208);
            this.labelMeterLeft.TabIndex = 111;
            // 
            // labelMeterRight
            // 
            this.labelMeterRight.BackColor = System.Drawing.Color.Black;
            this.labelMeterRight.Location = new System.Drawing.Point(323, 8);
            this.labelMeterRight.Name = "labelMeterRight";
            this.labelMeterRight.Size = new System.Drawing.Size(16, 208);
            this.labelMeterRight.TabIndex = 110;
            // 
            // labelVideoPosition
            // 
            this.labelVideoPosition.BackColor = System.Drawing.Color.Black;
            this.labelVideoPosition.Location = new System.Drawing.Point(8, 8);
            this.labelVideoPosition.Name = "labelVideoPosition";
            this.labelVideoPosition.Size = new System.Drawing.Size(296, 208);
            this.labelVideoPosition.TabIndex = 148;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonCurrentFrame);
            this.groupBox1.Controls.Add(this.radioButtonFramesNum);
            this.groupBox1.Controls.Add(this.radioButtonStopPosition);
            this.groupBox1.Location = new System.Drawing.Point(419, 293);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(384, 101);
            this.groupBox1.TabIndex = 149;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Range of frames to grab";
            // 
            // radioButtonCurrentFrame
            // 
            this.radioButtonCurrentFrame.AutoSize = true;
            this.radioButtonCurrentFrame.Checked = true;
            this.radioButtonCurrentFrame.Location = new System.Drawing.Point(25, 74);
            this.radioButtonCurrentFrame.Name = "radioButtonCurrentFrame";
            this.radioButtonCurrentFrame.Size = new System.Drawing.Size(140, 17);
            this.radioButtonCurrentFrame.TabIndex = 3;
            this.radioButtonCurrentFrame.TabStop = true;
            this.radioButtonCurrentFrame.Text = "Grab current frame only";
            this.radioButtonCurrentFrame.UseVisualStyleBackColor = true;
            // 
            // radioButtonFramesNum
            // 
            this.radioButtonFramesNum.AutoSize = true;
            this.radioButtonFramesNum.Location = new System.Drawing.Point(25, 51);
            this.radioButtonFramesNum.Name = "radioButtonFramesNum";
            this.radioButtonFramesNum.Size = new System.Drawing.Size(261, 17);
            this.radioButtonFramesNum.TabIndex = 2;
            this.radioButtonFramesNum.Text = "Grab 20 frames starting from the current position";
            this.radioButtonFramesNum.UseVisualStyleBackColor = true;
            // 
            // radioButtonStopPosition
            // 
            this.radioButtonStopPosition.AutoSize = true;
            this.radioButtonStopPosition.Location = new System.Drawing.Point(25, 28);
            this.radioButtonStopPosition.Name = "radioButtonStopPosition";
            this.radioButtonStopPosition.Size = new System.Drawing.Size(284, 17);
            this.radioButtonStopPosition.TabIndex = 1;
            this.radioButtonStopPosition.Text = "Grab frames from current position to 2 seconds ahead";
            this.radioButtonStopPosition.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxFilenamePrefix);
            this.groupBox2.Controls.Add(this.comboBoxGraphicFormats);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.buttonBrowseFolder);
            this.groupBox2.Controls.Add(this.textBoxPath);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.radioButtonFiles);
            this.groupBox2.Controls.Add(this.radioButtonMemory);
            this.groupBox2.Location = new System.Drawing.Point(11, 263);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(394, 131);
            this.groupBox2.TabIndex = 150;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Grabbed frames destination";
            // 
            // textBoxFilenamePrefix
            // 
            this.textBoxFilenamePrefix.Location = new System.Drawing.Point(285, 98);
            this.textBoxFilenamePrefix.Name = "textBoxFilenamePrefix";
            this.textBoxFilenamePrefix.Size = new System.Drawing.Size(96, 20);
            this.textBoxFilenamePrefix.TabIndex = 8;
            this.textBoxFilenamePrefix.Text = "GrabbedFrame";
            // 
            // comboBoxGraphicFormats
            // 
            this.comboBoxGraphicFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGraphicFormats.FormattingEnabled = true;
            this.comboBoxGraphicFormats.Location = new System.Drawing.Point(283, 51);
            this.comboBoxGraphicFormats.Name = "comboBoxGraphicFormats";
            this.comboBoxGraphicFormats.Size = new System.Drawing.Size(99, 21);
            this.comboBoxGraphicFormats.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(280, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Filename prefix:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(280, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Graphic format:";
            // 
            // buttonBrowseFolder
            // 
            this.buttonBrowseFolder.Location = new System.Drawing.Point(244, 99);
            this.buttonBrowseFolder.Name = "buttonBrowseFolder";
            this.buttonBrowseFolder.Size = new System.Drawing.Size(23, 20);
            this.buttonBrowseFolder.TabIndex = 4;
            this.buttonBrowseFolder.Text = "...";
            this.buttonBrowseFolder.UseVisualStyleBackColor = true;
            this.buttonBrowseFolder.Click += new System.EventHandler(this.buttonBrowseFolder_Click);
            // 
            // textBoxPath
            // 
            this.textBoxPath.Location = new System.Drawing.Point(16, 99);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.Size = new System.Drawing.Size(222, 20);
            this.textBoxPath.TabIndex = 3;
            this.textBoxPath.Text = "C:\\";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Output path:";
            // 
            // radioButtonFiles
            // 
            this.radioButtonFiles.AutoSize = true;
            this.radioButtonFiles.Checked = true;
            this.radioButtonFiles.Location = new System.Drawing.Point(16, 53);
            this.radioButtonFiles.Name = "radioButtonFiles";
            this.radioButtonFiles.Size = new System.Drawing.Size(82, 17);
            this.radioButtonFiles.TabIndex = 1;
            this.radioButtonFiles.TabStop = true;
            this.radioButtonFiles.Text = "Files on disk";
            this.radioButtonFiles.UseVisualStyleBackColor = true;
            this.radioButtonFiles.CheckedChanged += new System.EventHandler(this.radioButtonFiles_CheckedChanged);
            // 
            // radioButtonMemory
            // 
            this.radioButtonMemory.AutoSize = true;
            this.radioButtonMemory.Location = new System.Drawing.Point(16, 30);
            this.radioButtonMemory.Name = "radioButtonMemory";
            this.radioButtonMemory.Size = new System.Drawing.Size(115, 17);
            this.radioButtonMemory.TabIndex = 0;
            this.radioButtonMemory.Text = "Memory HBITMAPs";
            this.radioButtonMemory.UseVisualStyleBackColor = true;
            this.radioButtonMemory.CheckedChanged += new System.EventHandler(this.radioButtonMemory_CheckedChanged);
            // 
            // buttonGrabFrame
            // 
            this.buttonGrabFrame.Enabled = false;
            this.buttonGrabFrame.Location = new System.Drawing.Point(515, 250);
            this.buttonGrabFrame.Name = "buttonGrabFrame";
            this.buttonGrabFrame.Size = new System.Drawing.Size(191, 31);
            this.buttonGrabFrame.TabIndex = 151;
            this.buttonGrabFrame.Text = "Start frames grabbing";
            this.buttonGrabFrame.UseVisualStyleBackColor = true;
            this.buttonGrabFrame.Click += new System.EventHandler(this.buttonGrabFrame_Click);
            // 
            // labelVideoInfo
            // 
            this.labelVideoInfo.AutoSize = true;
            this.labelVideoInfo.Location = new System.Drawing.Point(416, 146);
            this.labelVideoInfo.Name = "labelVideoInfo";
            this.labelVideoInfo.Size = new System.Drawing.Size(65, 13);
            this.labelVideoInfo.TabIndex = 152;
            this.labelVideoInfo.Text = "Video info: -";
            // 
            // labelVideoCodec
            // 
            this.labelVideoCodec.AutoSize = true;
            this.labelVideoCodec.Location = new System.Drawing.Point(416, 126);
            this.labelVideoCodec.Name = "labelVideoCodec";
            this.labelVideoCodec.Size = new System.Drawing.Size(75, 13);
            this.labelVideoCodec.TabIndex = 153;
            this.labelVideoCodec.Text = "Video codec: -";
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(810, 404);
            this.Controls.Add(this.labelVideoCodec);
            this.Controls.Add(this.labelVideoInfo);
            this.Controls.Add(this.buttonGrabFrame);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelVideoPosition);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelPosition);
            this.Controls.Add(this.labelDuration);
            this.Controls.Add(this.trackBarPosition);
            this.Controls.Add(this.labelMeterLeft);
            this.Controls.Add(this.labelMeterRight);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trackBarVolume1);
            this.Controls.Add(this.buttonStopVideo);
            this.Controls.Add(this.buttonPauseVideo);
            this.Controls.Add(this.buttonPlayVideo);
            this.Controls.Add(this.buttonLoadVideo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Video frames grabbing";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPosition)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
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
			Application.Run(new Form1());
		}



		private void PlayerCallback(enumPlayerEvents nEvent, Int16 nPlayer, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength)
		{
			// When the event arrives off the UI thread, the same arguments are re-dispatched
			// synchronously to the UI thread and this call returns, so the switch below only ever
			// touches controls from the UI thread.
			if (this.InvokeRequired)
			{
				CallbackForPlayersEventsDelegate d = new CallbackForPlayersEventsDelegate(PlayerCallback);
				this.Invoke(d, new object[] { nEvent, nPlayer, nData1, nData2, fData3, pBufferUnicode, nBufferLength });
				return;
			}

			switch (nEvent)
			{
				case enumPlayerEvents.EVENT_PLAYER_LOADED:
					// Only a clip with a video stream enables grabbing; otherwise player 0 is
					// closed and the grab button is disabled again.
					if (m_audioAPI.DisplayVideoPlayer.IsVideoStreamAvailable(nPlayer))
					{
						int nPosX = 0, nPosY = 0;
						// The native width and height are written into nPosX and nPosY, giving a
						// label such as "640x480 pixels,  25 fps".
						m_audioAPI.DisplayVideoPlayer.GetNativeSize(nPlayer, ref nPosX, ref nPosY);

						float fFps = 0;
						m_audioAPI.DisplayVideoPlayer.FramesAverageRateGet(nPlayer, ref fFps);

						labelVideoInfo.Text = "Video info: " + nPosX + "x" + nPosY + " pixels,  " + fFps + " fps";
						labelVideoCodec.Text = "Video codec: " + m_audioAPI.DisplayVideoPlayer.CodecVideoDescGet(nPlayer);

						// enable/disable track bar for direct position change relying on the type of video stream
						bool bIsSeekable = m_audioAPI.DisplayVideoPlayer.IsSeekable(nPlayer);
						// Direct positioning is offered only for seekable streams.
						if (bIsSeekable)
							trackBarPosition.Enabled = true;
						else
							trackBarPosition.Enabled = false;

						// enable frame grabbing functions
						buttonGrabFrame.Enabled = true;
					}
					else
					{
						MessageBox.Show("The loaded clip doesn't appear to have a video stream so it cannot be used for frame grabbing purposes.");
						m_audioAPI.DisplayVideoPlayer.Close(0);
						buttonGrabFrame.Enabled = false;
					}
					break;

				// Resets the labels to their empty texts; on later ticks timer1_Tick rewrites
				// status and position unless the player reports not loaded.
				case enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED:
					labelPosition.Text = "Position: 00:00:00.000";
					labelDuration.Text = "Duration: 00:00:00.000";
					labelStatus.Text = "Status: No video loaded";

					labelVideoCodec.Text = "Video codec: -";
					labelVideoInfo.Text = "Video info: -";
					break;

				case enumPlayerEvents.enPlayerEvent_StreamVUMeterProgress:
					// nData1 and nData2 are the left and right levels, shown on bars whose range
					// CreateVuMeter sets to 0..32767.
					m_audioAPI.GraphicBarsManager.SetValue(m_hWndVuMeterLeft, nData1);
					m_audioAPI.GraphicBarsManager.SetValue(m_hWndVuMeterRight, nData2);
					break;
			}
		}

		/// <summary>
		/// Creates a graphic bar on the form that covers the given label's rectangle, so the label
		/// only marks where the bar goes. Settings are read, changed and written back, so only
		/// automatic drop and orientation differ from the defaults.
		/// </summary>
		private IntPtr CreateVuMeter(Label ctrlPosition, enumGraphicBarOrientations nOrientation)
		{
			IntPtr hWndBar = m_audioAPI.GraphicBarsManager.Create(Handle, ctrlPosition.Left, ctrlPosition.Top, ctrlPosition.Width, ctrlPosition.Height, BackColor);
			m_audioAPI.GraphicBarsManager.SetRange(hWndBar, 0, 32767);

			GRAPHIC_BAR_SETTINGS graphicBarSettings = new GRAPHIC_BAR_SETTINGS();
			m_audioAPI.GraphicBarsManager.GetGraphicalSettings(hWndBar, ref graphicBarSettings);
			graphicBarSettings.bAutomaticDrop = true;
			graphicBarSettings.nOrientation = nOrientation;
			m_audioAPI.GraphicBarsManager.SetGraphicalSettings(hWndBar, graphicBarSettings);

			return hWndBar;
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// The sound system must be initialised before the callback, the video window and the
			// meters are set up below.
			m_audioAPI.InitSoundSystem(1, 0, 0, 0, 0);

			// Set the callback that receives events from active players	
			addrCallbackForPlayersEvents = new CallbackForPlayersEvents(PlayerCallback);
			m_audioAPI.CallbackForPlayersEventsSet(addrCallbackForPlayersEvents);

			// Video of player 0 is drawn inside labelVideoPosition's window, sized to the whole
			// label.
			m_audioAPI.DisplayVideoPlayer.VideoWindowAdd(0, 0, labelVideoPosition.Handle, 0, 0, labelVideoPosition.Width, labelVideoPosition.Height);

			// Create VU meter bars
			m_audioAPI.DisplayVUMeter.Create(0, IntPtr.Zero);
			// Both bars use the same top-to-bottom vertical orientation, one per channel.
			m_hWndVuMeterLeft = CreateVuMeter(labelMeterLeft, enumGraphicBarOrientations.GRAPHIC_BAR_ORIENTATION_VERTICAL_FROM_TOP_TO_BOTTOM);
			m_hWndVuMeterRight = CreateVuMeter(labelMeterRight, enumGraphicBarOrientations.GRAPHIC_BAR_ORIENTATION_VERTICAL_FROM_TOP_TO_BOTTOM);

			m_bIsSliding = false;
			// Item order matters: buttonGrabFrame_Click casts SelectedIndex straight to
			// enumGraphicFormats and treats index 5, "TIFF multipage", as not viewable.
			comboBoxGraphicFormats.Items.Add("BMP");
			comboBoxGraphicFormats.Items.Add("JPEG");
			comboBoxGraphicFormats.Items.Add("PNG");
			comboBoxGraphicFormats.Items.Add("GIF");
			comboBoxGraphicFormats.Items.Add("TIFF");
			comboBoxGraphicFormats.Items.Add("TIFF multipage");
			comboBoxGraphicFormats.SelectedIndex = 0;
		}

		private void buttonLoadVideo_Click(object sender, System.EventArgs e) 
		{
			SoundInfo2 soundInfo = new SoundInfo2();
			m_audioAPI.SoundInfoGet(0, ref soundInfo);

			openFileDialog1.Filter = "Some video formats (*.avi;*.mpg;*.mpeg;*.wmv;*.asx;*.asf;*.mp4;*.vob;*.flv)|*.avi;*.mpg;*.mpeg;*.wmv;*.asx;*.asf;*.mp4;*.vob;*.flv|All files (*.*)|*.*";
			openFileDialog1.InitialDirectory = m_audioAPI.SoundsDirectory;
			DialogResult result = openFileDialog1.ShowDialog();
			if (result == DialogResult.OK)
			{
				// Only the duration is set here; the video-stream check, the info labels and
				// enabling the grab button follow from EVENT_PLAYER_LOADED in PlayerCallback.
				enumErrorCodes nret = m_audioAPI.DisplayVideoPlayer.Load(0, openFileDialog1.FileName);
				if (nret == enumErrorCodes.ERR_NOERROR)
				{
					double dbDuration = 0;
					m_audioAPI.DisplayVideoPlayer.DurationGet(0, ref dbDuration, false);
					labelDuration.Text = "Duration: " + m_audioAPI.FromMsToFormattedTime(dbDuration, true, true, ":", ".", 3);
				}
				else
				{
					labelPosition.Text = "Position: 00:00:00.000";
					labelDuration.Text = "Duration: 00:00:00.000";
					labelStatus.Text = "Status: No video loaded";

					MessageBox.Show("Cannot load file " + openFileDialog1.FileName + ".\r\nThe related codec is probably missing inside the system", "Video player sample");
				}
			}
		}

		private void buttonPlayVideo_Click(object sender, System.EventArgs e) 
		{
			m_audioAPI.DisplayVideoPlayer.Play(0);
		}

		private void buttonPauseVideo_Click(object sender, System.EventArgs e) 
		{
			// One button toggles: a paused player resumes, an unloaded one is ignored, and any
			// other status, stopped included, is paused.
			switch (m_audioAPI.GetPlayerStatus(0))
			{
				case enumPlayerStatus.PLAYER_STATUS_NOT_LOADED:
					break;

				case enumPlayerStatus.PLAYER_STATUS_PAUSED:
					m_audioAPI.DisplayVideoPlayer.Resume(0);
					break;

				default:
					m_audioAPI.DisplayVideoPlayer.Pause(0);
					break;
			}
		}

		private void buttonStopVideo_Click(object sender, System.EventArgs e) 
		{
			m_audioAPI.DisplayVideoPlayer.Stop(0);
		}

		private void trackBarVolume1_Scroll(object sender, System.EventArgs e) 
		{
			m_audioAPI.StreamVolumeLevelSet(0, trackBarVolume1.Value, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
		}

		private void trackBarPosition_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_bIsSliding = true;
			// A stopped player is first started with PlayRange and then, like any other status,
			// paused, so a drag always works on a paused player.
			m_nPlayerStatus = m_audioAPI.GetPlayerStatus(0);
			if (m_nPlayerStatus == enumPlayerStatus.PLAYER_STATUS_STOPPED)
			{
				m_audioAPI.DisplayVideoPlayer.PlayRange(0, 0, -1);
			}
			m_audioAPI.DisplayVideoPlayer.Pause(0);
		}
		private void trackBarPosition_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Playback resumes only if it was playing when the slider was pressed; a player
			// started from stopped stays paused at the new position.
			if (m_nPlayerStatus == enumPlayerStatus.PLAYER_STATUS_PLAYING)
			{
				m_audioAPI.DisplayVideoPlayer.Resume(0);
			}
			m_bIsSliding = false;
		}

		private void trackBarPosition_Scroll(object sender, System.EventArgs e)
		{
			double dbDuration = 0;
			m_audioAPI.DisplayVideoPlayer.DurationGet(0, ref dbDuration, false);

			// The slider runs 0..100 as a percentage of the duration: 120000 ms at value 25 gives
			// 30000 ms, truncated by the int cast passed to Seek.
			double dbTimeToSet = (dbDuration * trackBarPosition.Value) / 100;

			enumPlayerStatus nStatus = m_audioAPI.GetPlayerStatus(0);
			// During a mouse drag MouseDown has already paused the player, so the else branch
			// runs; the pause-seek-resume path serves scrolls made while playing, such as from the
			// keyboard.
			if (nStatus == enumPlayerStatus.PLAYER_STATUS_PLAYING)
			{
				m_audioAPI.DisplayVideoPlayer.Pause(0);
				m_audioAPI.DisplayVideoPlayer.Seek(0, (int) dbTimeToSet);
				m_audioAPI.DisplayVideoPlayer.Resume(0);
			}
			else
			{
				m_audioAPI.DisplayVideoPlayer.Seek(0, (int) dbTimeToSet);
			}
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			enumPlayerStatus nStatus = m_audioAPI.GetPlayerStatus(0);
			// With nothing loaded no label or slider is updated.
			if (nStatus == enumPlayerStatus.PLAYER_STATUS_NOT_LOADED)
			{
				// No more inside audio player, because file has been closed etc...
				return;
			}


			switch (nStatus)
			{
				case enumPlayerStatus.PLAYER_STATUS_PLAYING:
					buttonPauseVideo.Text = "Pause";
					labelStatus.Text = "Status: Playing";
					break;

				case enumPlayerStatus.PLAYER_STATUS_PAUSED:
					buttonPauseVideo.Text = "Resume";
					labelStatus.Text = "Status: Paused";
					break;

				case enumPlayerStatus.PLAYER_STATUS_STOPPED:
					buttonPauseVideo.Text = "Pause";
					labelStatus.Text = "Status: Stopped";
					break;
			}


			// Get current position
			double dbTime = 0;
			m_audioAPI.DisplayVideoPlayer.PositionGet(0, ref dbTime, false);
			labelPosition.Text = "Position: " + m_audioAPI.FromMsToFormattedTime(dbTime, true, true, ":", ".", 3);

			// Update slider position from time
			if (!m_bIsSliding)
			{
				double dbDuration = 0;
				m_audioAPI.DisplayVideoPlayer.DurationGet(0, ref dbDuration, false);
				// The positive-duration check avoids dividing by zero and the clamp keeps the
				// value within the slider's 0..100: 45000 ms of 180000 ms gives 25.
				if (dbDuration > 0)
					trackBarPosition.Value = (int) Math.Max(0, Math.Min(100, 100 * dbTime / dbDuration));
			}
		}

		private void buttonBrowseFolder_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog1.SelectedPath = textBoxPath.Text;
			folderBrowserDialog1.Description = "Choose destination folder for grabbed frames";
			DialogResult result = folderBrowserDialog1.ShowDialog();
			if (result == DialogResult.OK)
			{
				// A trailing backslash is appended to the chosen folder, matching the default
				// "C:\", since the path is passed as-is alongside the filename prefix.
				textBoxPath.Text = folderBrowserDialog1.SelectedPath + "\\";
			}
		}

		private void radioButtonFiles_CheckedChanged(object sender, System.EventArgs e)
		{
			// Ignores the Checked value and enables the file-output controls whenever this
			// button's state changes.
			textBoxPath.Enabled = true;
			comboBoxGraphicFormats.Enabled = true;
			textBoxFilenamePrefix.Enabled = true;
			buttonBrowseFolder.Enabled = true;
		}

		private void radioButtonMemory_CheckedChanged(object sender, System.EventArgs e)
		{
			// Ignores the Checked value and disables the file-output controls whenever this
			// button's state changes.
			textBoxPath.Enabled = false;
			comboBoxGraphicFormats.Enabled = false;
			textBoxFilenamePrefix.Enabled = false;
			buttonBrowseFolder.Enabled = false;
		}

		/// <summary>
		/// Grabs from player 0's current position using the chosen destination and range. Every
		/// exit path after FrameGrabberInit calls FrameGrabberExit, and the viewer is shown in
		/// between.
		/// </summary>
		private void buttonGrabFrame_Click(object sender, System.EventArgs e)
		{
			enumErrorCodes nret;

			// Init frame grabbing
			m_audioAPI.DisplayVideoPlayer.FrameGrabberInit(0);

			// Get current player position
			double dbPositionMs = 0;
			m_audioAPI.DisplayVideoPlayer.PositionGet(0, ref dbPositionMs, false);
			// Convert.ToInt32 rounds to the nearest integer (halves to even), unlike the
			// truncating casts used for Seek.
			int nPositionMs = Convert.ToInt32(dbPositionMs);

			// Range options map to stop types: STOP_POSITION with end = start + 2000 ms and a
			// frame count of 0, for example 10000..12000; STOP_FRAMES with end 0 and a count of 20
			// or 1.
			if (radioButtonMemory.Checked)
			{
				if (radioButtonStopPosition.Checked)
				{
					// Grab all frames from current position to current position + 2s and output to memory HBITMAPs
					nret = m_audioAPI.DisplayVideoPlayer.FrameGrabberExecToMemory(0, enumVideoGrabberStopTypes.VIDEO_GRABBER_STOP_POSITION, nPositionMs, nPositionMs + 2000, 0);
				}
				else if (radioButtonFramesNum.Checked)
				{
					// Grab 20 frames starting from current position and output to memory HBITMAPs
					nret = m_audioAPI.DisplayVideoPlayer.FrameGrabberExecToMemory(0, enumVideoGrabberStopTypes.VIDEO_GRABBER_STOP_FRAMES, nPositionMs, 0, 20);
				}
				else
				{
					//Grab current frame only and output to memory HBITMAPs
					nret = m_audioAPI.DisplayVideoPlayer.FrameGrabberExecToMemory(0, enumVideoGrabberStopTypes.VIDEO_GRABBER_STOP_FRAMES, nPositionMs, 0, 1);
				}
			}
			else
			{
				// File output takes the same range arguments plus folder, prefix, the format index
				// cast to enumGraphicFormats, and quality 100.
				if (radioButtonStopPosition.Checked)
				{
					// Grab all frames from current position to current position + 2s and output to files in the chosen graphic format of 100% quality level
					nret = m_audioAPI.DisplayVideoPlayer.FrameGrabberExecToFile(0, enumVideoGrabberStopTypes.VIDEO_GRABBER_STOP_POSITION, nPositionMs, nPositionMs + 2000, 0, textBoxPath.Text, textBoxFilenamePrefix.Text, (enumGraphicFormats)comboBoxGraphicFormats.SelectedIndex, 100);
				}
				else if (radioButtonFramesNum.Checked)
				{
					// Grab 20 frames starting from current position and output to files in the chosen graphic format of 100% quality level
					nret = m_audioAPI.DisplayVideoPlayer.FrameGrabberExecToFile(0, enumVideoGrabberStopTypes.VIDEO_GRABBER_STOP_FRAMES, nPositionMs, 0, 20, textBoxPath.Text, textBoxFilenamePrefix.Text, (enumGraphicFormats)comboBoxGraphicFormats.SelectedIndex, 100);
				}
				else
				{
					// Grab current frame only and output to files in the chosen graphic format of 100% quality level
					nret = m_audioAPI.DisplayVideoPlayer.FrameGrabberExecToFile(0, enumVideoGrabberStopTypes.VIDEO_GRABBER_STOP_FRAMES, nPositionMs, 0, 1, textBoxPath.Text, textBoxFilenamePrefix.Text, (enumGraphicFormats)comboBoxGraphicFormats.SelectedIndex, 100);
				}
			}

			// Grabbing bad result?
			if (nret != enumErrorCodes.ERR_NOERROR)
			{
				// FrameGrabberExit is still called before returning, so a failed grab leaves Init
				// and Exit paired.
				MessageBox.Show("Grabbing failed with error code " + nret.ToString() );

				// Exit frame grabbing
				m_audioAPI.DisplayVideoPlayer.FrameGrabberExit(0);

				// Exit sample
				return;
			}

			// Open related form to display grabbed frames
			FormFramesViewer FormFrames = new FormFramesViewer();
			// The viewer receives the shared API object, and because ShowDialog is modal,
			// FrameGrabberExit runs only after it closes, while the grabbed frames are still
			// available.
			FormFrames.m_audioAPIInt = m_audioAPI;
			// In file mode, index 5 (TIFF multipage) is reported but not displayed; memory mode
			// always opens the viewer.
			if (radioButtonFiles.Checked)
			{
				// Grabbing to files
				if (comboBoxGraphicFormats.SelectedIndex != 5)
				{
					MessageBox.Show("Grabbing completed. Click \"OK\" to see results");
					FormFrames.ShowDialog();
				}
				else
				{
					MessageBox.Show("Grabbing completed. Cannot display results TIFF multipage format");
				}
			}
			else
			{
				// Grabbing to memory
				MessageBox.Show("Grabbing completed. Click \"OK\" to see results");
				FormFrames.ShowDialog();
			}

			// Exit frame grabbing
			m_audioAPI.DisplayVideoPlayer.FrameGrabberExit(0);
		}

		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Releases the shared static API object when the window closes.
			m_audioAPI.Dispose();
		}

	}
}
