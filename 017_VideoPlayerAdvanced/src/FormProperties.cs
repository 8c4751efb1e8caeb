/*
 * On Load, reads the clip's details from player 0 once and writes them into the label as one
 * multi-line text. Nothing updates while the dialog stays open.
 */
using System;
using System.Windows.Forms;

using AudioDjStudioApi;

namespace VideoPlayerAdvanced
{
	/// <summary>
	/// Shows the codecs, frame count, frame rate and frame size of the clip loaded in player 0. The
	/// opener sets m_audioAPIInt before ShowDialog.
	/// </summary>
	public class FormProperties : System.Windows.Forms.Form
	{
		internal AudioDjStudioApiObj m_audioAPIInt;

		private System.Windows.Forms.Label labelProperties;
		private System.Windows.Forms.Button buttonOK;

		public FormProperties()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelProperties = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelProperties
			// 
			this.labelProperties.Location = new System.Drawing.Point(8, 8);
			this.labelProperties.Name = "labelProperties";
			this.labelProperties.Size = new System.Drawing.Size(300, 100);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(224, 112);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(84, 28);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// FormProperties
			// 
			this.AcceptButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(316, 148);
			this.Controls.Add(this.labelProperties);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormProperties";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Video properties";
			this.Load += new System.EventHandler(this.FormProperties_Load);
			this.ResumeLayout(false);
		}

		void FormProperties_Load(object sender, EventArgs e)
		{
			int nFrames = 0, nWidth = 0, nHeight = 0;
			float fRate = 0;
			m_audioAPIInt.DisplayVideoPlayer.FramesNumberGet(0, ref nFrames);
			m_audioAPIInt.DisplayVideoPlayer.FramesAverageRateGet(0, ref fRate);
			m_audioAPIInt.DisplayVideoPlayer.GetNativeSize(0, ref nWidth, ref nHeight);
			string strAudioCodec = m_audioAPIInt.DisplayVideoPlayer.CodecAudioDescGet(0);
			// An empty audio codec description shows as "none". The frame rate keeps at most two
			// decimals in the current culture, so 29.97 stays 29.97 and 25.0 shows as 25.
			labelProperties.Text = "Video codec: " + m_audioAPIInt.DisplayVideoPlayer.CodecVideoDescGet(0) +
				"\r\nAudio codec: " + (strAudioCodec == "" ? "none" : strAudioCodec) +
				"\r\nFrames: " + nFrames +
				"\r\nAverage frame rate: " + fRate.ToString("0.##") + " fps" +
				"\r\nSize: " + nWidth + " x " + nHeight;
		}
	}
}
