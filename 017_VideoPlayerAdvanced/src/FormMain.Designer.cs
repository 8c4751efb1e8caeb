namespace VideoPlayerAdvanced 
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
			this.labelVideoPosition = new System.Windows.Forms.Label();
			this.trackBarPosition = new System.Windows.Forms.TrackBar();
			this.labelMeterLeft = new System.Windows.Forms.Label();
			this.labelMeterRight = new System.Windows.Forms.Label();
			this.buttonStopVideo = new System.Windows.Forms.Button();
			this.buttonPauseVideo = new System.Windows.Forms.Button();
			this.buttonPlayVideo = new System.Windows.Forms.Button();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.enterFullScreenModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageAdjustToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.oSDSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusPosition = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusTransformFilter = new System.Windows.Forms.ToolStripStatusLabel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.radioButtonKeepAspect = new System.Windows.Forms.RadioButton();
			this.radioButtonForceWide = new System.Windows.Forms.RadioButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.timerConfigChanged = new System.Windows.Forms.Timer(this.components);
			this.loadVideoFromURLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPosition)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelVideoPosition
			// 
			this.labelVideoPosition.BackColor = System.Drawing.Color.Black;
			this.labelVideoPosition.Location = new System.Drawing.Point(12, 112);
			this.labelVideoPosition.Name = "labelVideoPosition";
			this.labelVideoPosition.Size = new System.Drawing.Size(565, 380);
			this.labelVideoPosition.TabIndex = 155;
			// 
			// trackBarPosition
			// 
			this.trackBarPosition.AutoSize = false;
			this.trackBarPosition.Location = new System.Drawing.Point(313, 77);
			this.trackBarPosition.Maximum = 100;
			this.trackBarPosition.Name = "trackBarPosition";
			this.trackBarPosition.Size = new System.Drawing.Size(264, 32);
			this.trackBarPosition.TabIndex = 154;
			this.trackBarPosition.TickFrequency = 5;
			this.trackBarPosition.Scroll += new System.EventHandler(this.trackBarPosition_Scroll);
			this.trackBarPosition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarPosition_MouseDown);
			this.trackBarPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarPosition_MouseUp);
			// 
			// labelMeterLeft
			// 
			this.labelMeterLeft.BackColor = System.Drawing.Color.Black;
			this.labelMeterLeft.Location = new System.Drawing.Point(12, 77);
			this.labelMeterLeft.Name = "labelMeterLeft";
			this.labelMeterLeft.Size = new System.Drawing.Size(295, 10);
			this.labelMeterLeft.TabIndex = 153;
			this.labelMeterLeft.Visible = false;
			// 
			// labelMeterRight
			// 
			this.labelMeterRight.BackColor = System.Drawing.Color.Black;
			this.labelMeterRight.Location = new System.Drawing.Point(12, 87);
			this.labelMeterRight.Name = "labelMeterRight";
			this.labelMeterRight.Size = new System.Drawing.Size(295, 10);
			this.labelMeterRight.TabIndex = 152;
			this.labelMeterRight.Visible = false;
			// 
			// buttonStopVideo
			// 
			this.buttonStopVideo.Location = new System.Drawing.Point(212, 42);
			this.buttonStopVideo.Name = "buttonStopVideo";
			this.buttonStopVideo.Size = new System.Drawing.Size(95, 32);
			this.buttonStopVideo.TabIndex = 151;
			this.buttonStopVideo.Text = "Stop";
			this.buttonStopVideo.Click += new System.EventHandler(this.buttonStopVideo_Click);
			// 
			// buttonPauseVideo
			// 
			this.buttonPauseVideo.Location = new System.Drawing.Point(112, 42);
			this.buttonPauseVideo.Name = "buttonPauseVideo";
			this.buttonPauseVideo.Size = new System.Drawing.Size(95, 32);
			this.buttonPauseVideo.TabIndex = 150;
			this.buttonPauseVideo.Text = "Pause";
			this.buttonPauseVideo.Click += new System.EventHandler(this.buttonPauseVideo_Click);
			// 
			// buttonPlayVideo
			// 
			this.buttonPlayVideo.Location = new System.Drawing.Point(12, 42);
			this.buttonPlayVideo.Name = "buttonPlayVideo";
			this.buttonPlayVideo.Size = new System.Drawing.Size(95, 32);
			this.buttonPlayVideo.TabIndex = 149;
			this.buttonPlayVideo.Text = "Play";
			this.buttonPlayVideo.Click += new System.EventHandler(this.buttonPlayVideo_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(741, 24);
			this.menuStrip1.TabIndex = 156;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.loadVideoFromURLToolStripMenuItem,
            this.closeVideoToolStripMenuItem,
            this.toolStripSeparator1,
            this.propertiesToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.openToolStripMenuItem.Text = "&Load video...";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// closeVideoToolStripMenuItem
			// 
			this.closeVideoToolStripMenuItem.Name = "closeVideoToolStripMenuItem";
			this.closeVideoToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.closeVideoToolStripMenuItem.Text = "&Close video";
			this.closeVideoToolStripMenuItem.Click += new System.EventHandler(this.closeVideoToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(191, 6);
			// 
			// propertiesToolStripMenuItem
			// 
			this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
			this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.propertiesToolStripMenuItem.Text = "&Properties...";
			this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(191, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.exitToolStripMenuItem.Text = "&Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enterFullScreenModeToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.viewToolStripMenuItem.Text = "&View";
			// 
			// enterFullScreenModeToolStripMenuItem
			// 
			this.enterFullScreenModeToolStripMenuItem.Name = "enterFullScreenModeToolStripMenuItem";
			this.enterFullScreenModeToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			this.enterFullScreenModeToolStripMenuItem.Text = "Enter full screen mode";
			this.enterFullScreenModeToolStripMenuItem.Click += new System.EventHandler(this.enterFullScreenModeToolStripMenuItem_Click);
			// 
			// settingsToolStripMenuItem
			// 
			this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fullScreenToolStripMenuItem,
            this.imageAdjustToolStripMenuItem,
            this.oSDSettingsToolStripMenuItem});
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
			this.settingsToolStripMenuItem.Text = "&Settings";
			// 
			// fullScreenToolStripMenuItem
			// 
			this.fullScreenToolStripMenuItem.Name = "fullScreenToolStripMenuItem";
			this.fullScreenToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
			this.fullScreenToolStripMenuItem.Text = "Full screen ...";
			this.fullScreenToolStripMenuItem.Click += new System.EventHandler(this.fullScreenToolStripMenuItem_Click);
			// 
			// imageAdjustToolStripMenuItem
			// 
			this.imageAdjustToolStripMenuItem.Name = "imageAdjustToolStripMenuItem";
			this.imageAdjustToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
			this.imageAdjustToolStripMenuItem.Text = "&Image adjust...";
			this.imageAdjustToolStripMenuItem.Click += new System.EventHandler(this.imageAdjustToolStripMenuItem_Click);
			// 
			// oSDSettingsToolStripMenuItem
			// 
			this.oSDSettingsToolStripMenuItem.Name = "oSDSettingsToolStripMenuItem";
			this.oSDSettingsToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
			this.oSDSettingsToolStripMenuItem.Text = "&OSD settings...";
			this.oSDSettingsToolStripMenuItem.Click += new System.EventHandler(this.oSDSettingsToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.aboutToolStripMenuItem.Text = "&About...";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusStatus,
            this.toolStripStatusPosition,
            this.toolStripStatusTransformFilter});
			this.statusStrip1.Location = new System.Drawing.Point(0, 544);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(741, 22);
			this.statusStrip1.TabIndex = 157;
			this.statusStrip1.Text = "Position:";
			// 
			// toolStripStatusStatus
			// 
			this.toolStripStatusStatus.AutoSize = false;
			this.toolStripStatusStatus.Name = "toolStripStatusStatus";
			this.toolStripStatusStatus.Size = new System.Drawing.Size(170, 17);
			this.toolStripStatusStatus.Text = "Status:";
			this.toolStripStatusStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripStatusPosition
			// 
			this.toolStripStatusPosition.AutoSize = false;
			this.toolStripStatusPosition.Name = "toolStripStatusPosition";
			this.toolStripStatusPosition.Size = new System.Drawing.Size(190, 17);
			this.toolStripStatusPosition.Text = "Position:";
			this.toolStripStatusPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripStatusTransformFilter
			// 
			this.toolStripStatusTransformFilter.Name = "toolStripStatusTransformFilter";
			this.toolStripStatusTransformFilter.Size = new System.Drawing.Size(125, 17);
			this.toolStripStatusTransformFilter.Text = "Video transform filter: ";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// radioButtonKeepAspect
			// 
			this.radioButtonKeepAspect.AutoSize = true;
			this.radioButtonKeepAspect.Location = new System.Drawing.Point(324, 27);
			this.radioButtonKeepAspect.Name = "radioButtonKeepAspect";
			this.radioButtonKeepAspect.Size = new System.Drawing.Size(108, 17);
			this.radioButtonKeepAspect.TabIndex = 159;
			this.radioButtonKeepAspect.TabStop = true;
			this.radioButtonKeepAspect.Text = "Keep aspect ratio";
			this.radioButtonKeepAspect.UseVisualStyleBackColor = true;
			this.radioButtonKeepAspect.CheckedChanged += new System.EventHandler(this.radioButtonKeepAspect_CheckedChanged);
			// 
			// radioButtonForceWide
			// 
			this.radioButtonForceWide.AutoSize = true;
			this.radioButtonForceWide.Location = new System.Drawing.Point(324, 50);
			this.radioButtonForceWide.Name = "radioButtonForceWide";
			this.radioButtonForceWide.Size = new System.Drawing.Size(76, 17);
			this.radioButtonForceWide.TabIndex = 160;
			this.radioButtonForceWide.TabStop = true;
			this.radioButtonForceWide.Text = "Force 16:9";
			this.radioButtonForceWide.UseVisualStyleBackColor = true;
			this.radioButtonForceWide.CheckedChanged += new System.EventHandler(this.radioButtonForceWide_CheckedChanged);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// timerConfigChanged
			// 
			this.timerConfigChanged.Interval = 10;
			this.timerConfigChanged.Tick += new System.EventHandler(this.timerConfigChanged_Tick);
			// 
			// loadVideoFromURLToolStripMenuItem
			// 
			this.loadVideoFromURLToolStripMenuItem.Name = "loadVideoFromURLToolStripMenuItem";
			this.loadVideoFromURLToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.loadVideoFromURLToolStripMenuItem.Text = "Load video from URL...";
			this.loadVideoFromURLToolStripMenuItem.Click += new System.EventHandler(this.loadVideoFromURLToolStripMenuItem_Click);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(741, 566);
			this.Controls.Add(this.radioButtonForceWide);
			this.Controls.Add(this.radioButtonKeepAspect);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.labelVideoPosition);
			this.Controls.Add(this.trackBarPosition);
			this.Controls.Add(this.labelMeterLeft);
			this.Controls.Add(this.labelMeterRight);
			this.Controls.Add(this.buttonStopVideo);
			this.Controls.Add(this.buttonPauseVideo);
			this.Controls.Add(this.buttonPlayVideo);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form1";
			this.Text = "Video player with On Screen Display and image adjustment";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.trackBarPosition)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        #endregion

        private System.Windows.Forms.Label labelVideoPosition;
		private System.Windows.Forms.TrackBar trackBarPosition;
		private System.Windows.Forms.Label labelMeterLeft;
		private System.Windows.Forms.Label labelMeterRight;
		private System.Windows.Forms.Button buttonStopVideo;
		private System.Windows.Forms.Button buttonPauseVideo;
		private System.Windows.Forms.Button buttonPlayVideo;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeVideoToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem imageAdjustToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusStatus;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusPosition;
		private System.Windows.Forms.Timer	timer1;
		private System.Windows.Forms.RadioButton radioButtonKeepAspect;
		private System.Windows.Forms.RadioButton radioButtonForceWide;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enterFullScreenModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullScreenToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusTransformFilter;
        private System.Windows.Forms.Timer timerConfigChanged;
		private System.Windows.Forms.ToolStripMenuItem oSDSettingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem loadVideoFromURLToolStripMenuItem;
    }
}
