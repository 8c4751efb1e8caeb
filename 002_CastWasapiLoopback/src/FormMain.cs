/*
 * Streams whatever a chosen WASAPI render device is playing, captured through its loopback
 * endpoint, to either a Shoutcast/Icecast server or a Windows Media target (publishing point or
 * direct network serving). Load picks the WASAPI driver type, registers CastingCallback for
 * casting events and fills the device list. Checking a connect button starts the loopback device
 * in shared mode, creates a casting session from it and starts that session. Unchecking stops the
 * session and then the device. Casting events and the polling timer1 update button texts and
 * enabled states, so only one kind of cast runs at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AudioDjStudioApi;

namespace CastWasapiLoopback
{
	public class FormMain : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelMsg;
		public System.Windows.Forms.GroupBox groupBox3;
		public System.Windows.Forms.Button buttonViewList;
		private System.Windows.Forms.Label labelWmaClients;
		public System.Windows.Forms.CheckBox CheckConnectionWma;
		public System.Windows.Forms.Button buttonSettingsWma;
		public System.Windows.Forms.GroupBox groupBox4;
		public System.Windows.Forms.CheckBox CheckConnectionShoutcast;
		public System.Windows.Forms.Button CommandShoutcastSettings;
		private System.Windows.Forms.ComboBox comboDevices;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Timer timer1;
		
		/// <summary>
		/// Session id returned by CastingCreateFromWasapiLoopback, where 0 means creation failed.
		/// CastingCallback compares incoming ids against this field and m_nCastingWmaUniqueID to
		/// decide which button an event belongs to.
		/// </summary>
		internal Int32		m_nCastingUniqueID;
		internal Int32		m_nCastingWmaUniqueID;
		/// <summary>
		/// Combo index of the loopback device last started. Disconnect and FormMain_FormClosing
		/// stop the device at this same index.
		/// </summary>
		internal Int32		m_nCurrLoopbackDevice;
		/// <summary>
		/// These settings forms live as long as this form, and their controls are read directly
		/// whenever a connection is made.
		/// </summary>
		private FormShoutcast frmShoutcast	= new FormShoutcast();
		private FormWma		frmWma			= new FormWma();
		private FormIpList	frmIpList		= new FormIpList();
		
		public AudioDjStudioApiObj	m_audioAPI	= new AudioDjStudioApiObj();

		/// <summary>
		/// Holding the delegate in a field keeps it alive for the form's lifetime while the audio
		/// API keeps it as the casting-event callback.
		/// </summary>
		private CallbackForCastingEvents	addrCallbackForCastingEvents;
				
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
			this.labelMsg = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.buttonViewList = new System.Windows.Forms.Button();
			this.labelWmaClients = new System.Windows.Forms.Label();
			this.CheckConnectionWma = new System.Windows.Forms.CheckBox();
			this.buttonSettingsWma = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.CheckConnectionShoutcast = new System.Windows.Forms.CheckBox();
			this.CommandShoutcastSettings = new System.Windows.Forms.Button();
			this.comboDevices = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelMsg
			// 
			this.labelMsg.Location = new System.Drawing.Point(12, 9);
			this.labelMsg.Name = "labelMsg";
			this.labelMsg.Size = new System.Drawing.Size(515, 122);
			this.labelMsg.TabIndex = 0;
			this.labelMsg.Text = "-";
			this.labelMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox3.Controls.Add(this.buttonViewList);
			this.groupBox3.Controls.Add(this.labelWmaClients);
			this.groupBox3.Controls.Add(this.CheckConnectionWma);
			this.groupBox3.Controls.Add(this.buttonSettingsWma);
			this.groupBox3.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBox3.Location = new System.Drawing.Point(264, 161);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.groupBox3.Size = new System.Drawing.Size(264, 141);
			this.groupBox3.TabIndex = 90;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Windows Media Services source connection";
			// 
			// buttonViewList
			// 
			this.buttonViewList.BackColor = System.Drawing.SystemColors.Control;
			this.buttonViewList.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonViewList.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonViewList.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonViewList.Location = new System.Drawing.Point(72, 115);
			this.buttonViewList.Name = "buttonViewList";
			this.buttonViewList.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonViewList.Size = new System.Drawing.Size(113, 20);
			this.buttonViewList.TabIndex = 86;
			this.buttonViewList.Text = "View list of clients...";
			this.buttonViewList.UseVisualStyleBackColor = false;
			this.buttonViewList.Visible = false;
			this.buttonViewList.Click += new System.EventHandler(this.buttonViewList_Click);
			// 
			// labelWmaClients
			// 
			this.labelWmaClients.Location = new System.Drawing.Point(56, 99);
			this.labelWmaClients.Name = "labelWmaClients";
			this.labelWmaClients.Size = new System.Drawing.Size(144, 16);
			this.labelWmaClients.TabIndex = 85;
			this.labelWmaClients.Text = "Connected clients: 0";
			this.labelWmaClients.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelWmaClients.Visible = false;
			// 
			// CheckConnectionWma
			// 
			this.CheckConnectionWma.Appearance = System.Windows.Forms.Appearance.Button;
			this.CheckConnectionWma.BackColor = System.Drawing.SystemColors.Control;
			this.CheckConnectionWma.Cursor = System.Windows.Forms.Cursors.Default;
			this.CheckConnectionWma.Enabled = false;
			this.CheckConnectionWma.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CheckConnectionWma.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CheckConnectionWma.Location = new System.Drawing.Point(49, 24);
			this.CheckConnectionWma.Name = "CheckConnectionWma";
			this.CheckConnectionWma.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CheckConnectionWma.Size = new System.Drawing.Size(158, 41);
			this.CheckConnectionWma.TabIndex = 84;
			this.CheckConnectionWma.Text = "Connect";
			this.CheckConnectionWma.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.CheckConnectionWma.UseVisualStyleBackColor = false;
			this.CheckConnectionWma.CheckedChanged += new System.EventHandler(this.CheckConnectionWma_CheckedChanged);
			// 
			// buttonSettingsWma
			// 
			this.buttonSettingsWma.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSettingsWma.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonSettingsWma.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonSettingsWma.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonSettingsWma.Location = new System.Drawing.Point(72, 71);
			this.buttonSettingsWma.Name = "buttonSettingsWma";
			this.buttonSettingsWma.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonSettingsWma.Size = new System.Drawing.Size(113, 25);
			this.buttonSettingsWma.TabIndex = 83;
			this.buttonSettingsWma.Text = "Settings";
			this.buttonSettingsWma.UseVisualStyleBackColor = false;
			this.buttonSettingsWma.Click += new System.EventHandler(this.buttonSettingsWma_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox4.Controls.Add(this.CheckConnectionShoutcast);
			this.groupBox4.Controls.Add(this.CommandShoutcastSettings);
			this.groupBox4.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBox4.Location = new System.Drawing.Point(11, 161);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.groupBox4.Size = new System.Drawing.Size(241, 141);
			this.groupBox4.TabIndex = 89;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Shoutcast/Icecast source connection";
			// 
			// CheckConnectionShoutcast
			// 
			this.CheckConnectionShoutcast.Appearance = System.Windows.Forms.Appearance.Button;
			this.CheckConnectionShoutcast.BackColor = System.Drawing.SystemColors.Control;
			this.CheckConnectionShoutcast.Cursor = System.Windows.Forms.Cursors.Default;
			this.CheckConnectionShoutcast.Enabled = false;
			this.CheckConnectionShoutcast.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CheckConnectionShoutcast.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CheckConnectionShoutcast.Location = new System.Drawing.Point(42, 24);
			this.CheckConnectionShoutcast.Name = "CheckConnectionShoutcast";
			this.CheckConnectionShoutcast.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CheckConnectionShoutcast.Size = new System.Drawing.Size(158, 41);
			this.CheckConnectionShoutcast.TabIndex = 84;
			this.CheckConnectionShoutcast.Text = "Connect";
			this.CheckConnectionShoutcast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.CheckConnectionShoutcast.UseVisualStyleBackColor = false;
			this.CheckConnectionShoutcast.CheckedChanged += new System.EventHandler(this.CheckConnectionShoutcast_CheckedChanged);
			// 
			// CommandShoutcastSettings
			// 
			this.CommandShoutcastSettings.BackColor = System.Drawing.SystemColors.Control;
			this.CommandShoutcastSettings.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandShoutcastSettings.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CommandShoutcastSettings.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandShoutcastSettings.Location = new System.Drawing.Point(65, 71);
			this.CommandShoutcastSettings.Name = "CommandShoutcastSettings";
			this.CommandShoutcastSettings.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandShoutcastSettings.Size = new System.Drawing.Size(113, 25);
			this.CommandShoutcastSettings.TabIndex = 83;
			this.CommandShoutcastSettings.Text = "Settings";
			this.CommandShoutcastSettings.UseVisualStyleBackColor = false;
			this.CommandShoutcastSettings.Click += new System.EventHandler(this.CommandShoutcastSettings_Click);
			// 
			// comboDevices
			// 
			this.comboDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDevices.Location = new System.Drawing.Point(137, 345);
			this.comboDevices.Name = "comboDevices";
			this.comboDevices.Size = new System.Drawing.Size(264, 21);
			this.comboDevices.TabIndex = 93;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(137, 321);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(264, 16);
			this.label1.TabIndex = 92;
			this.label1.Text = "Select the WASAPI render device to operate with";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(539, 406);
			this.Controls.Add(this.comboDevices);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.labelMsg);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "WASAPI Loopback device as a source for a streaming server";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		public FormMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Matches CastingCallback's signature so that the callback can re-invoke itself through
		/// Control.Invoke.
		/// </summary>
		private delegate void CallbackForCastingEventsDelegate(enumCastingEvents nEvent, Int32 nCastingUniqueId, 
																Int32 nData1, Int32 nData2, System.IntPtr pBufferUnicode, Int32 nBufferLength);

		/// <summary>
		/// Can be called off the UI thread; in that case it re-runs itself on the UI thread with
		/// the same arguments before any control is touched.
		/// </summary>
		private void	CastingCallback(enumCastingEvents nEvent, Int32 nCastingUniqueId, Int32 nData1, Int32 nData2,System.IntPtr pBufferUnicode,Int32 nBufferLength)
		{
			if(this.InvokeRequired)
			{
				CallbackForCastingEventsDelegate d = new CallbackForCastingEventsDelegate(CastingCallback);
				Object[] o = new Object[] {nEvent, nCastingUniqueId, nData1, nData2, pBufferUnicode, nBufferLength};

				this.Invoke(d, o);
			}
			else
			{
				switch(nEvent)
				{
					case(enumCastingEvents.kCastingEventClientConnected):
					{
						Int32	nClients;
						string	strIp;
						bool	bConnected;
						
						// The count is read back from the API rather than tallied from events, so
						// the label matches the server's actual number of clients.
						nClients = m_audioAPI.CastingWmaConnectedIPGetCount(m_nCastingWmaUniqueID);				

						labelWmaClients.Text	= "Connected clients: " + nClients.ToString();
						labelWmaClients.Visible	= true;

						// The buffer holds the client IP as a Unicode string of nBufferLength
						// characters.
						strIp			= System.Runtime.InteropServices.Marshal.PtrToStringUni(pBufferUnicode, nBufferLength);
						strIp			= strIp.Trim();

						// Nonzero nData1 means the client connected, zero means it disconnected.
						bConnected = Convert.ToBoolean(nData1);

						if(bConnected)
						{
							Console.WriteLine("Client from IP address " + strIp + " was connected");
						}
						else
						{
							Console.WriteLine("Client from IP address " + strIp + " was disconnected");
						}

						if(true == frmIpList.m_bVisible)
						{
							frmIpList.UpdateIpList();
						}
					}
					break;

					case(enumCastingEvents.kCastingEventStarted):
					{
						// The button of the session that started becomes Disconnect, and the other
						// protocol's button is disabled.
						if(nCastingUniqueId == m_nCastingUniqueID)
						{
							CheckConnectionShoutcast.Text  = "Disconnect";
							CheckConnectionWma.Enabled = false;
						}
						else if(nCastingUniqueId == m_nCastingWmaUniqueID)
						{					
							CheckConnectionWma.Text        = "Disconnect";
							CheckConnectionShoutcast.Enabled = false;

							if(true == frmWma.radioButtonNetwork.Checked)
							{
								labelWmaClients.Visible = true;
							}
						}
					}
					break;

					case(enumCastingEvents.kCastingEventStopped):
					{
						// A nonzero nData1 is the error code that ended the session. Setting
						// Checked to false raises CheckedChanged, whose unchecked branch calls
						// CastingStop and DeviceStop.
						if(nData1 != (Int32)enumErrorCodes.ERR_NOERROR)
						{
							if(nCastingUniqueId == m_nCastingUniqueID)
							{
								CheckConnectionShoutcast.Checked	= false;
								CheckConnectionShoutcast.Text		= "Connect";
							}
							else if(nCastingUniqueId == m_nCastingWmaUniqueID)
							{
								CheckConnectionWma.Checked		= false;
								CheckConnectionWma.Text			= "Connect";
							}
						
							MessageBox.Show("Cannot create casting due to the following error " + ((enumErrorCodes)nData1).ToString());
						}
						else
						{
							if(nCastingUniqueId == m_nCastingUniqueID)
							{
								CheckConnectionShoutcast.Text  = "Connect";
							}
							else if(nCastingUniqueId == m_nCastingWmaUniqueID)
							{
								CheckConnectionWma.Text        = "Connect";							
							}
						}
					
						// After any stop both buttons are re-enabled; timer1 reapplies its own
						// rules on its next tick.
						CheckConnectionWma.Enabled		= true;
						CheckConnectionShoutcast.Enabled	= true;

						labelWmaClients.Visible			= false;
						labelWmaClients.Text			= "Connected clients: 0";
					}
					break;
				}
			}
		}

		private void FormMain_Load(object sender, System.EventArgs e)
		{
			m_audioAPI.InitDriversType(enumDriverTypes.DRIVERTYPE_WIN_WASAPI);
			
			labelMsg.Text =	"This sample demonstrates how to send to a casting session anything being played " +
							"by a given render device through the WASAPI loopback system.\r\n\r\n" +

							"Select the loopback device actually in use by an external application like Windows Media Player " +
							"or Virtual DJ or anything else and see how their output, heard from the speakers connected " +
							"to the output device, will be sent to the casting session.\r\n\r\n" +
							
							"Please, be sure that the external application is actually playing something before pressing the 'Connect' button " +
							"or the server may close the connection for timeout.";
	
			m_audioAPI.InitSoundSystem(1, 0, 0, 0, 0);

			addrCallbackForCastingEvents = new CallbackForCastingEvents(CastingCallback);	
			m_audioAPI.CallbackForCastingEventsSet(addrCallbackForCastingEvents);

			Int32	nDevices = 0;

			// nDevices is filled by reference and stays 0 when no loopback endpoint exists.
			m_audioAPI.WASAPI.DeviceGetCount(enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, ref nDevices);

			if(0 == nDevices)
			{
				DialogResult ret;
				
				ret = MessageBox.Show("No loopback device detected and/or connected: you won't be able to attach a loopback channel to the casting session. Do you want to continue?", "Warning", MessageBoxButtons.YesNo);

				// Answering No closes the form and skips the rest of setup.
				if(DialogResult.No == ret)
				{
					this.Close();
					return;
				}
			}

			//Updated Comboboxes with a list of device and...
			for(Int16 i = 0; i < nDevices; i++)
			{									
				// Each entry shows the description of render device i. Its position in the combo
				// is later passed as the loopback device index.
				comboDevices.Items.Add(m_audioAPI.WASAPI.DeviceGetDesc(i, enumWasapiDeviceTypes.kWasapiDeviceRender));
			}

			//...we want the first device selected
			if(comboDevices.Items.Count > 0)
			{
				// With at least one device, this keeps SelectedIndex from being -1 when a
				// connection starts.
				comboDevices.SelectedIndex	= 0;
			}

			//Show the source configurations windows but then hide them: we want them awailable but generally invisible
			frmWma.frmMain = this;
			// Show then Hide creates each settings window once so that its controls can be read
			// while it is hidden. frmWma gets its back-reference first.
			frmWma.Show();
			frmWma.Hide();

			frmShoutcast.Show();
			frmShoutcast.Hide();

			// Puts the main form back above the settings windows that were just shown.
			this.BringToFront();
		}

		private void FormMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Stops a loopback device left running by an active cast before the settings forms
			// close.
			if(m_audioAPI.WASAPI.DeviceIsStarted(m_nCurrLoopbackDevice, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK))
			{
				m_audioAPI.WASAPI.DeviceStop(m_nCurrLoopbackDevice, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, true);
			}

			frmShoutcast.Close();
			frmWma.Close();
		}

		private void CheckConnectionShoutcast_CheckedChanged(object sender, System.EventArgs e)
		{
			if(CheckConnectionShoutcast.Checked)
			{
				enumEncodingFormats	eEncodingFormat;
				enumCastEncodeModes	eCastEncodeMode;				
				float				fQuality;				
				enumErrorCodes		err;

				// MP3 with OptionQuality checked uses VBR and the quality text; otherwise MP3 uses
				// CBR and the bitrate text. AAC always uses CBR with the bitrate. For example, MP3
				// with TextBitrate "128" gives CBR with fQuality 128. Text that is not a number
				// makes Convert.ToSingle throw.
				if(true == frmShoutcast.OptionMP3.Checked)
				{
					eEncodingFormat = enumEncodingFormats.kEncodingFormatMp3;

					if(true == frmShoutcast.OptionQuality.Checked)
					{
						eCastEncodeMode	= enumCastEncodeModes.kCastEncodeModeVBR;					
						fQuality		= Convert.ToSingle(frmShoutcast.TextQuality.Text);
					}
					else
					{
						eCastEncodeMode	= enumCastEncodeModes.kCastEncodeModeCBR;					
						fQuality		= Convert.ToSingle(frmShoutcast.TextBitrate.Text);
					}
				}
				else
				{
					eEncodingFormat = enumEncodingFormats.kEncodingFormatM4aAAC;

					eCastEncodeMode = enumCastEncodeModes.kCastEncodeModeCBR;					
					fQuality		= Convert.ToSingle(frmShoutcast.TextBitrate.Text);
				}

				// SelectedIndex is -1 when the combo is empty.
				m_nCurrLoopbackDevice 	= comboDevices.SelectedIndex;

				//Start the selected WASAPI loopback device in shared mode with stereo channels discarded 
				//(like most applications are accustomed to via the standard DirectSound API) and letting 
				//the hardware sample rate match the one of the WASAPI device
				err = m_audioAPI.WASAPI.DeviceStartShared(m_nCurrLoopbackDevice, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, 
															enumWasapiChannelModes.kWasapiStereoToMono, 0, 0);
				
				// Any start failure, an exclusive-mode conflict included, ends the handler before
				// a casting is created.
				if(err != enumErrorCodes.ERR_NOERROR)
				{
					if(err == enumErrorCodes.ERR_WASAPI_EXCLUSIVE_CONFLICT)
					{
						return;
					}

					return;
				}

				// Builds the Shoutcast/Icecast session on the started loopback device at 44100 Hz,
				// 2 channels. A return of 0 means failure, with details in LastError.
				m_nCastingUniqueID	= m_audioAPI.CastingCreateFromWasapiLoopback(m_nCurrLoopbackDevice, frmShoutcast.TextServerAddress.Text, frmShoutcast.TextPwd.Text,
															frmShoutcast.TextMountName.Text, eEncodingFormat, frmShoutcast.TextStreamName.Text, frmShoutcast.TextUrl.Text, 
															frmShoutcast.TextGenre.Text, "", frmShoutcast.TextDescription.Text, eCastEncodeMode, fQuality, 44100, 2);

				if(0 == m_nCastingUniqueID)
				{
					// Unchecking raises CheckedChanged again, so the unchecked branch stops the
					// loopback device that was started above.
					CheckConnectionShoutcast.Checked	= false;
					CheckConnectionShoutcast.Text		= "Connect";

					MessageBox.Show("Cannot create casting due to the following error " + m_audioAPI.LastError.ToString());

					return;
				}
				
				// Success here only starts connecting; kCastingEventStarted later changes the text
				// to Disconnect.
				err	= m_audioAPI.CastingStart(m_nCastingUniqueID);

				if(err != enumErrorCodes.ERR_NOERROR)
				{
					CheckConnectionShoutcast.Checked	= false;
					CheckConnectionShoutcast.Text		= "Connect";
										
					MessageBox.Show("Cannot start casting connection due to the following error " + err.ToString());
				}
				else
				{
					CheckConnectionShoutcast.Text     = ">>> Connecting... <<<";
				}
			}
			else
			{				
				// The Connect text is restored by the kCastingEventStopped handling in
				// CastingCallback.
				m_audioAPI.CastingStop(m_nCastingUniqueID);
				m_audioAPI.WASAPI.DeviceStop(m_nCurrLoopbackDevice, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, true);
			}
		}

		private void CheckConnectionWma_CheckedChanged(object sender, System.EventArgs e)
		{
			if(CheckConnectionWma.Checked)
			{				
				Int32				nBitrate;				
				enumErrorCodes		err;

				// The bitrate comes from the combo text and throws if that text is not an integer.
				nBitrate 			= Convert.ToInt32(frmWma.comboBoxWmaBitrates.Text);
				m_nCurrLoopbackDevice 	= comboDevices.SelectedIndex;

				//Start the selected WASAPI loopback device in shared mode with stereo channels discarded 
				//(like most applications are accustomed to via the standard DirectSound API) and letting 
				//the hardware sample rate match the one of the WASAPI device
				err = m_audioAPI.WASAPI.DeviceStartShared(m_nCurrLoopbackDevice, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, 
															enumWasapiChannelModes.kWasapiStereoToMono, 0, 0);
				
				if(err != enumErrorCodes.ERR_NOERROR)
				{
					if(err == enumErrorCodes.ERR_WASAPI_EXCLUSIVE_CONFLICT)
					{
						return;
					}

					return;
				}

				// Publishing-point mode pushes to a URL with credentials; otherwise the loopback
				// audio is served on the given port to at most 50 clients.
				if(true == frmWma.radioButtonPublishingPoint.Checked)
				{
					m_nCastingWmaUniqueID	= m_audioAPI.CastingWmaPubPointOpenFromWasapiLoopback(m_nCurrLoopbackDevice, frmWma.TextPublishingPointURL.Text, 
																								frmWma.TextUsername.Text, frmWma.TextPwd.Text, nBitrate);
				}
				else
				{
					m_nCastingWmaUniqueID   = m_audioAPI.CastingWmaNetworkOpenFromWasapiLoopback(m_nCurrLoopbackDevice,
																								frmWma.TextPort.Text,
																								50, //We want max 50 clients
																								nBitrate);
				}

				if(0 == m_nCastingWmaUniqueID)
				{
					// Unchecking re-enters this handler's unchecked branch, which stops the
					// loopback device and resets the text.
					CheckConnectionWma.Checked = false;
					CheckConnectionWma.Text		= "Connect";

					MessageBox.Show("Cannot create casting due to the following error " + m_audioAPI.LastError.ToString());
					return;
				}

				err = m_audioAPI.CastingStart(m_nCastingWmaUniqueID);

				if(err != enumErrorCodes.ERR_NOERROR)
				{
					CheckConnectionWma.Checked = false;
					CheckConnectionWma.Text		= "Connect";

					MessageBox.Show("Cannot start casting connection due to the following error " + m_audioAPI.LastError.ToString());
				}
				else
				{
					CheckConnectionWma.Text        = ">>> Connecting... <<<";
				}
			}
			else
			{
				m_audioAPI.CastingStop(m_nCastingWmaUniqueID);
				m_audioAPI.WASAPI.DeviceStop(m_nCurrLoopbackDevice, enumWasapiDeviceTypes.WASAPI_ENDPOINT_LOOPBACK, true);

				CheckConnectionWma.Text        = "Connect";
			}

			// These tags are written on both the check and uncheck paths, using whatever WMA
			// session id is current.
			m_audioAPI.CastingWmaSetTag(m_nCastingWmaUniqueID, "Title", frmWma.TextTitle.Text);
			m_audioAPI.CastingWmaSetTag(m_nCastingWmaUniqueID, "Author", frmWma.TextAuthor.Text);
		}
		
		private void CommandShoutcastSettings_Click(object sender, System.EventArgs e)
		{
			frmShoutcast.Show();
		}

		private void buttonSettingsWma_Click(object sender, System.EventArgs e)
		{
			frmWma.Show();
		}		

		private void buttonViewList_Click(object sender, System.EventArgs e)
		{
			// The list form gets a back-reference to this form and is shown modally.
			frmIpList.frmMain = this;
			frmIpList.ShowDialog();
		}		
		
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Shoutcast connect is possible only with a server address entered and no active WMA
			// cast.
			if(frmShoutcast.TextServerAddress.Text == "" || true == m_audioAPI.CastingIsActive(m_nCastingWmaUniqueID))
			{
				CheckConnectionShoutcast.Enabled = false;
			}
			else
			{
				CheckConnectionShoutcast.Enabled = true;
			}

			if(true == m_audioAPI.CastingIsActive(m_nCastingUniqueID))
			{
				CheckConnectionWma.Enabled = false;
			}
			else
			{
				if(frmWma.radioButtonPublishingPoint.Checked)
				{
					if(frmWma.TextPublishingPointURL.Text == "" || frmWma.TextPublishingPointURL.Text == "http://")
					{
						CheckConnectionWma.Enabled = false;
					}
					else
					{
						CheckConnectionWma.Enabled = true;
					}
				}
				else
				{
					CheckConnectionWma.Enabled = true;
				}
			}

			// The client list button appears only while a WMA cast is active and has at least one
			// connected client.
			if(true == m_audioAPI.CastingIsActive(m_nCastingWmaUniqueID) && m_audioAPI.CastingWmaConnectedIPGetCount(m_nCastingWmaUniqueID) > 0)
			{
				buttonViewList.Visible = true;
			}
			else
			{
				buttonViewList.Visible = false;
			}
		}
	}
}
