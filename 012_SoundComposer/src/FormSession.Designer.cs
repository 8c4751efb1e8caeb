namespace SoundComposer
{
    partial class FormSession
    {
        private void InitializeComponent()
        {
            this.ComboSamplerate = new System.Windows.Forms.ComboBox();
            this.ComboChannels = new System.Windows.Forms.ComboBox();
            this.CheckAutoStop = new System.Windows.Forms.CheckBox();
            this.CommandOK = new System.Windows.Forms.Button();
            this.CommandCancel = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(12, 17);
            this.Label1.Size = new System.Drawing.Size(169, 17);
            this.Label1.Text = "Sample rate in Hz";
            // 
            // ComboSamplerate
            // 
            this.ComboSamplerate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboSamplerate.Items.AddRange(new object[] { "8000", "11025", "22050", "32000", "44100", "48000", "96000" });
            this.ComboSamplerate.Location = new System.Drawing.Point(196, 14);
            this.ComboSamplerate.Size = new System.Drawing.Size(121, 21);
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(12, 52);
            this.Label2.Size = new System.Drawing.Size(169, 17);
            this.Label2.Text = "Number of channels";
            // 
            // ComboChannels
            // 
            this.ComboChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboChannels.Items.AddRange(new object[] { "2", "4", "6", "8" });
            this.ComboChannels.Location = new System.Drawing.Point(196, 49);
            this.ComboChannels.Size = new System.Drawing.Size(121, 21);
            // 
            // CheckAutoStop
            // 
            this.CheckAutoStop.Location = new System.Drawing.Point(196, 82);
            this.CheckAutoStop.Size = new System.Drawing.Size(240, 22);
            this.CheckAutoStop.Text = "Stop automatically when done";
            // 
            // CommandOK
            // 
            this.CommandOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CommandOK.Location = new System.Drawing.Point(80, 122);
            this.CommandOK.Size = new System.Drawing.Size(113, 33);
            this.CommandOK.Text = "OK";
            this.CommandOK.Click += new System.EventHandler(this.CommandOK_Click);
            // 
            // CommandCancel
            // 
            this.CommandCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CommandCancel.Location = new System.Drawing.Point(220, 122);
            this.CommandCancel.Size = new System.Drawing.Size(113, 33);
            this.CommandCancel.Text = "Cancel";
            this.CommandCancel.Click += new System.EventHandler(this.CommandCancel_Click);
            // 
            // FormSession
            // 
            this.ClientSize = new System.Drawing.Size(420, 170);
            this.ControlBox = false;
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.ComboSamplerate);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.ComboChannels);
            this.Controls.Add(this.CheckAutoStop);
            this.Controls.Add(this.CommandOK);
            this.Controls.Add(this.CommandCancel);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New sound composer session";
            this.Load += new System.EventHandler(this.FormSession_Load);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.ComboBox ComboSamplerate;
        public System.Windows.Forms.ComboBox ComboChannels;
        public System.Windows.Forms.CheckBox CheckAutoStop;
        public System.Windows.Forms.Button CommandOK;
        public System.Windows.Forms.Button CommandCancel;
        public System.Windows.Forms.Label Label1;
        public System.Windows.Forms.Label Label2;
    }
}
