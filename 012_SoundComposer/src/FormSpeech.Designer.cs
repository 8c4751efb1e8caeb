namespace SoundComposer
{
    partial class FormSpeech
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
            this.TextFriendlyName = new System.Windows.Forms.TextBox();
            this.ComboChannel = new System.Windows.Forms.ComboBox();
            this.TextSpeechString = new System.Windows.Forms.TextBox();
            this.TextAmplitude = new System.Windows.Forms.TextBox();
            this.ComboVoice = new System.Windows.Forms.ComboBox();
            this.TextPathname = new System.Windows.Forms.TextBox();
            this.CommandBrowse = new System.Windows.Forms.Button();
            this.CommandOK = new System.Windows.Forms.Button();
            this.CommandCancel = new System.Windows.Forms.Button();
            this.Label5 = new System.Windows.Forms.Label();
            this.LabelDestChannel = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.textBoxOffset = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.CheckDownmix = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // TextFriendlyName
            // 
            this.TextFriendlyName.AcceptsReturn = true;
            this.TextFriendlyName.BackColor = System.Drawing.SystemColors.Window;
            this.TextFriendlyName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TextFriendlyName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.TextFriendlyName.Location = new System.Drawing.Point(196, 16);
            this.TextFriendlyName.MaxLength = 0;
            this.TextFriendlyName.Name = "TextFriendlyName";
            this.TextFriendlyName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextFriendlyName.Size = new System.Drawing.Size(401, 20);
            this.TextFriendlyName.TabIndex = 1;
            // 
            // ComboChannel
            // 
            this.ComboChannel.BackColor = System.Drawing.SystemColors.Window;
            this.ComboChannel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ComboChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboChannel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ComboChannel.Location = new System.Drawing.Point(196, 202);
            this.ComboChannel.Name = "ComboChannel";
            this.ComboChannel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ComboChannel.Size = new System.Drawing.Size(201, 21);
            this.ComboChannel.TabIndex = 12;
            // 
            // TextSpeechString
            // 
            this.TextSpeechString.AcceptsReturn = true;
            this.TextSpeechString.BackColor = System.Drawing.SystemColors.Window;
            this.TextSpeechString.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TextSpeechString.ForeColor = System.Drawing.SystemColors.WindowText;
            this.TextSpeechString.Location = new System.Drawing.Point(196, 56);
            this.TextSpeechString.MaxLength = 0;
            this.TextSpeechString.Name = "TextSpeechString";
            this.TextSpeechString.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextSpeechString.Size = new System.Drawing.Size(401, 20);
            this.TextSpeechString.TabIndex = 3;
            this.TextSpeechString.Text = "This is a simple text";
            // 
            // TextAmplitude
            // 
            this.TextAmplitude.AcceptsReturn = true;
            this.TextAmplitude.BackColor = System.Drawing.SystemColors.Window;
            this.TextAmplitude.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TextAmplitude.ForeColor = System.Drawing.SystemColors.WindowText;
            this.TextAmplitude.Location = new System.Drawing.Point(196, 165);
            this.TextAmplitude.MaxLength = 0;
            this.TextAmplitude.Name = "TextAmplitude";
            this.TextAmplitude.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextAmplitude.Size = new System.Drawing.Size(201, 20);
            this.TextAmplitude.TabIndex = 10;
            this.TextAmplitude.Text = "100";
            // 
            // ComboVoice
            // 
            this.ComboVoice.BackColor = System.Drawing.SystemColors.Window;
            this.ComboVoice.Cursor = System.Windows.Forms.Cursors.Default;
            this.ComboVoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboVoice.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ComboVoice.Location = new System.Drawing.Point(196, 127);
            this.ComboVoice.Name = "ComboVoice";
            this.ComboVoice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ComboVoice.Size = new System.Drawing.Size(201, 21);
            this.ComboVoice.TabIndex = 8;
            // 
            // TextPathname
            // 
            this.TextPathname.AcceptsReturn = true;
            this.TextPathname.BackColor = System.Drawing.SystemColors.Window;
            this.TextPathname.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TextPathname.ForeColor = System.Drawing.SystemColors.WindowText;
            this.TextPathname.Location = new System.Drawing.Point(196, 92);
            this.TextPathname.MaxLength = 0;
            this.TextPathname.Name = "TextPathname";
            this.TextPathname.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextPathname.Size = new System.Drawing.Size(401, 20);
            this.TextPathname.TabIndex = 5;
            // 
            // CommandBrowse
            // 
            this.CommandBrowse.BackColor = System.Drawing.SystemColors.Control;
            this.CommandBrowse.Cursor = System.Windows.Forms.Cursors.Default;
            this.CommandBrowse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CommandBrowse.Location = new System.Drawing.Point(603, 89);
            this.CommandBrowse.Name = "CommandBrowse";
            this.CommandBrowse.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CommandBrowse.Size = new System.Drawing.Size(72, 26);
            this.CommandBrowse.TabIndex = 6;
            this.CommandBrowse.Text = "Browse...";
            this.CommandBrowse.UseVisualStyleBackColor = false;
            this.CommandBrowse.Click += new System.EventHandler(this.CommandBrowse_Click);
            // 
            // CommandOK
            // 
            this.CommandOK.BackColor = System.Drawing.SystemColors.Control;
            this.CommandOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.CommandOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CommandOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CommandOK.Location = new System.Drawing.Point(219, 317);
            this.CommandOK.Name = "CommandOK";
            this.CommandOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CommandOK.Size = new System.Drawing.Size(113, 33);
            this.CommandOK.TabIndex = 15;
            this.CommandOK.Text = "OK";
            this.CommandOK.UseVisualStyleBackColor = false;
            this.CommandOK.Click += new System.EventHandler(this.CommandOK_Click);
            // 
            // CommandCancel
            // 
            this.CommandCancel.BackColor = System.Drawing.SystemColors.Control;
            this.CommandCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.CommandCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CommandCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CommandCancel.Location = new System.Drawing.Point(363, 317);
            this.CommandCancel.Name = "CommandCancel";
            this.CommandCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CommandCancel.Size = new System.Drawing.Size(113, 33);
            this.CommandCancel.TabIndex = 16;
            this.CommandCancel.Text = "Cancel";
            this.CommandCancel.UseVisualStyleBackColor = false;
            this.CommandCancel.Click += new System.EventHandler(this.CommandCancel_Click);
            // 
            // Label5
            // 
            this.Label5.BackColor = System.Drawing.SystemColors.Control;
            this.Label5.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label5.Location = new System.Drawing.Point(12, 17);
            this.Label5.Name = "Label5";
            this.Label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label5.Size = new System.Drawing.Size(169, 17);
            this.Label5.TabIndex = 0;
            this.Label5.Text = "Friendly name";
            this.Label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelDestChannel
            // 
            this.LabelDestChannel.BackColor = System.Drawing.SystemColors.Control;
            this.LabelDestChannel.Cursor = System.Windows.Forms.Cursors.Default;
            this.LabelDestChannel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelDestChannel.Location = new System.Drawing.Point(12, 204);
            this.LabelDestChannel.Name = "LabelDestChannel";
            this.LabelDestChannel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.LabelDestChannel.Size = new System.Drawing.Size(169, 17);
            this.LabelDestChannel.TabIndex = 11;
            this.LabelDestChannel.Text = "Destination mono channel";
            this.LabelDestChannel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.SystemColors.Control;
            this.Label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label1.Location = new System.Drawing.Point(12, 57);
            this.Label1.Name = "Label1";
            this.Label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label1.Size = new System.Drawing.Size(169, 17);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "String of text to speech";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Label3
            // 
            this.Label3.BackColor = System.Drawing.SystemColors.Control;
            this.Label3.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label3.Location = new System.Drawing.Point(12, 166);
            this.Label3.Name = "Label3";
            this.Label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label3.Size = new System.Drawing.Size(169, 17);
            this.Label3.TabIndex = 9;
            this.Label3.Text = "Amplitude in percentage";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.SystemColors.Control;
            this.Label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label2.Location = new System.Drawing.Point(12, 130);
            this.Label2.Name = "Label2";
            this.Label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label2.Size = new System.Drawing.Size(169, 17);
            this.Label2.TabIndex = 7;
            this.Label2.Text = "Speaking voice";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Label4
            // 
            this.Label4.BackColor = System.Drawing.SystemColors.Control;
            this.Label4.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label4.Location = new System.Drawing.Point(12, 89);
            this.Label4.Name = "Label4";
            this.Label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label4.Size = new System.Drawing.Size(169, 17);
            this.Label4.TabIndex = 4;
            this.Label4.Text = "File of text to speech";
            this.Label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // textBoxOffset
            // 
            this.textBoxOffset.AcceptsReturn = true;
            this.textBoxOffset.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxOffset.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxOffset.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxOffset.Location = new System.Drawing.Point(196, 270);
            this.textBoxOffset.MaxLength = 0;
            this.textBoxOffset.Name = "textBoxOffset";
            this.textBoxOffset.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBoxOffset.Size = new System.Drawing.Size(201, 20);
            this.textBoxOffset.TabIndex = 14;
            this.textBoxOffset.Text = "0";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.Control;
            this.label6.Cursor = System.Windows.Forms.Cursors.Default;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(12, 271);
            this.label6.Name = "label6";
            this.label6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label6.Size = new System.Drawing.Size(169, 17);
            this.label6.TabIndex = 13;
            this.label6.Text = "Offset in milliseconds";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CheckDownmix
            // 
            this.CheckDownmix.BackColor = System.Drawing.SystemColors.Control;
            this.CheckDownmix.Cursor = System.Windows.Forms.Cursors.Default;
            this.CheckDownmix.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CheckDownmix.Location = new System.Drawing.Point(196, 229);
            this.CheckDownmix.Name = "CheckDownmix";
            this.CheckDownmix.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CheckDownmix.Size = new System.Drawing.Size(145, 22);
            this.CheckDownmix.TabIndex = 78;
            this.CheckDownmix.Text = "Downmix to mono";
            this.CheckDownmix.UseVisualStyleBackColor = false;
            this.CheckDownmix.CheckedChanged += new System.EventHandler(this.CheckDownmix_CheckedChanged);
            // 
            // FormSpeech
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 362);
            this.ControlBox = false;
            this.Controls.Add(this.CheckDownmix);
            this.Controls.Add(this.textBoxOffset);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.TextFriendlyName);
            this.Controls.Add(this.ComboChannel);
            this.Controls.Add(this.TextSpeechString);
            this.Controls.Add(this.TextAmplitude);
            this.Controls.Add(this.ComboVoice);
            this.Controls.Add(this.TextPathname);
            this.Controls.Add(this.CommandBrowse);
            this.Controls.Add(this.CommandOK);
            this.Controls.Add(this.CommandCancel);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.LabelDestChannel);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label4);
            this.Name = "FormSpeech";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add text to speech item to sound composer session";
            this.Load += new System.EventHandler(this.FormSpeech_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.TextBox TextFriendlyName;
        public System.Windows.Forms.ComboBox ComboChannel;
        public System.Windows.Forms.TextBox TextSpeechString;
        public System.Windows.Forms.TextBox TextAmplitude;
        public System.Windows.Forms.ComboBox ComboVoice;
        public System.Windows.Forms.TextBox TextPathname;
        public System.Windows.Forms.Button CommandBrowse;
        public System.Windows.Forms.Button CommandOK;
        public System.Windows.Forms.Button CommandCancel;
        public System.Windows.Forms.Label Label5;
        public System.Windows.Forms.Label LabelDestChannel;
        public System.Windows.Forms.Label Label1;
        public System.Windows.Forms.Label Label3;
        public System.Windows.Forms.Label Label2;
        public System.Windows.Forms.Label Label4;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.TextBox textBoxOffset;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.CheckBox CheckDownmix;
    }
}
