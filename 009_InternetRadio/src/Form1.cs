/*
 * Runs a small internet radio player: a form whose preset toggle buttons or a typed URL ask the
 * audio library to load a stream into player 0, and whose Pause, Stop and volume controls act on
 * that same player. Form1_Load must run first, initialising the sound system, registering
 * PlayerCallback and attaching the VU meter to a label, before any stream is requested. Loading is
 * asynchronous: the library reports connecting, buffering, loading and tag events through
 * PlayerCallback, which moves itself onto the UI thread and then updates the tag box, the URL box
 * and which controls are enabled. A timer keeps Load enabled only while the typed URL has a
 * recognised prefix, and closing the form disposes the library object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AudioDjStudioApi;

namespace InternetRadio
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxStationURL;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.TextBox textBoxTags;
        private System.Windows.Forms.RadioButton radioButton80sBB;
        private System.Windows.Forms.RadioButton radioButton70sBB;
        private System.Windows.Forms.RadioButton radioButtonClassicalBB;
        private System.Windows.Forms.RadioButton radioButtonRockBB;
        private System.Windows.Forms.RadioButton radioButtonTopHitsBB;
        private System.Windows.Forms.RadioButton radioButtonSalsaBB;
        /// <summary>
        /// Its Elapsed handler re-checks the typed URL; SynchronizingObject is set to the form in
        /// InitializeComponent, so the handler runs on the UI thread and may touch controls
        /// directly.
        /// </summary>
        private System.Timers.Timer timer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label labelVuMeter;
        private System.Windows.Forms.TrackBar trackBarVolume;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonPause;
        private System.Windows.Forms.Label labelVolume;
        private System.Windows.Forms.RadioButton radioButtonCountryBB;
        private System.Windows.Forms.TextBox textBoxCurrentURL;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and the null check in Dispose
        /// is what keeps disposal from throwing.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds the callback delegate for the form's lifetime, so the delegate handed to the
        /// library stays referenced while the library may still call it.
        /// </summary>
        private CallbackForPlayersEvents addrCallbackForPlayersEvents;
        /// <summary>
        /// One library object shared by every handler; it is created with the form but is only used
        /// after Form1_Load has initialised the sound system, and it is disposed in
        /// Form1_FormClosing.
        /// </summary>
        internal AudioDjStudioApiObj m_audioAPI = new AudioDjStudioApiObj();

        public Form1()
        { 
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.radioButton80sBB = new System.Windows.Forms.RadioButton();
            this.radioButton70sBB = new System.Windows.Forms.RadioButton();
            this.radioButtonClassicalBB = new System.Windows.Forms.RadioButton();
            this.radioButtonCountryBB = new System.Windows.Forms.RadioButton();
            this.radioButtonRockBB = new System.Windows.Forms.RadioButton();
            this.radioButtonTopHitsBB = new System.Windows.Forms.RadioButton();
            this.radioButtonSalsaBB = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxStationURL = new System.Windows.Forms.TextBox();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.textBoxTags = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Timers.Timer();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelVolume = new System.Windows.Forms.Label();
            this.labelVuMeter = new System.Windows.Forms.Label();
            this.trackBarVolume = new System.Windows.Forms.TrackBar();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonPause = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxCurrentURL = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButton80sBB
            // 
            this.radioButton80sBB.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton80sBB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton80sBB.Location = new System.Drawing.Point(53, 40);
            this.radioButton80sBB.Name = "radioButton80sBB";
            this.radioButton80sBB.Size = new System.Drawing.Size(224, 24);
            this.radioButton80sBB.TabIndex = 1;
            this.radioButton80sBB.Text = "Best of the 80s";
            this.radioButton80sBB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton80sBB.CheckedChanged += new System.EventHandler(this.radioButton80sBB_CheckedChanged);
            // 
            // radioButton70sBB
            // 
            this.radioButton70sBB.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton70sBB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton70sBB.Location = new System.Drawing.Point(53, 64);
            this.radioButton70sBB.Name = "radioButton70sBB";
            this.radioButton70sBB.Size = new System.Drawing.Size(224, 24);
            this.radioButton70sBB.TabIndex = 2;
            this.radioButton70sBB.Text = "Best of the 70s";
            this.radioButton70sBB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton70sBB.CheckedChanged += new System.EventHandler(this.radioButton70sBB_CheckedChanged);
            // 
            // radioButtonClassicalBB
            // 
            this.radioButtonClassicalBB.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonClassicalBB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonClassicalBB.Location = new System.Drawing.Point(53, 88);
            this.radioButtonClassicalBB.Name = "radioButtonClassicalBB";
            this.radioButtonClassicalBB.Size = new System.Drawing.Size(224, 24);
            this.radioButtonClassicalBB.TabIndex = 3;
            this.radioButtonClassicalBB.Text = "Classical";
            this.radioButtonClassicalBB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonClassicalBB.CheckedChanged += new System.EventHandler(this.radioButtonClassicalBB_CheckedChanged);
            // 
            // radioButtonCountryBB
            // 
            this.radioButtonCountryBB.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonCountryBB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonCountryBB.Location = new System.Drawing.Point(53, 112);
            this.radioButtonCountryBB.Name = "radioButtonCountryBB";
            this.radioButtonCountryBB.Size = new System.Drawing.Size(224, 24);
            this.radioButtonCountryBB.TabIndex = 4;
            this.radioButtonCountryBB.Text = "Country";
            this.radioButtonCountryBB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonCountryBB.CheckedChanged += new System.EventHandler(this.radioButtonCountryBB_CheckedChanged);
            // 
            // radioButtonRockBB
            // 
            this.radioButtonRockBB.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonRockBB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonRockBB.Location = new System.Drawing.Point(53, 136);
            this.radioButtonRockBB.Name = "radioButtonRockBB";
            this.radioButtonRockBB.Size = new System.Drawing.Size(224, 24);
            this.radioButtonRockBB.TabIndex = 5;
            this.radioButtonRockBB.Text = "Rock";
            this.radioButtonRockBB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonRockBB.CheckedChanged += new System.EventHandler(this.radioButtonRockBB_CheckedChanged);
            // 
            // radioButtonTopHitsBB
            // 
            this.radioButtonTopHitsBB.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonTopHitsBB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonTopHitsBB.Location = new System.Drawing.Point(53, 160);
            this.radioButtonTopHitsBB.Name = "radioButtonTopHitsBB";
            this.radioButtonTopHitsBB.Size = new System.Drawing.Size(224, 24);
            this.radioButtonTopHitsBB.TabIndex = 6;
            this.radioButtonTopHitsBB.Text = "Top hits";
            this.radioButtonTopHitsBB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonTopHitsBB.CheckedChanged += new System.EventHandler(this.radioButtonTopHitsBB_CheckedChanged);
            // 
            // radioButtonSalsaBB
            // 
            this.radioButtonSalsaBB.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonSalsaBB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonSalsaBB.Location = new System.Drawing.Point(53, 184);
            this.radioButtonSalsaBB.Name = "radioButtonSalsaBB";
            this.radioButtonSalsaBB.Size = new System.Drawing.Size(224, 24);
            this.radioButtonSalsaBB.TabIndex = 61;
            this.radioButtonSalsaBB.Text = "Salsa";
            this.radioButtonSalsaBB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonSalsaBB.CheckedChanged += new System.EventHandler(this.radioButtonSalsaBB_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 392);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(288, 16);
            this.label2.TabIndex = 15;
            this.label2.Text = "Enter your own radio station URL";
            // 
            // textBoxStationURL
            // 
            this.textBoxStationURL.Location = new System.Drawing.Point(8, 408);
            this.textBoxStationURL.Name = "textBoxStationURL";
            this.textBoxStationURL.Size = new System.Drawing.Size(392, 20);
            this.textBoxStationURL.TabIndex = 16;
            // 
            // buttonLoad
            // 
            this.buttonLoad.Enabled = false;
            this.buttonLoad.Location = new System.Drawing.Point(408, 408);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(72, 24);
            this.buttonLoad.TabIndex = 17;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // textBoxTags
            // 
            this.textBoxTags.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTags.Location = new System.Drawing.Point(8, 272);
            this.textBoxTags.Multiline = true;
            this.textBoxTags.Name = "textBoxTags";
            this.textBoxTags.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxTags.Size = new System.Drawing.Size(472, 112);
            this.textBoxTags.TabIndex = 53;
            timer1.Enabled = true;
            timer1.SynchronizingObject = this;
            timer1.Elapsed += new System.Timers.ElapsedEventHandler(timer1_Elapsed);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 256);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 16);
            this.label1.TabIndex = 57;
            this.label1.Text = "Tag contents";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelVolume);
            this.groupBox3.Controls.Add(this.labelVuMeter);
            this.groupBox3.Controls.Add(this.trackBarVolume);
            this.groupBox3.Controls.Add(this.buttonStop);
            this.groupBox3.Controls.Add(this.buttonPause);
            this.groupBox3.Location = new System.Drawing.Point(320, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(160, 240);
            this.groupBox3.TabIndex = 60;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Current stream";
            // 
            // labelVolume
            // 
            this.labelVolume.Location = new System.Drawing.Point(26, 32);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(48, 16);
            this.labelVolume.TabIndex = 57;
            this.labelVolume.Text = "Volume";
            this.labelVolume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelVuMeter
            // 
            this.labelVuMeter.BackColor = System.Drawing.Color.Black;
            this.labelVuMeter.Location = new System.Drawing.Point(84, 32);
            this.labelVuMeter.Name = "labelVuMeter";
            this.labelVuMeter.Size = new System.Drawing.Size(48, 152);
            this.labelVuMeter.TabIndex = 56;
            // 
            // trackBarVolume
            // 
            this.trackBarVolume.Enabled = false;
            this.trackBarVolume.Location = new System.Drawing.Point(28, 48);
            this.trackBarVolume.Maximum = 100;
            this.trackBarVolume.Name = "trackBarVolume";
            this.trackBarVolume.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarVolume.Size = new System.Drawing.Size(45, 144);
            this.trackBarVolume.TabIndex = 55;
            this.trackBarVolume.TickFrequency = 10;
            this.trackBarVolume.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarVolume.Scroll += new System.EventHandler(this.trackBarVolume_Scroll);
            // 
            // buttonStop
            // 
            this.buttonStop.Enabled = false;
            this.buttonStop.Location = new System.Drawing.Point(80, 200);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(64, 24);
            this.buttonStop.TabIndex = 54;
            this.buttonStop.Text = "Stop";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.Enabled = false;
            this.buttonPause.Location = new System.Drawing.Point(16, 200);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(64, 24);
            this.buttonPause.TabIndex = 53;
            this.buttonPause.Text = "Pause";
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 435);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(154, 13);
            this.label4.TabIndex = 64;
            this.label4.Text = "URL of the stream in playback:";
            // 
            // textBoxCurrentURL
            // 
            this.textBoxCurrentURL.Enabled = false;
            this.textBoxCurrentURL.Location = new System.Drawing.Point(8, 456);
            this.textBoxCurrentURL.Multiline = true;
            this.textBoxCurrentURL.Name = "textBoxCurrentURL";
            this.textBoxCurrentURL.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxCurrentURL.Size = new System.Drawing.Size(472, 58);
            this.textBoxCurrentURL.TabIndex = 65;
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(488, 519);
            this.Controls.Add(this.textBoxCurrentURL);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.radioButtonSalsaBB);
            this.Controls.Add(this.radioButtonTopHitsBB);
            this.Controls.Add(this.radioButtonRockBB);
            this.Controls.Add(this.radioButtonCountryBB);
            this.Controls.Add(this.radioButtonClassicalBB);
            this.Controls.Add(this.radioButton70sBB);
            this.Controls.Add(this.radioButton80sBB);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxTags);
            this.Controls.Add(this.textBoxStationURL);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.label2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Internet Radio";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() 
        {        
            // Runs the message loop on this STA thread until the form closes; the library
            // callbacks and the timer are brought back onto this thread before they touch any
            // control.
            Application.Run(new Form1());        
        }

        // Invoked by audio library thread
        delegate void CallbackForPlayersEventsDelegate(enumPlayerEvents nEvent, Int16 nPlayer, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength);
        /// <summary>
        /// Entry point for every player event from the library, which calls it on its own thread;
        /// event data arrives in nData1, nData2, fData3 and a UTF-16 buffer whose meaning depends
        /// on nEvent.
        /// </summary>
        void PlayerCallback(enumPlayerEvents nEvent, Int16 nPlayer, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength)
        {
            // if this function is activated by audio lib
            if (this.InvokeRequired == true)
            {
                // Re-enters this same method through a delegate so the switch below runs on the UI
                // thread; the seven arguments must keep the parameter order.
                CallbackForPlayersEventsDelegate dlgt = new CallbackForPlayersEventsDelegate(PlayerCallback);
                object[] args = new object[7];
                args[0] = nEvent;
                args[1] = nPlayer;
                args[2] = nData1;
                args[3] = nData2;
                args[4] = fData3;
                args[5] = pBufferUnicode;
                args[6] = nBufferLength;
                // invoke this function in the UI thread (DANGER: avoid any deadlock on UI thread)
                this.Invoke(dlgt, args);
                // Returning here stops the library thread from also running the switch and
                // touching controls off the UI thread.
                return;
            }

            // Events not listed below are ignored.
            switch (nEvent)
            {
                    // PAUSED
                case enumPlayerEvents.PLAYER_EVENT_TRACK_PAUSED:
                    {
                        buttonPause.Text = "Play";
                        break;
                    }

                    // CONNECTING
                case enumPlayerEvents.PLAYER_EVENT_STREAM_CONNECTING:
                    {
                        textBoxTags.Text = "CONNECTING...";
                        break;
                    }

                    // LOADED (not if buffering - only the first time!)
                case enumPlayerEvents.PLAYER_EVENT_STREAM_LOADED:
                    {
                        textBoxTags.Text = "";
                        // nData1 of 1 means the stream opened, and playback starts at once with
                        // the controls that need a loaded stream enabled; any other value is
                        // reported as a failure.
                        if (nData1 == 1)
                        {
                            buttonPause.Enabled = true;
                            buttonStop.Enabled = true;
                            trackBarVolume.Enabled = true;
                            m_audioAPI.PlaySound(0);
                            buttonPause.Text = "Pause";
                        }
                        else
                        {
                            MessageBox.Show("Invalid URL or stream currently not available: please, retry later");
                        }
                        break;
                    }

                    // LOADED A RADIO URL
                case enumPlayerEvents.PLAYER_EVENT_INTERNET_RADIOURL_LOADED:
                    {
                        String sURL;
                        // The length passed to PtrToStringUni counts characters, not bytes, so
                        // nBufferLength is used as given.
                        sURL = System.Runtime.InteropServices.Marshal.PtrToStringUni(pBufferUnicode, nBufferLength);
                        sURL = sURL.Substring(0, nBufferLength);
                        // Nonzero nData1 means this URL loaded and is shown as the one in
                        // playback; zero clears both boxes so text from an earlier station does
                        // not remain.
                        if (nData1 != 0)
                        {
                            textBoxCurrentURL.Text = sURL;
                        }
                        else
                        {
                            System.Console.WriteLine("Stream pointed by URL " + sURL + " could not be loaded");
                            textBoxTags.Text = "";
                            textBoxCurrentURL.Text = "";
                        }
                        break;
                    }

                    // BUFFERING PROGRESS (0 if start, 100 if finished)
                case enumPlayerEvents.PLAYER_EVENT_STREAM_BUFFERING_PROGRESS:
                    {
                        // For example, nData1 of 40 shows "BUFFERING... 40%".
                        textBoxTags.Text = "BUFFERING... " + nData1 + "%";
                        break;
                    }

                    // BUFFERING IN PROGRESS (0 if start, >=1 if progress)
                case enumPlayerEvents.PLAYER_EVENT_STREAM_BUFFERING:
                    {
                        // Zero marks the start of buffering, so Pause, Stop and volume stay
                        // disabled until a nonzero report enables them again.
                        if (nData1 == 0)
                        {
                            textBoxTags.Text = "BUFFERING...";
                            buttonPause.Enabled = false;
                            buttonStop.Enabled = false;
                            trackBarVolume.Enabled = false;
                        }
                        else
                        {
                            textBoxTags.Text = "Stream loaded, waiting for tags (if any) ...";
                            buttonPause.Enabled = true;
                            buttonStop.Enabled = true;
                            trackBarVolume.Enabled = true;
                        }
                        break;
                    }

                    // DOWNLOAD COMPLETED
                case enumPlayerEvents.PLAYER_EVENT_STREAM_DOWNLOAD_COMPLETED:
                    {
                        SoundInfo2 soundInfo2 = new SoundInfo2();
                        m_audioAPI.SoundInfoGet(0, ref soundInfo2);

                        // Plain assignment, so this replaces any buffering or tag text before the
                        // optional artist and title lines are appended.
                        textBoxTags.Text = "Download completed or connection closed by the server\r\n";

                        // if song name and title available in tag string
                        String sTagTitle, sTagArtist;
                        sTagArtist = m_audioAPI.GetFileTagField(0, enumTagFields.FILETAG_FIELD_ARTIST);
                        sTagTitle = m_audioAPI.GetFileTagField(0, enumTagFields.FILETAG_FIELD_TITLE);
                        // Each field is appended only when nonempty; with both empty only the
                        // completion message remains.
                        if (sTagArtist.Length > 0)
                        {
                            textBoxTags.Text += "Artist: " + sTagArtist;
                            textBoxTags.Text += "\r\n";
                        }
                        if (sTagTitle.Length > 0)
                        {
                            textBoxTags.Text += "Title: " + sTagTitle;
                            textBoxTags.Text += "\r\n";
                        }
                        break;
                    }

                    // Tags
                case enumPlayerEvents.PLAYER_EVENT_STREAM_TAG_CONTENT:
                    {
                        // if new song info available in tag
                        SoundInfo2 soundInfo2 = new SoundInfo2();
                        m_audioAPI.SoundInfoGet(0, ref soundInfo2);

                        // here show the type of all tags, and show all tag contents for each tag type
                        {
                            // Cleared first because every following step appends; when an ICY
                            // title is present it becomes the first line.
                            textBoxTags.Text = "";
				            if ( m_audioAPI.IsTagAvailable(0, enumTagTypes.HTTPTAG_ICYTITLE) > 0 )
				            {
					            textBoxTags.Text = m_audioAPI.GetTagString(0, enumTagTypes.HTTPTAG_ICYTITLE, 0);
				            }

				            Int16 nTags;
				            // IsTagAvailable returns how many entries of a tag type exist, and
				            // each index from 0 to count minus 1 is appended on its own line; a
				            // count of 3 appends entries 0, 1 and 2.
				            nTags = m_audioAPI.IsTagAvailable(0, enumTagTypes.HTTPTAG_ICY);
				            if ( nTags > 0 )
				            {
					            for ( Int16 i = 0 ; i < nTags ; i++ )
					            {
						            textBoxTags.Text += "\r\n";
						            textBoxTags.Text += m_audioAPI.GetTagString(0, enumTagTypes.HTTPTAG_ICY, i);
					            }
				            }

				            // Country and language entries follow the same count-then-index
				            // pattern as the ICY entries.
				            nTags = m_audioAPI.IsTagAvailable(0, enumTagTypes.HTTPTAG_X_COUNTRY);
				            if ( nTags > 0 )
				            {
					            for ( Int16 i = 0 ; i < nTags ; i++ )
					            {
						            textBoxTags.Text += "\r\n";
						            textBoxTags.Text += m_audioAPI.GetTagString(0, enumTagTypes.HTTPTAG_X_COUNTRY, i);
					            }
				            }

				            nTags = m_audioAPI.IsTagAvailable(0, enumTagTypes.HTTPTAG_X_LANGUAGE);
				            if ( nTags > 0 )
				            {
					            for ( Int16 i = 0 ; i < nTags ; i++ )
					            {
						            textBoxTags.Text += "\r\n";
						            textBoxTags.Text += m_audioAPI.GetTagString(0, enumTagTypes.HTTPTAG_X_LANGUAGE, i);
					            }
				            }

				            // If none of the four tag types produced any text, the waiting message
				            // is shown instead of an empty box.
				            if ( textBoxTags.Text == "" )
					            textBoxTags.Text = "Stream loaded, waiting for tags (if any) ...";
			            }

                        break;
                    }
            }
        }

        /// <summary>
        /// Sets up the library in the order the rest of the form relies on: check for an output
        /// device, initialise the sound system, register the event callback, then attach the VU
        /// meter.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            // detect sound outputs
            int nNumDevs = m_audioAPI.GetOutputDevicesCount();
            // With no output device the form closes and returns before the sound system is
            // initialised or the callback registered.
            if (nNumDevs == 0)
            {
                MessageBox.Show("No output device detected and/or connected: the program will now close. If you are running under Windows Vista or higher, jack-sensing could disable an existing sound card if no speaker is physically connected so, if you are sure that a sound card is installed, try to plug a couple of speakers into the sound card before launching again this program.");
                Close();
                return;
            }

            // Initialize sound system
            m_audioAPI.InitSoundSystem(1, 0, 0, 0, 0);

            // Set the callback for Audio Lib core events
            addrCallbackForPlayersEvents = new CallbackForPlayersEvents(PlayerCallback);
            // Registered before any stream can be requested, since loads only start from UI
            // handlers after Load, so the first CONNECTING event reaches the form.
            m_audioAPI.CallbackForPlayersEventsSet(addrCallbackForPlayersEvents);

            // Link the volume level
            m_audioAPI.DisplayVUMeter.Create(0, labelVuMeter.Handle);
            // Player 0's VU meter, bound just above to the black label's window handle, is made
            // visible; the meter then draws into that label.
            m_audioAPI.DisplayVUMeter.Show(0, true);

            // Set default volume
            trackBarVolume.Value = 100;
        }

        private void radioButton80sBB_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged also fires when this button is unchecked by choosing another preset;
            // the guard makes only the newly selected preset start a load.
            if (radioButton80sBB.Checked == true)
            {
                // Each preset loads a fixed playlist URL into player 0; the outcome arrives later
                // through PlayerCallback, not as a result of this call.
                m_audioAPI.LoadInternetStream(0, "http://radio.example/bins/80s.pls");
            }
        }

        private void radioButton70sBB_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same guard as the other presets: load only when this button becomes checked.
            if (radioButton70sBB.Checked == true)
            {
                m_audioAPI.LoadInternetStream(0, "http://radio.example/bins/70s.pls");
            }
        }

        private void radioButtonClassicalBB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonClassicalBB.Checked == true)
            {
                m_audioAPI.LoadInternetStream(0, "http://radio.example/bins/classic.pls");
            }
        }

        private void radioButtonCountryBB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonCountryBB.Checked == true)
            {
                m_audioAPI.LoadInternetStream(0, "http://radio.example/bins/country.pls");
            }
        }

        private void radioButtonRockBB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonRockBB.Checked == true)
            {
                m_audioAPI.LoadInternetStream(0, "http://radio.example/bins/rock.pls");
            }        
        }

        private void radioButtonTopHitsBB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonTopHitsBB.Checked == true)
            {
                m_audioAPI.LoadInternetStream(0, "http://radio.example/bins/tophits.pls");
            }
        }

        private void radioButtonSalsaBB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonSalsaBB.Checked == true)
            {
                m_audioAPI.LoadInternetStream(0, "http://radio.example/bins/salsa.pls");
            }        
        }

        private void buttonLoad_Click(object sender, System.EventArgs e)
        {        
            // Unchecking every preset fires their CheckedChanged handlers, which do nothing
            // because Checked is false; it also lets a preset be picked again later and fire a new
            // load.
            radioButton80sBB.Checked = false;
            radioButton70sBB.Checked = false;
            radioButtonClassicalBB.Checked = false;
            radioButtonCountryBB.Checked = false;
            radioButtonRockBB.Checked = false;
            radioButtonTopHitsBB.Checked = false;
            radioButtonSalsaBB.Checked = false;

            // Cleared so the box shows only the URL the library reports for this load.
            textBoxCurrentURL.Text = "";
            // The text is passed exactly as typed; this button is enabled only while the timer
            // accepts its prefix.
            m_audioAPI.LoadInternetStream(0, textBoxStationURL.Text);
        }

        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if ((textBoxStationURL.Text.StartsWith("http://") == true) ||
                (textBoxStationURL.Text.StartsWith("https://") == true) || 
                (textBoxStationURL.Text.StartsWith("ftp://") == true) ||
                (textBoxStationURL.Text.StartsWith("renvatec://") == true))
                buttonLoad.Enabled = true;
            else
                buttonLoad.Enabled = false;
        }

        private void buttonPause_Click(object sender, System.EventArgs e)
        {
            // The action follows the player's live status rather than the button's caption.
            enumPlayerStatus nStatus = m_audioAPI.GetPlayerStatus(0);

            switch (nStatus)
            {
                // With no player handle or nothing loaded, the click does nothing.
                case enumPlayerStatus.PLAYER_STATUS_NOT_HANDLE_IN_USE:
                    break;
                case enumPlayerStatus.PLAYER_STATUS_NOT_LOADED:
                    break;
                case enumPlayerStatus.PLAYER_STATUS_PLAYING:
                    // Playing becomes paused and the caption offers Resume.
                    m_audioAPI.PauseSound(0);
                    buttonPause.Text = "Resume";
                    break;
                case enumPlayerStatus.PLAYER_STATUS_PAUSED:
                    m_audioAPI.ResumeSound(0);
                    buttonPause.Text = "Pause";
                    break;
                case enumPlayerStatus.PLAYER_STATUS_STOPPED:
                    // A stopped stream is started again with PlaySound rather than ResumeSound.
                    m_audioAPI.PlaySound(0);
                    buttonPause.Text = "Pause";
                    break;
            }

        }

        private void buttonStop_Click(object sender, System.EventArgs e)
        {
            // Afterwards GetPlayerStatus reporting STOPPED makes the Pause button restart playback
            // through PlaySound.
            m_audioAPI.StopSound(0);        
        }

        private void trackBarVolume_Scroll(object sender, System.EventArgs e)
        {
            // The trackbar runs from 0 to 100 and its value is passed as a linear level, so 75
            // becomes 75.0f; Scroll fires only on user moves, so setting Value to 100 in
            // Form1_Load does not call this.
            m_audioAPI.StreamVolumeLevelSet(0, (float) (Int16) trackBarVolume.Value, enumVolumeScales.VOLUME_SCALE_LINEAR);        
        }

        private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Releases the library object when the window is closing, after which no handler on
            // this form should call it.
            m_audioAPI.Dispose();
        }
    }
}
