namespace MusicRecognizer
{
	partial class Form1
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing);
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
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ComboResults = new System.Windows.Forms.ComboBox();
			this.TextResults = new System.Windows.Forms.TextBox();
			this.CommandClose = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.CommandStartReconFromLoopbackDevice = new System.Windows.Forms.Button();
			this.comboLoopbackDevices = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.CommandStartReconFromCaptureDevice = new System.Windows.Forms.Button();
			this.comboCaptureDevices = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.CommandRecognize = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.TextHost = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.CommandCreateAccount = new System.Windows.Forms.Button();
			this.TextAccessKey = new System.Windows.Forms.TextBox();
			this.TextSecretKey = new System.Windows.Forms.TextBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.timerEnumDevices = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// pictureBox1
			//
			this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Default;
			this.pictureBox1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pictureBox1.Location = new System.Drawing.Point(563, 415);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.pictureBox1.Size = new System.Drawing.Size(209, 193);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 19;
			this.pictureBox1.TabStop = false;
			//
			// ComboResults
			//
			this.ComboResults.BackColor = System.Drawing.SystemColors.Window;
			this.ComboResults.Cursor = System.Windows.Forms.Cursors.Default;
			this.ComboResults.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboResults.ForeColor = System.Drawing.SystemColors.WindowText;
			this.ComboResults.Location = new System.Drawing.Point(9, 384);
			this.ComboResults.Name = "ComboResults";
			this.ComboResults.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ComboResults.Size = new System.Drawing.Size(545, 21);
			this.ComboResults.TabIndex = 10;
			this.ComboResults.SelectedIndexChanged += new System.EventHandler(this.ComboResults_SelectedIndexChanged);
			//
			// TextResults
			//
			this.TextResults.AcceptsReturn = true;
			this.TextResults.BackColor = System.Drawing.SystemColors.Window;
			this.TextResults.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.TextResults.ForeColor = System.Drawing.SystemColors.WindowText;
			this.TextResults.Location = new System.Drawing.Point(9, 416);
			this.TextResults.MaxLength = 0;
			this.TextResults.Multiline = true;
			this.TextResults.Name = "TextResults";
			this.TextResults.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TextResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.TextResults.Size = new System.Drawing.Size(545, 225);
			this.TextResults.TabIndex = 11;
			//
			// CommandClose
			//
			this.CommandClose.BackColor = System.Drawing.SystemColors.Control;
			this.CommandClose.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandClose.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandClose.Location = new System.Drawing.Point(563, 377);
			this.CommandClose.Name = "CommandClose";
			this.CommandClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandClose.Size = new System.Drawing.Size(209, 33);
			this.CommandClose.TabIndex = 12;
			this.CommandClose.Text = "Close the latest session";
			this.CommandClose.UseVisualStyleBackColor = false;
			this.CommandClose.Click += new System.EventHandler(this.CommandClose_Click);
			//
			// openFileDialog1
			//
			this.openFileDialog1.FileName = "openFileDialog1";
			//
			// label3
			//
			this.label3.BackColor = System.Drawing.SystemColors.Control;
			this.label3.Cursor = System.Windows.Forms.Cursors.Default;
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(11, 364);
			this.label3.Name = "label3";
			this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label3.Size = new System.Drawing.Size(225, 17);
			this.label3.TabIndex = 23;
			this.label3.Text = "Music results";
			//
			// groupBox4
			//
			this.groupBox4.Controls.Add(this.CommandStartReconFromLoopbackDevice);
			this.groupBox4.Controls.Add(this.comboLoopbackDevices);
			this.groupBox4.Location = new System.Drawing.Point(499, 213);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(272, 142);
			this.groupBox4.TabIndex = 97;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Loopback devices";
			//
			// CommandStartReconFromLoopbackDevice
			//
			this.CommandStartReconFromLoopbackDevice.Location = new System.Drawing.Point(47, 89);
			this.CommandStartReconFromLoopbackDevice.Name = "CommandStartReconFromLoopbackDevice";
			this.CommandStartReconFromLoopbackDevice.Size = new System.Drawing.Size(170, 36);
			this.CommandStartReconFromLoopbackDevice.TabIndex = 9;
			this.CommandStartReconFromLoopbackDevice.Text = "Start music recognition";
			this.CommandStartReconFromLoopbackDevice.Click += new System.EventHandler(this.CommandStartReconFromLoopbackDevice_Click);
			//
			// comboLoopbackDevices
			//
			this.comboLoopbackDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLoopbackDevices.Location = new System.Drawing.Point(12, 40);
			this.comboLoopbackDevices.Name = "comboLoopbackDevices";
			this.comboLoopbackDevices.Size = new System.Drawing.Size(248, 21);
			this.comboLoopbackDevices.TabIndex = 8;
			//
			// groupBox3
			//
			this.groupBox3.Controls.Add(this.CommandStartReconFromCaptureDevice);
			this.groupBox3.Controls.Add(this.comboCaptureDevices);
			this.groupBox3.Location = new System.Drawing.Point(221, 213);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(272, 142);
			this.groupBox3.TabIndex = 96;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Capture devices";
			//
			// CommandStartReconFromCaptureDevice
			//
			this.CommandStartReconFromCaptureDevice.Location = new System.Drawing.Point(52, 89);
			this.CommandStartReconFromCaptureDevice.Name = "CommandStartReconFromCaptureDevice";
			this.CommandStartReconFromCaptureDevice.Size = new System.Drawing.Size(170, 36);
			this.CommandStartReconFromCaptureDevice.TabIndex = 7;
			this.CommandStartReconFromCaptureDevice.Text = "Start music recognition";
			this.CommandStartReconFromCaptureDevice.Click += new System.EventHandler(this.CommandStartReconFromCaptureDevice_Click);
			//
			// comboCaptureDevices
			//
			this.comboCaptureDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboCaptureDevices.Location = new System.Drawing.Point(12, 40);
			this.comboCaptureDevices.Name = "comboCaptureDevices";
			this.comboCaptureDevices.Size = new System.Drawing.Size(248, 21);
			this.comboCaptureDevices.TabIndex = 6;
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.CommandRecognize);
			this.groupBox2.Location = new System.Drawing.Point(9, 213);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(204, 142);
			this.groupBox2.TabIndex = 95;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Media file on disk";
			//
			// CommandRecognize
			//
			this.CommandRecognize.BackColor = System.Drawing.SystemColors.Control;
			this.CommandRecognize.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandRecognize.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandRecognize.Location = new System.Drawing.Point(20, 67);
			this.CommandRecognize.Name = "CommandRecognize";
			this.CommandRecognize.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandRecognize.Size = new System.Drawing.Size(161, 58);
			this.CommandRecognize.TabIndex = 5;
			this.CommandRecognize.Text = "Select a file and start music recognition...";
			this.CommandRecognize.UseVisualStyleBackColor = false;
			this.CommandRecognize.Click += new System.EventHandler(this.CommandRecognize_Click);
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.TextHost);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.CommandCreateAccount);
			this.groupBox1.Controls.Add(this.TextAccessKey);
			this.groupBox1.Controls.Add(this.TextSecretKey);
			this.groupBox1.Controls.Add(this.Label2);
			this.groupBox1.Controls.Add(this.Label1);
			this.groupBox1.Location = new System.Drawing.Point(61, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(655, 195);
			this.groupBox1.TabIndex = 94;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "ACRCloud credentials";
			//
			// TextHost
			//
			this.TextHost.AcceptsReturn = true;
			this.TextHost.BackColor = System.Drawing.SystemColors.Window;
			this.TextHost.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.TextHost.ForeColor = System.Drawing.SystemColors.WindowText;
			this.TextHost.Location = new System.Drawing.Point(35, 45);
			this.TextHost.MaxLength = 0;
			this.TextHost.Name = "TextHost";
			this.TextHost.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TextHost.Size = new System.Drawing.Size(281, 20);
			this.TextHost.TabIndex = 1;
			//
			// label5
			//
			this.label5.BackColor = System.Drawing.SystemColors.Control;
			this.label5.Cursor = System.Windows.Forms.Cursors.Default;
			this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label5.Location = new System.Drawing.Point(35, 24);
			this.label5.Name = "label5";
			this.label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label5.Size = new System.Drawing.Size(225, 17);
			this.label5.TabIndex = 26;
			this.label5.Text = "Enter ACRCloud Host URL";
			//
			// label4
			//
			this.label4.Location = new System.Drawing.Point(218, 117);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(218, 19);
			this.label4.TabIndex = 22;
			this.label4.Text = "If you don't have credentials above";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// CommandCreateAccount
			//
			this.CommandCreateAccount.BackColor = System.Drawing.SystemColors.Control;
			this.CommandCreateAccount.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandCreateAccount.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandCreateAccount.Location = new System.Drawing.Point(223, 137);
			this.CommandCreateAccount.Name = "CommandCreateAccount";
			this.CommandCreateAccount.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandCreateAccount.Size = new System.Drawing.Size(209, 49);
			this.CommandCreateAccount.TabIndex = 4;
			this.CommandCreateAccount.Text = "Open the ACRCloud.com website and create your own account and keys";
			this.CommandCreateAccount.UseVisualStyleBackColor = false;
			this.CommandCreateAccount.Click += new System.EventHandler(this.CommandCreateAccount_Click);
			//
			// TextAccessKey
			//
			this.TextAccessKey.AcceptsReturn = true;
			this.TextAccessKey.BackColor = System.Drawing.SystemColors.Window;
			this.TextAccessKey.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.TextAccessKey.ForeColor = System.Drawing.SystemColors.WindowText;
			this.TextAccessKey.Location = new System.Drawing.Point(35, 91);
			this.TextAccessKey.MaxLength = 0;
			this.TextAccessKey.Name = "TextAccessKey";
			this.TextAccessKey.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TextAccessKey.Size = new System.Drawing.Size(281, 20);
			this.TextAccessKey.TabIndex = 2;
			//
			// TextSecretKey
			//
			this.TextSecretKey.AcceptsReturn = true;
			this.TextSecretKey.BackColor = System.Drawing.SystemColors.Window;
			this.TextSecretKey.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.TextSecretKey.ForeColor = System.Drawing.SystemColors.WindowText;
			this.TextSecretKey.Location = new System.Drawing.Point(337, 91);
			this.TextSecretKey.MaxLength = 0;
			this.TextSecretKey.Name = "TextSecretKey";
			this.TextSecretKey.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TextSecretKey.Size = new System.Drawing.Size(281, 20);
			this.TextSecretKey.TabIndex = 3;
			//
			// Label2
			//
			this.Label2.BackColor = System.Drawing.SystemColors.Control;
			this.Label2.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label2.Location = new System.Drawing.Point(337, 72);
			this.Label2.Name = "Label2";
			this.Label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label2.Size = new System.Drawing.Size(225, 17);
			this.Label2.TabIndex = 19;
			this.Label2.Text = "Enter ACRCloud secret key";
			//
			// Label1
			//
			this.Label1.BackColor = System.Drawing.SystemColors.Control;
			this.Label1.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label1.Location = new System.Drawing.Point(35, 72);
			this.Label1.Name = "Label1";
			this.Label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label1.Size = new System.Drawing.Size(225, 17);
			this.Label1.TabIndex = 17;
			this.Label1.Text = "Enter ACRCloud access key";
			//
			// timerEnumDevices
			//
			this.timerEnumDevices.Interval = 10;
			this.timerEnumDevices.Tick += new System.EventHandler(this.timerEnumDevices_Tick);
			//
			// Form1
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(782, 653);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.ComboResults);
			this.Controls.Add(this.TextResults);
			this.Controls.Add(this.CommandClose);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Music Recognizer through ACRCloud";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public System.Windows.Forms.PictureBox pictureBox1;
		public System.Windows.Forms.ComboBox ComboResults;
		public System.Windows.Forms.TextBox TextResults;
		public System.Windows.Forms.Button CommandClose;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		public System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button CommandStartReconFromLoopbackDevice;
		private System.Windows.Forms.ComboBox comboLoopbackDevices;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button CommandStartReconFromCaptureDevice;
		private System.Windows.Forms.ComboBox comboCaptureDevices;
		private System.Windows.Forms.GroupBox groupBox2;
		public System.Windows.Forms.Button CommandRecognize;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.Button CommandCreateAccount;
		public System.Windows.Forms.TextBox TextAccessKey;
		public System.Windows.Forms.TextBox TextSecretKey;
		public System.Windows.Forms.Label Label2;
		public System.Windows.Forms.Label Label1;
		private System.Windows.Forms.Timer timerEnumDevices;
		public System.Windows.Forms.TextBox TextHost;
		public System.Windows.Forms.Label label5;
	}
}
