/*
 * Mixes two video players into one output window. On load it starts two streams, creates a video
 * mixer over FormMixer's client area, attaches players 0 and 1 to it, and shows that window to the
 * right of this form. The A and B buttons share handlers that find their player from the sender.
 * The checkbox and ApplyNormalizedPositions set each player's rectangle inside the mixer. On close
 * the child forms are closed and the mixer is destroyed before the library object is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AudioDjStudioApi;

namespace VideoMixer
{
	/// <summary>
	/// The main form: two video players mixed into FormMixer's window, with the OSD panel FormOSD.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		internal AudioDjStudioApiObj m_audioAPI = new AudioDjStudioApiObj();
		/// <summary>
		/// The id returned by DisplayVideoMixer.Create. Every later mixer call passes it.
		/// </summary>
		internal int m_nMixerUniqueID;
		/// <summary>
		/// Stream numbers 0 and 1, which match the two streams that InitSoundSystem(2, ...) starts.
		/// </summary>
		internal short Player_A = 0;
		internal short Player_B = 1;

		private FormMixer m_formMixer = new FormMixer();
		private FormOSD m_formOSD = new FormOSD();

		private System.Windows.Forms.Button buttonLoadA;
		private System.Windows.Forms.Button buttonPlayA;
		private System.Windows.Forms.Button buttonStopA;
		private System.Windows.Forms.Label labelFileA;
		private System.Windows.Forms.Button buttonLoadB;
		private System.Windows.Forms.Button buttonPlayB;
		private System.Windows.Forms.Button buttonStopB;
		private System.Windows.Forms.Label labelFileB;
		private System.Windows.Forms.CheckBox checkBoxKeepAspectRatio;
		private System.Windows.Forms.Button buttonOSD;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		public Form1()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.buttonLoadA = new System.Windows.Forms.Button();
			this.buttonPlayA = new System.Windows.Forms.Button();
			this.buttonStopA = new System.Windows.Forms.Button();
			this.labelFileA = new System.Windows.Forms.Label();
			this.buttonLoadB = new System.Windows.Forms.Button();
			this.buttonPlayB = new System.Windows.Forms.Button();
			this.buttonStopB = new System.Windows.Forms.Button();
			this.labelFileB = new System.Windows.Forms.Label();
			this.checkBoxKeepAspectRatio = new System.Windows.Forms.CheckBox();
			this.buttonOSD = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			this.buttonLoadA.Location = new System.Drawing.Point(8, 8);
			this.buttonLoadA.Size = new System.Drawing.Size(100, 23);
			this.buttonLoadA.Text = "Load video A...";
			this.buttonLoadA.Click += new System.EventHandler(this.buttonLoad_Click);
			this.buttonPlayA.Location = new System.Drawing.Point(112, 8);
			this.buttonPlayA.Size = new System.Drawing.Size(60, 23);
			this.buttonPlayA.Text = "Play";
			this.buttonPlayA.Click += new System.EventHandler(this.buttonPlay_Click);
			this.buttonStopA.Location = new System.Drawing.Point(176, 8);
			this.buttonStopA.Size = new System.Drawing.Size(60, 23);
			this.buttonStopA.Text = "Stop";
			this.buttonStopA.Click += new System.EventHandler(this.buttonStop_Click);
			this.labelFileA.Location = new System.Drawing.Point(8, 34);
			this.labelFileA.Size = new System.Drawing.Size(320, 16);
			this.labelFileA.Text = "Player A: no video";
			this.buttonLoadB.Location = new System.Drawing.Point(8, 56);
			this.buttonLoadB.Size = new System.Drawing.Size(100, 23);
			this.buttonLoadB.Text = "Load video B...";
			this.buttonLoadB.Click += new System.EventHandler(this.buttonLoad_Click);
			this.buttonPlayB.Location = new System.Drawing.Point(112, 56);
			this.buttonPlayB.Size = new System.Drawing.Size(60, 23);
			this.buttonPlayB.Text = "Play";
			this.buttonPlayB.Click += new System.EventHandler(this.buttonPlay_Click);
			this.buttonStopB.Location = new System.Drawing.Point(176, 56);
			this.buttonStopB.Size = new System.Drawing.Size(60, 23);
			this.buttonStopB.Text = "Stop";
			this.buttonStopB.Click += new System.EventHandler(this.buttonStop_Click);
			this.labelFileB.Location = new System.Drawing.Point(8, 82);
			this.labelFileB.Size = new System.Drawing.Size(320, 16);
			this.labelFileB.Text = "Player B: no video";
			this.checkBoxKeepAspectRatio.Location = new System.Drawing.Point(8, 106);
			this.checkBoxKeepAspectRatio.Size = new System.Drawing.Size(150, 20);
			this.checkBoxKeepAspectRatio.Text = "Keep aspect ratio";
			this.checkBoxKeepAspectRatio.CheckedChanged += new System.EventHandler(this.checkBoxKeepAspectRatio_CheckedChanged);
			this.buttonOSD.Location = new System.Drawing.Point(8, 132);
			this.buttonOSD.Size = new System.Drawing.Size(120, 23);
			this.buttonOSD.Text = "OSD settings...";
			this.buttonOSD.Click += new System.EventHandler(this.buttonOSD_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 164);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.buttonLoadA, this.buttonPlayA, this.buttonStopA, this.labelFileA,
				this.buttonLoadB, this.buttonPlayB, this.buttonStopB, this.labelFileB,
				this.checkBoxKeepAspectRatio, this.buttonOSD});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "Video Mixer";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
			this.ResumeLayout(false);
		}

		internal bool GetKeepAspectRatio()
		{
			return checkBoxKeepAspectRatio.Checked;
		}

		/// <summary>
		/// Sets each player's normalized rectangle again, so that the mixer lays the videos out
		/// at its current size.
		/// </summary>
		internal void ApplyNormalizedPositions()
		{
			foreach (short nPlayer in new short[] { Player_A, Player_B })
			{
				float fLeft = 0, fTop = 0, fRight = 0, fBottom = 0;
				// A player whose rectangle cannot be read is left untouched. Otherwise the same
				// values are written back.
				if (m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectGet(m_nMixerUniqueID, nPlayer, ref fLeft, ref fTop, ref fRight, ref fBottom) == enumErrorCodes.ERR_NOERROR)
					m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSet(m_nMixerUniqueID, nPlayer, fLeft, fTop, fRight, fBottom);
			}
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			m_audioAPI.InitSoundSystem(2, 0, 0, 0, 0);

			// The mixer draws into the output window's client area; both players are mixed there.
			m_nMixerUniqueID = m_audioAPI.DisplayVideoMixer.Create(m_formMixer.Handle, 0, 0,
				m_formMixer.ClientSize.Width, m_formMixer.ClientSize.Height, Color.Black);
			m_audioAPI.DisplayVideoPlayer.AttachToVideoMixer(Player_A, m_nMixerUniqueID);
			m_audioAPI.DisplayVideoPlayer.AttachToVideoMixer(Player_B, m_nMixerUniqueID);

			m_formMixer.formMain = this;
			// Places the mixer window just right of this form's edge.
			m_formMixer.Location = new Point(Right, Top);
			m_formMixer.Show();
			// The OSD form only gets its back reference here. It is not shown until the OSD button
			// is clicked.
			m_formOSD.formMain = this;
		}

		private void Form1_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// The mixer is destroyed while the library object is still alive, and the library is
			// disposed last.
			m_formOSD.Close();
			m_formMixer.Close();
			m_audioAPI.DisplayVideoMixer.Destroy(m_nMixerUniqueID);
			m_audioAPI.Dispose();
		}

		private short PlayerOf(object button)
		{
			// Any sender that is not one of the A buttons maps to player B.
			return (button == buttonLoadA || button == buttonPlayA || button == buttonStopA) ? Player_A : Player_B;
		}

		private void buttonLoad_Click(object sender, System.EventArgs e)
		{
			short nPlayer = PlayerOf(sender);
			openFileDialog1.Filter = "Some video formats (*.avi;*.mpg;*.mpeg;*.wmv;*.asf;*.mp4;*.vob;*.flv)|*.avi;*.mpg;*.mpeg;*.wmv;*.asf;*.mp4;*.vob;*.flv|All files (*.*)|*.*";
			if (openFileDialog1.ShowDialog() != DialogResult.OK)
				return;
			Label labelFile = (nPlayer == Player_A) ? labelFileA : labelFileB;
			// The label changes only after a successful load. A failure leaves the previous file
			// name shown.
			if (m_audioAPI.DisplayVideoPlayer.Load(nPlayer, openFileDialog1.FileName) == enumErrorCodes.ERR_NOERROR)
				labelFile.Text = (nPlayer == Player_A ? "Player A: " : "Player B: ") + System.IO.Path.GetFileName(openFileDialog1.FileName);
			else
				MessageBox.Show("Cannot load file " + openFileDialog1.FileName, "Video Mixer");
		}

		private void buttonPlay_Click(object sender, System.EventArgs e)
		{
			m_audioAPI.DisplayVideoPlayer.Play(PlayerOf(sender));
		}

		private void buttonStop_Click(object sender, System.EventArgs e)
		{
			m_audioAPI.DisplayVideoPlayer.Stop(PlayerOf(sender));
		}

		private void checkBoxKeepAspectRatio_CheckedChanged(object sender, System.EventArgs e)
		{
			foreach (short nPlayer in new short[] { Player_A, Player_B })
			{
				// When checked, each player gets the library's ideal rectangle. When unchecked, it
				// gets 0,0 to 100,100.
				if (checkBoxKeepAspectRatio.Checked)
					m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSetIdeal(m_nMixerUniqueID, nPlayer);
				else
					m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSet(m_nMixerUniqueID, nPlayer, 0f, 0f, 100f, 100f);
			}
		}

		private void buttonOSD_Click(object sender, System.EventArgs e)
		{
			// Shows the single OSD instance created with this form, rather than a new form on each
			// click.
			m_formOSD.Show();
		}
	}
}
