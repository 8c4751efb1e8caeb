namespace SpectrumEnhanced
{
	partial class FormMain
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.PictureSpectrum = new System.Windows.Forms.PictureBox();
			this.PictureLeftChan = new System.Windows.Forms.PictureBox();
			this.PictureRightChan = new System.Windows.Forms.PictureBox();
			this.CommandWave = new System.Windows.Forms.Button();
			this.CommandRulers = new System.Windows.Forms.Button();
			this.CommandGeneral = new System.Windows.Forms.Button();
			this.CommandStop = new System.Windows.Forms.Button();
			this.CommandPause = new System.Windows.Forms.Button();
			this.CommandPlay = new System.Windows.Forms.Button();
			this.CommandLoad = new System.Windows.Forms.Button();
			this.LabelSoundPosition = new System.Windows.Forms.Label();
			this.LabelSoundDuration = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.PictureSpectrum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureLeftChan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureRightChan)).BeginInit();
			this.SuspendLayout();
			// 
			// PictureSpectrum
			// 
			this.PictureSpectrum.BackColor = System.Drawing.Color.Black;
			this.PictureSpectrum.Cursor = System.Windows.Forms.Cursors.Default;
			this.PictureSpectrum.ForeColor = System.Drawing.SystemColors.WindowText;
			this.PictureSpectrum.Image = ((System.Drawing.Image)(resources.GetObject("PictureSpectrum.Image")));
			this.PictureSpectrum.Location = new System.Drawing.Point(16, 148);
			this.PictureSpectrum.Name = "PictureSpectrum";
			this.PictureSpectrum.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.PictureSpectrum.Size = new System.Drawing.Size(635, 249);
			this.PictureSpectrum.TabIndex = 24;
			this.PictureSpectrum.TabStop = false;
			this.PictureSpectrum.Visible = true;
			// 
			// PictureLeftChan
			// 
			this.PictureLeftChan.BackColor = System.Drawing.Color.Black;
			this.PictureLeftChan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PictureLeftChan.Cursor = System.Windows.Forms.Cursors.Default;
			this.PictureLeftChan.ForeColor = System.Drawing.SystemColors.WindowText;
			this.PictureLeftChan.Location = new System.Drawing.Point(0, 148);
			this.PictureLeftChan.Name = "PictureLeftChan";
			this.PictureLeftChan.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.PictureLeftChan.Size = new System.Drawing.Size(9, 249);
			this.PictureLeftChan.TabIndex = 22;
			this.PictureLeftChan.TabStop = false;
			this.PictureLeftChan.Visible = false;
			// 
			// PictureRightChan
			// 
			this.PictureRightChan.BackColor = System.Drawing.Color.Black;
			this.PictureRightChan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PictureRightChan.Cursor = System.Windows.Forms.Cursors.Default;
			this.PictureRightChan.ForeColor = System.Drawing.SystemColors.WindowText;
			this.PictureRightChan.Location = new System.Drawing.Point(8, 148);
			this.PictureRightChan.Name = "PictureRightChan";
			this.PictureRightChan.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.PictureRightChan.Size = new System.Drawing.Size(9, 249);
			this.PictureRightChan.TabIndex = 21;
			this.PictureRightChan.TabStop = false;
			this.PictureRightChan.Visible = false;
			// 
			// CommandWave
			// 
			this.CommandWave.BackColor = System.Drawing.SystemColors.Control;
			this.CommandWave.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandWave.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandWave.Location = new System.Drawing.Point(425, 116);
			this.CommandWave.Name = "CommandWave";
			this.CommandWave.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandWave.Size = new System.Drawing.Size(169, 25);
			this.CommandWave.TabIndex = 20;
			this.CommandWave.Text = "Change wave settings...";
			this.CommandWave.UseVisualStyleBackColor = false;
			this.CommandWave.Click += new System.EventHandler(this.CommandWave_Click);
			// 
			// CommandRulers
			// 
			this.CommandRulers.BackColor = System.Drawing.SystemColors.Control;
			this.CommandRulers.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandRulers.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandRulers.Location = new System.Drawing.Point(241, 116);
			this.CommandRulers.Name = "CommandRulers";
			this.CommandRulers.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandRulers.Size = new System.Drawing.Size(169, 25);
			this.CommandRulers.TabIndex = 19;
			this.CommandRulers.Text = "Change rulers settings...";
			this.CommandRulers.UseVisualStyleBackColor = false;
			this.CommandRulers.Click += new System.EventHandler(this.CommandRulers_Click);
			// 
			// CommandGeneral
			// 
			this.CommandGeneral.BackColor = System.Drawing.SystemColors.Control;
			this.CommandGeneral.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandGeneral.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandGeneral.Location = new System.Drawing.Point(57, 116);
			this.CommandGeneral.Name = "CommandGeneral";
			this.CommandGeneral.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandGeneral.Size = new System.Drawing.Size(169, 25);
			this.CommandGeneral.TabIndex = 18;
			this.CommandGeneral.Text = "Change general settings...";
			this.CommandGeneral.UseVisualStyleBackColor = false;
			this.CommandGeneral.Click += new System.EventHandler(this.CommandGeneral_Click);
			// 
			// CommandStop
			// 
			this.CommandStop.BackColor = System.Drawing.SystemColors.Control;
			this.CommandStop.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandStop.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandStop.Location = new System.Drawing.Point(419, 12);
			this.CommandStop.Name = "CommandStop";
			this.CommandStop.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandStop.Size = new System.Drawing.Size(81, 37);
			this.CommandStop.TabIndex = 16;
			this.CommandStop.Text = "Stop";
			this.CommandStop.UseVisualStyleBackColor = false;
			this.CommandStop.Click += new System.EventHandler(this.CommandStop_Click);
			// 
			// CommandPause
			// 
			this.CommandPause.BackColor = System.Drawing.SystemColors.Control;
			this.CommandPause.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandPause.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandPause.Location = new System.Drawing.Point(329, 12);
			this.CommandPause.Name = "CommandPause";
			this.CommandPause.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandPause.Size = new System.Drawing.Size(81, 37);
			this.CommandPause.TabIndex = 15;
			this.CommandPause.Text = "Pause";
			this.CommandPause.UseVisualStyleBackColor = false;
			this.CommandPause.Click += new System.EventHandler(this.CommandPause_Click);
			// 
			// CommandPlay
			// 
			this.CommandPlay.BackColor = System.Drawing.SystemColors.Control;
			this.CommandPlay.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandPlay.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandPlay.Location = new System.Drawing.Point(240, 12);
			this.CommandPlay.Name = "CommandPlay";
			this.CommandPlay.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandPlay.Size = new System.Drawing.Size(81, 37);
			this.CommandPlay.TabIndex = 14;
			this.CommandPlay.Text = "Play";
			this.CommandPlay.UseVisualStyleBackColor = false;
			this.CommandPlay.Click += new System.EventHandler(this.CommandPlay_Click);
			// 
			// CommandLoad
			// 
			this.CommandLoad.BackColor = System.Drawing.SystemColors.Control;
			this.CommandLoad.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandLoad.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandLoad.Location = new System.Drawing.Point(151, 12);
			this.CommandLoad.Name = "CommandLoad";
			this.CommandLoad.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandLoad.Size = new System.Drawing.Size(81, 37);
			this.CommandLoad.TabIndex = 13;
			this.CommandLoad.Text = "Load sound...";
			this.CommandLoad.UseVisualStyleBackColor = false;
			this.CommandLoad.Click += new System.EventHandler(this.CommandLoad_Click);
			// 
			// LabelSoundPosition
			// 
			this.LabelSoundPosition.BackColor = System.Drawing.SystemColors.Control;
			this.LabelSoundPosition.Cursor = System.Windows.Forms.Cursors.Default;
			this.LabelSoundPosition.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelSoundPosition.Location = new System.Drawing.Point(207, 84);
			this.LabelSoundPosition.Name = "LabelSoundPosition";
			this.LabelSoundPosition.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.LabelSoundPosition.Size = new System.Drawing.Size(237, 17);
			this.LabelSoundPosition.TabIndex = 23;
			this.LabelSoundPosition.Text = "Sound position: -";
			this.LabelSoundPosition.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// LabelSoundDuration
			// 
			this.LabelSoundDuration.BackColor = System.Drawing.SystemColors.Control;
			this.LabelSoundDuration.Cursor = System.Windows.Forms.Cursors.Default;
			this.LabelSoundDuration.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelSoundDuration.Location = new System.Drawing.Point(207, 60);
			this.LabelSoundDuration.Name = "LabelSoundDuration";
			this.LabelSoundDuration.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.LabelSoundDuration.Size = new System.Drawing.Size(237, 17);
			this.LabelSoundDuration.TabIndex = 17;
			this.LabelSoundDuration.Text = "Sound duration: -";
			this.LabelSoundDuration.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 80;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(651, 397);
			this.Controls.Add(this.PictureSpectrum);
			this.Controls.Add(this.PictureLeftChan);
			this.Controls.Add(this.PictureRightChan);
			this.Controls.Add(this.CommandWave);
			this.Controls.Add(this.CommandRulers);
			this.Controls.Add(this.CommandGeneral);
			this.Controls.Add(this.CommandStop);
			this.Controls.Add(this.CommandPause);
			this.Controls.Add(this.CommandPlay);
			this.Controls.Add(this.CommandLoad);
			this.Controls.Add(this.LabelSoundPosition);
			this.Controls.Add(this.LabelSoundDuration);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Enhanced Spectrum sample";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.Resize += new System.EventHandler(this.FormMain_Resize);
			((System.ComponentModel.ISupportInitialize)(this.PictureSpectrum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureLeftChan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureRightChan)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		public System.Windows.Forms.PictureBox PictureSpectrum;
		public System.Windows.Forms.PictureBox PictureLeftChan;
		public System.Windows.Forms.PictureBox PictureRightChan;
		public System.Windows.Forms.Button CommandWave;
		public System.Windows.Forms.Button CommandRulers;
		public System.Windows.Forms.Button CommandGeneral;
		public System.Windows.Forms.Button CommandStop;
		public System.Windows.Forms.Button CommandPause;
		public System.Windows.Forms.Button CommandPlay;
		public System.Windows.Forms.Button CommandLoad;
		public System.Windows.Forms.Label LabelSoundPosition;
		public System.Windows.Forms.Label LabelSoundDuration;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
	}
}
