namespace SoundComposer
{
    partial class FormSoundFile
    {
        private void InitializeComponent()
        {
            this.TextFriendlyName = new System.Windows.Forms.TextBox();
            this.TextPathname = new System.Windows.Forms.TextBox();
            this.CommandBrowse = new System.Windows.Forms.Button();
            this.TextAmplitude = new System.Windows.Forms.TextBox();
            this.ComboChannel = new System.Windows.Forms.ComboBox();
            this.CheckDownmix = new System.Windows.Forms.CheckBox();
            this.textBoxOffset = new System.Windows.Forms.TextBox();
            this.CommandOK = new System.Windows.Forms.Button();
            this.CommandCancel = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.LabelDestChannel = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(12, 17);
            this.Label1.Size = new System.Drawing.Size(180, 17);
            this.Label1.Text = "Friendly name";
            // 
            // TextFriendlyName
            // 
            this.TextFriendlyName.Location = new System.Drawing.Point(196, 16);
            this.TextFriendlyName.Size = new System.Drawing.Size(401, 20);
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(12, 55);
            this.Label2.Size = new System.Drawing.Size(180, 17);
            this.Label2.Text = "Sound file";
            // 
            // TextPathname
            // 
            this.TextPathname.Location = new System.Drawing.Point(196, 54);
            this.TextPathname.Size = new System.Drawing.Size(401, 20);
            // 
            // CommandBrowse
            // 
            this.CommandBrowse.Location = new System.Drawing.Point(603, 51);
            this.CommandBrowse.Size = new System.Drawing.Size(72, 26);
            this.CommandBrowse.Text = "Browse...";
            this.CommandBrowse.Click += new System.EventHandler(this.CommandBrowse_Click);
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(12, 93);
            this.Label3.Size = new System.Drawing.Size(180, 17);
            this.Label3.Text = "Amplitude in percentage";
            // 
            // TextAmplitude
            // 
            this.TextAmplitude.Location = new System.Drawing.Point(196, 92);
            this.TextAmplitude.Size = new System.Drawing.Size(201, 20);
            this.TextAmplitude.Text = "100";
            // 
            // LabelDestChannel
            // 
            this.LabelDestChannel.Location = new System.Drawing.Point(12, 131);
            this.LabelDestChannel.Size = new System.Drawing.Size(180, 17);
            // 
            // ComboChannel
            // 
            this.ComboChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboChannel.Location = new System.Drawing.Point(196, 128);
            this.ComboChannel.Size = new System.Drawing.Size(201, 21);
            // 
            // CheckDownmix
            // 
            this.CheckDownmix.Location = new System.Drawing.Point(196, 158);
            this.CheckDownmix.Size = new System.Drawing.Size(145, 22);
            this.CheckDownmix.Text = "Downmix to mono";
            this.CheckDownmix.Click += new System.EventHandler(this.CheckDownmix_Click);
            // 
            // Label4
            // 
            this.Label4.Location = new System.Drawing.Point(12, 197);
            this.Label4.Size = new System.Drawing.Size(180, 17);
            this.Label4.Text = "Offset in milliseconds";
            // 
            // textBoxOffset
            // 
            this.textBoxOffset.Location = new System.Drawing.Point(196, 196);
            this.textBoxOffset.Size = new System.Drawing.Size(201, 20);
            this.textBoxOffset.Text = "0";
            // 
            // CommandOK
            // 
            this.CommandOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CommandOK.Location = new System.Drawing.Point(219, 240);
            this.CommandOK.Size = new System.Drawing.Size(113, 33);
            this.CommandOK.Text = "OK";
            this.CommandOK.Click += new System.EventHandler(this.CommandOK_Click);
            // 
            // CommandCancel
            // 
            this.CommandCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CommandCancel.Location = new System.Drawing.Point(363, 240);
            this.CommandCancel.Size = new System.Drawing.Size(113, 33);
            this.CommandCancel.Text = "Cancel";
            this.CommandCancel.Click += new System.EventHandler(this.CommandCancel_Click);
            // 
            // FormSoundFile
            // 
            this.ClientSize = new System.Drawing.Size(694, 288);
            this.ControlBox = false;
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.TextFriendlyName);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.TextPathname);
            this.Controls.Add(this.CommandBrowse);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.TextAmplitude);
            this.Controls.Add(this.LabelDestChannel);
            this.Controls.Add(this.ComboChannel);
            this.Controls.Add(this.CheckDownmix);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.textBoxOffset);
            this.Controls.Add(this.CommandOK);
            this.Controls.Add(this.CommandCancel);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add a sound file item to sound composer session";
            this.Load += new System.EventHandler(this.FormSoundFile_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.TextBox TextFriendlyName;
        public System.Windows.Forms.TextBox TextPathname;
        public System.Windows.Forms.Button CommandBrowse;
        public System.Windows.Forms.TextBox TextAmplitude;
        public System.Windows.Forms.ComboBox ComboChannel;
        public System.Windows.Forms.CheckBox CheckDownmix;
        public System.Windows.Forms.TextBox textBoxOffset;
        public System.Windows.Forms.Button CommandOK;
        public System.Windows.Forms.Button CommandCancel;
        public System.Windows.Forms.Label Label1;
        public System.Windows.Forms.Label Label2;
        public System.Windows.Forms.Label Label3;
        public System.Windows.Forms.Label LabelDestChannel;
        public System.Windows.Forms.Label Label4;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
