namespace MidiPlayer
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.buttonForward = new System.Windows.Forms.Button();
            this.buttonRewind = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.trackBarVolume1 = new System.Windows.Forms.TrackBar();
            this.buttonPause = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.labelLeft = new System.Windows.Forms.Label();
            this.labelRight = new System.Windows.Forms.Label();
            this.labelTempo = new System.Windows.Forms.Label();
            this.trackBarTempo = new System.Windows.Forms.TrackBar();
            this.labelDurationOrig = new System.Windows.Forms.Label();
            this.labelDuration = new System.Windows.Forms.Label();
            this.labelPosition = new System.Windows.Forms.Label();
            this.labelBPM = new System.Windows.Forms.Label();
            this.labelPerformed = new System.Windows.Forms.Label();
            this.trackBarPerformed = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxMidiTextNotif = new System.Windows.Forms.TextBox();
            this.textBoxMidiLyricNotif = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonChangeSoundfont = new System.Windows.Forms.Button();
            this.labelSoundfont = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTempo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPerformed)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonForward
            // 
            this.buttonForward.Location = new System.Drawing.Point(372, 29);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(72, 24);
            this.buttonForward.TabIndex = 56;
            this.buttonForward.Text = "Forward";
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
            // 
            // buttonRewind
            // 
            this.buttonRewind.Location = new System.Drawing.Point(300, 29);
            this.buttonRewind.Name = "buttonRewind";
            this.buttonRewind.Size = new System.Drawing.Size(72, 24);
            this.buttonRewind.TabIndex = 55;
            this.buttonRewind.Text = "Rewind";
            this.buttonRewind.Click += new System.EventHandler(this.buttonRewind_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(12, 13);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(424, 16);
            this.labelTitle.TabIndex = 54;
            this.labelTitle.Text = "-";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 53;
            this.label1.Text = "Volume";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackBarVolume1
            // 
            this.trackBarVolume1.Location = new System.Drawing.Point(11, 85);
            this.trackBarVolume1.Maximum = 100;
            this.trackBarVolume1.Name = "trackBarVolume1";
            this.trackBarVolume1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarVolume1.Size = new System.Drawing.Size(45, 137);
            this.trackBarVolume1.TabIndex = 52;
            this.trackBarVolume1.TickFrequency = 10;
            this.trackBarVolume1.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarVolume1.Value = 100;
            this.trackBarVolume1.Scroll += new System.EventHandler(this.trackBarVolume1_Scroll);
            // 
            // buttonPause
            // 
            this.buttonPause.Location = new System.Drawing.Point(156, 29);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(72, 24);
            this.buttonPause.TabIndex = 51;
            this.buttonPause.Text = "Pause";
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(228, 29);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(72, 24);
            this.buttonStop.TabIndex = 50;
            this.buttonStop.Text = "Stop";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonPlay
            // 
            this.buttonPlay.Location = new System.Drawing.Point(84, 29);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(72, 24);
            this.buttonPlay.TabIndex = 49;
            this.buttonPlay.Text = "Play";
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(12, 29);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(72, 24);
            this.buttonLoad.TabIndex = 48;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // labelLeft
            // 
            this.labelLeft.BackColor = System.Drawing.Color.Black;
            this.labelLeft.Location = new System.Drawing.Point(68, 71);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new System.Drawing.Size(10, 143);
            this.labelLeft.TabIndex = 81;
            // 
            // labelRight
            // 
            this.labelRight.BackColor = System.Drawing.Color.Black;
            this.labelRight.Location = new System.Drawing.Point(76, 71);
            this.labelRight.Name = "labelRight";
            this.labelRight.Size = new System.Drawing.Size(10, 143);
            this.labelRight.TabIndex = 80;
            // 
            // labelTempo
            // 
            this.labelTempo.Location = new System.Drawing.Point(92, 69);
            this.labelTempo.Name = "labelTempo";
            this.labelTempo.Size = new System.Drawing.Size(83, 16);
            this.labelTempo.TabIndex = 84;
            this.labelTempo.Text = "Tempo 0%";
            this.labelTempo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackBarTempo
            // 
            this.trackBarTempo.Location = new System.Drawing.Point(111, 85);
            this.trackBarTempo.Maximum = 90;
            this.trackBarTempo.Minimum = -90;
            this.trackBarTempo.Name = "trackBarTempo";
            this.trackBarTempo.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarTempo.Size = new System.Drawing.Size(45, 137);
            this.trackBarTempo.TabIndex = 83;
            this.trackBarTempo.TickFrequency = 10;
            this.trackBarTempo.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarTempo.Scroll += new System.EventHandler(this.trackBarTempo_Scroll);
            // 
            // labelDurationOrig
            // 
            this.labelDurationOrig.AutoSize = true;
            this.labelDurationOrig.Location = new System.Drawing.Point(181, 71);
            this.labelDurationOrig.Name = "labelDurationOrig";
            this.labelDurationOrig.Size = new System.Drawing.Size(93, 13);
            this.labelDurationOrig.TabIndex = 85;
            this.labelDurationOrig.Text = "Original duration: ";
            // 
            // labelDuration
            // 
            this.labelDuration.AutoSize = true;
            this.labelDuration.Location = new System.Drawing.Point(181, 95);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(94, 13);
            this.labelDuration.TabIndex = 86;
            this.labelDuration.Text = "Current duration: ";
            // 
            // labelPosition
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.Location = new System.Drawing.Point(181, 119);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new System.Drawing.Size(51, 13);
            this.labelPosition.TabIndex = 87;
            this.labelPosition.Text = "Position: ";
            // 
            // labelBPM
            // 
            this.labelBPM.AutoSize = true;
            this.labelBPM.Location = new System.Drawing.Point(181, 143);
            this.labelBPM.Name = "labelBPM";
            this.labelBPM.Size = new System.Drawing.Size(34, 13);
            this.labelBPM.TabIndex = 88;
            this.labelBPM.Text = "BPM: ";
            // 
            // labelPerformed
            // 
            this.labelPerformed.Location = new System.Drawing.Point(199, 171);
            this.labelPerformed.Name = "labelPerformed";
            this.labelPerformed.Size = new System.Drawing.Size(200, 18);
            this.labelPerformed.TabIndex = 89;
            this.labelPerformed.Text = "Performed: 0%";
            this.labelPerformed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackBarPerformed
            // 
            this.trackBarPerformed.Location = new System.Drawing.Point(161, 192);
            this.trackBarPerformed.Maximum = 100;
            this.trackBarPerformed.Name = "trackBarPerformed";
            this.trackBarPerformed.Size = new System.Drawing.Size(276, 45);
            this.trackBarPerformed.TabIndex = 90;
            this.trackBarPerformed.TickFrequency = 5;
            this.trackBarPerformed.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarPerformed.Scroll += new System.EventHandler(this.trackBarPerformed_Scroll);
            this.trackBarPerformed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarPerformed_MouseDown);
            this.trackBarPerformed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarPerformed_MouseUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 246);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 13);
            this.label3.TabIndex = 91;
            this.label3.Text = "Text notifications";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(303, 246);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 92;
            this.label4.Text = "Lyric notifications";
            // 
            // textBoxMidiTextNotif
            // 
            this.textBoxMidiTextNotif.Location = new System.Drawing.Point(12, 262);
            this.textBoxMidiTextNotif.Multiline = true;
            this.textBoxMidiTextNotif.Name = "textBoxMidiTextNotif";
            this.textBoxMidiTextNotif.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMidiTextNotif.Size = new System.Drawing.Size(281, 205);
            this.textBoxMidiTextNotif.TabIndex = 93;
            // 
            // textBoxMidiLyricNotif
            // 
            this.textBoxMidiLyricNotif.Location = new System.Drawing.Point(303, 262);
            this.textBoxMidiLyricNotif.Multiline = true;
            this.textBoxMidiLyricNotif.Name = "textBoxMidiLyricNotif";
            this.textBoxMidiLyricNotif.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMidiLyricNotif.Size = new System.Drawing.Size(281, 205);
            this.textBoxMidiLyricNotif.TabIndex = 94;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonChangeSoundfont);
            this.groupBox1.Controls.Add(this.labelSoundfont);
            this.groupBox1.Location = new System.Drawing.Point(11, 485);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(566, 99);
            this.groupBox1.TabIndex = 95;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Soundfont";
            // 
            // buttonChangeSoundfont
            // 
            this.buttonChangeSoundfont.Location = new System.Drawing.Point(9, 55);
            this.buttonChangeSoundfont.Name = "buttonChangeSoundfont";
            this.buttonChangeSoundfont.Size = new System.Drawing.Size(193, 25);
            this.buttonChangeSoundfont.TabIndex = 93;
            this.buttonChangeSoundfont.Text = "Change soundfont ...";
            this.buttonChangeSoundfont.UseVisualStyleBackColor = true;
            this.buttonChangeSoundfont.Click += new System.EventHandler(this.buttonChangeSoundfont_Click);
            // 
            // labelSoundfont
            // 
            this.labelSoundfont.AutoSize = true;
            this.labelSoundfont.Location = new System.Drawing.Point(6, 30);
            this.labelSoundfont.Name = "labelSoundfont";
            this.labelSoundfont.Size = new System.Drawing.Size(53, 13);
            this.labelSoundfont.TabIndex = 92;
            this.labelSoundfont.Text = "Default: -";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 596);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.textBoxMidiLyricNotif);
            this.Controls.Add(this.textBoxMidiTextNotif);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.trackBarPerformed);
            this.Controls.Add(this.labelPerformed);
            this.Controls.Add(this.labelBPM);
            this.Controls.Add(this.labelPosition);
            this.Controls.Add(this.labelDuration);
            this.Controls.Add(this.labelDurationOrig);
            this.Controls.Add(this.labelTempo);
            this.Controls.Add(this.trackBarTempo);
            this.Controls.Add(this.labelLeft);
            this.Controls.Add(this.labelRight);
            this.Controls.Add(this.buttonForward);
            this.Controls.Add(this.buttonRewind);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trackBarVolume1);
            this.Controls.Add(this.buttonPause);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonPlay);
            this.Controls.Add(this.buttonLoad);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MIDI Player";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTempo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPerformed)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonForward;
        private System.Windows.Forms.Button buttonRewind;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar trackBarVolume1;
        private System.Windows.Forms.Button buttonPause;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonPlay;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Label labelLeft;
        private System.Windows.Forms.Label labelRight;
        private System.Windows.Forms.Label labelTempo;
        private System.Windows.Forms.TrackBar trackBarTempo;
        private System.Windows.Forms.Label labelDurationOrig;
        private System.Windows.Forms.Label labelDuration;
        private System.Windows.Forms.Label labelPosition;
        private System.Windows.Forms.Label labelBPM;
        private System.Windows.Forms.Label labelPerformed;
        private System.Windows.Forms.TrackBar trackBarPerformed;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxMidiTextNotif;
        private System.Windows.Forms.TextBox textBoxMidiLyricNotif;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonChangeSoundfont;
        private System.Windows.Forms.Label labelSoundfont;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Timer timer1;
    }
}
