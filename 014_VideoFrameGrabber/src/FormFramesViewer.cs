/*
 * Steps through player 0's grabbed frames one at a time. On load it asks which kind of results the
 * grabber holds, counts them, and shows the first. Each Previous or Next click reloads the frame
 * at the new index and disposes of the image it replaces.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AudioDjStudioApi;

namespace VideoFrameGrabber
{
	/// <summary>
	/// Shows, one at a time, the frames that the last grab of player 0 left: image files or memory
	/// bitmaps, as the library reports. The opener sets m_audioAPIInt before ShowDialog and calls
	/// FrameGrabberExit only after the viewer has closed.
	/// </summary>
	public class FormFramesViewer : System.Windows.Forms.Form
	{
		public AudioDjStudioApiObj m_audioAPIInt;

		private System.Windows.Forms.PictureBox pictureBoxFrame;
		private System.Windows.Forms.Button buttonPrevious;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Label labelFrame;

		private enumFramesSet m_nFramesSet;
		private int m_nFrames;
		private int m_nFrameIndex;

		public FormFramesViewer()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.pictureBoxFrame = new System.Windows.Forms.PictureBox();
			this.buttonPrevious = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.labelFrame = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxFrame
			// 
			this.pictureBoxFrame.BackColor = System.Drawing.Color.Black;
			this.pictureBoxFrame.Location = new System.Drawing.Point(8, 8);
			this.pictureBoxFrame.Name = "pictureBoxFrame";
			this.pictureBoxFrame.Size = new System.Drawing.Size(400, 300);
			this.pictureBoxFrame.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxFrame.TabStop = false;
			// 
			// buttonPrevious
			// 
			this.buttonPrevious.Location = new System.Drawing.Point(8, 316);
			this.buttonPrevious.Name = "buttonPrevious";
			this.buttonPrevious.Size = new System.Drawing.Size(96, 32);
			this.buttonPrevious.TabIndex = 1;
			this.buttonPrevious.Text = "< Previous";
			this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Location = new System.Drawing.Point(312, 316);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(96, 32);
			this.buttonNext.TabIndex = 2;
			this.buttonNext.Text = "Next >";
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// labelFrame
			// 
			this.labelFrame.Location = new System.Drawing.Point(112, 324);
			this.labelFrame.Name = "labelFrame";
			this.labelFrame.Size = new System.Drawing.Size(192, 16);
			this.labelFrame.Text = "No frame";
			this.labelFrame.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FormFramesViewer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(416, 356);
			this.Controls.Add(this.labelFrame);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonPrevious);
			this.Controls.Add(this.pictureBoxFrame);
			this.Name = "FormFramesViewer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Grabbed frames";
			this.Load += new System.EventHandler(this.FormFramesViewer_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame)).EndInit();
			this.ResumeLayout(false);
		}

		private void FormFramesViewer_Load(object sender, System.EventArgs e)
		{
			// If the results are neither files nor bitmaps, m_nFrames stays 0. ShowFrame then only
			// disables the buttons, and the label keeps "No frame".
			m_nFramesSet = m_audioAPIInt.DisplayVideoPlayer.FrameGrabberResultsGetAvailableType(0);
			if (m_nFramesSet == enumFramesSet.FRAMES_SET_FILES)
				m_nFrames = m_audioAPIInt.DisplayVideoPlayer.FrameGrabberResultsGetFilesCount(0);
			else if (m_nFramesSet == enumFramesSet.FRAMES_SET_BITMAPS)
				m_nFrames = m_audioAPIInt.DisplayVideoPlayer.FrameGrabberResultsGetBitmapsCount(0);
			ShowFrame(0);
		}

		private void ShowFrame(int nFrameIndex)
		{
			// The buttons are set before the count check, so with no frames both end up disabled.
			// With 3 frames at index 2, Next is disabled because 2 < 2 is false.
			buttonPrevious.Enabled = nFrameIndex > 0;
			buttonNext.Enabled = nFrameIndex < m_nFrames - 1;
			if (m_nFrames <= 0)
				return;

			m_nFrameIndex = nFrameIndex;
			// The previous image stays in use by the PictureBox until it is replaced, so it is
			// disposed only afterwards. Reading a file's bytes first means no file handle stays
			// open on the frame file.
			Image imageOld = pictureBoxFrame.Image;
			// The bitmaps stay the library's until FrameGrabberExit, so each one shown is a copy.
			if (m_nFramesSet == enumFramesSet.FRAMES_SET_FILES)
				pictureBoxFrame.Image = Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(m_audioAPIInt.DisplayVideoPlayer.FrameGrabberResultsGetFilePathname(0, nFrameIndex))));
			else
				pictureBoxFrame.Image = Image.FromHbitmap(m_audioAPIInt.DisplayVideoPlayer.FrameGrabberResultsGetBitmap(0, nFrameIndex));
			if (imageOld != null)
				imageOld.Dispose();
			// The label is 1-based, so index 0 of 5 shows "Frame 1 of 5".
			labelFrame.Text = "Frame " + (nFrameIndex + 1) + " of " + m_nFrames;
		}

		private void buttonPrevious_Click(object sender, System.EventArgs e)
		{
			ShowFrame(m_nFrameIndex - 1);
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			ShowFrame(m_nFrameIndex + 1);
		}
	}
}
