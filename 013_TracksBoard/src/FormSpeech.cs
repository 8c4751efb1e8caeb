/*
 * A modal dialog that adds a text-to-speech item to a tracks-board session, or edits an existing
 * one, through the AudioDjStudioApi object. Before showing it, the caller sets m_audioApi,
 * m_nSessionTracks, m_nSessionOffsetMs and m_nUniqueId. A m_nUniqueId of -1 selects add mode; any
 * other value selects edit mode for that item. On load, the voice and track lists are filled and,
 * in edit mode, the item's current settings are read back into the controls. OK either creates the
 * item from a string or a file and then applies amplitude, mute state and speaker mask to the
 * returned id, or writes every setting back to the existing id.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TracksBoard
{
	public class FormSpeech :System.Windows.Forms.Form
	{
		/// <summary>
		/// Used as soon as Load runs, so it must be assigned before the form is shown.
		/// </summary>
		internal AudioDjStudioApi.AudioDjStudioApiObj m_audioApi;
		/// <summary>
		/// Load lists tracks 0 through this count minus one in ComboTrack, so the selected combo
		/// index is the track index itself.
		/// </summary>
		public int m_nSessionTracks;
		/// <summary>
		/// Only used in add mode, to prefill the offset box.
		/// </summary>
		public int m_nSessionOffsetMs;
		/// <summary>
		/// After a successful add, this is overwritten with the id the board returned.
		/// </summary>
		public int m_nUniqueId;
		private string m_strFilename = "";
		/// <summary>
		/// Set only in edit mode by ItemSpeechTextGet; it decides whether OK writes a speech string
		/// or a file path back to the item.
		/// </summary>
		private bool m_bIsFile;
		/// <summary>
		/// Read from the item in edit mode, replaced only when FormSpeakers closes without Cancel,
		/// and applied to the item on OK.
		/// </summary>
		private AudioDjStudioApi.enumSpeakers m_nSpeaker;	// Channel mask assignment

		public FormSpeech()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Used with GetWindowLong to OR ES_NUMBER into the style of the amplitude and offset edit
		/// controls.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int  SetWindowLong(  IntPtr window,   int index,   int value );

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int  GetWindowLong(IntPtr window,   int index);
	

		private void FormSpeech_Load(System.Object sender, System.EventArgs e)
		{
			int nCount = 0;
			int i = 0;
			string strVoice = "";

			// Get the number of voices
			m_audioApi.SoundGenerator.SpeechVoicesNumGet(ref nCount);

			if(nCount > 0)
			{	// Query the informations about this voice
				for(i = 0;i <  nCount;i++)
				{
					strVoice = m_audioApi.SoundGenerator.SpeechVoiceAttributeGet(i, AudioDjStudioApi.enumSapiVoiceAttributes.RfsapiAttribName) + " (";
					strVoice = strVoice + m_audioApi.SoundGenerator.SpeechVoiceAttributeGet(i, AudioDjStudioApi.enumSapiVoiceAttributes.RfsapiAttribVendor) + " - ";
					strVoice = strVoice + m_audioApi.SoundGenerator.SpeechVoiceAttributeGet(i, AudioDjStudioApi.enumSapiVoiceAttributes.RfsapiAttribAge) + " - Language: ";
					strVoice = strVoice + m_audioApi.SoundGenerator.SpeechVoiceAttributeGet(i, AudioDjStudioApi.enumSapiVoiceAttributes.RfsapiAttribLanguage) + ")";

					// Only the voice name is added, so each combo index equals the API voice index
					// that OK passes on and edit mode restores.
					ComboVoice.Items.Add(m_audioApi.SoundGenerator.SpeechVoiceAttributeGet(i, AudioDjStudioApi.enumSapiVoiceAttributes.RfsapiAttribName));
				}
				// Selecting the first voice gives OK a valid index; when no voice exists, OK is
				// disabled instead.
				ComboVoice.SelectedIndex = 0;
				CommandOK.Enabled = true;
			}
			else
			{
				MessageBox.Show("No Speech API voice is installed inside the system");
				CommandOK.Enabled = false;
			}


			// Add the various existing tracks inside the sound composer session
			for(i = 0;i < m_nSessionTracks;i++)
			{
				ComboTrack.Items.Add(i.ToString());
			}
			ComboTrack.SelectedIndex = 0;

			// Force numeric for amplitude and offset
			int nStyle = FormSpeech.GetWindowLong(TextOffset.Handle, GWL_STYLE);
			FormSpeech.SetWindowLong(TextOffset.Handle, GWL_STYLE, nStyle | ES_NUMBER);

			nStyle = FormSpeech.GetWindowLong(TextAmplitude.Handle, GWL_STYLE);
			FormSpeech.SetWindowLong(TextAmplitude.Handle, GWL_STYLE, nStyle | ES_NUMBER);

			// Add mode stops here, leaving the designer defaults except for the session offset.
			if(-1 == m_nUniqueId)
			{
                TextOffset.Text = m_nSessionOffsetMs.ToString();
				return;
			}

			// If we are in modifying mode, get the informations about this speech item
			TextFriendlyName.Text = m_audioApi.DisplayTracksBoard.ItemFriendlyNameGet(m_nUniqueId);

			string strSpeech;
			strSpeech = m_audioApi.DisplayTracksBoard.ItemSpeechTextGet(m_nUniqueId, ref m_bIsFile);
			// File-based items keep only the path and Browse enabled; string items disable both,
			// so edit mode cannot switch an item between the two kinds.
			if(true == m_bIsFile)
			{
				TextPathname.Text = strSpeech;

				TextSpeechString.Text = "";
				TextSpeechString.Enabled = false;
				CommandBrowse.Enabled = true;
			}
			else												
			{
				TextPathname.Text = "";
				TextPathname.Enabled = false;

				TextSpeechString.Text = strSpeech;
				CommandBrowse.Enabled = false;
			}

			
			int nVoice = 0;
			m_audioApi.DisplayTracksBoard.ItemSpeechVoiceGet(m_nUniqueId, ref nVoice);
			ComboVoice.SelectedIndex = nVoice;

			float fAmplitude = 0;
			m_audioApi.DisplayTracksBoard.ItemAmplitudeGet(m_nUniqueId, ref fAmplitude);
			// The item stores amplitude as a factor and the box shows a percentage, e.g. 0.75 is
			// shown as "75".
			TextAmplitude.Text = System.Convert.ToString(fAmplitude * 100.0f);

			int nTrackIndex = 0;
			m_audioApi.DisplayTracksBoard.ItemTrackGet(m_nUniqueId, ref nTrackIndex);
			ComboTrack.SelectedIndex = nTrackIndex;

			int nOffset = 0;
			m_audioApi.DisplayTracksBoard.ItemOffsetGet(m_nUniqueId, ref nOffset);
			TextOffset.Text = System.Convert.ToString(nOffset);

			bool bMuted = false;
			m_audioApi.DisplayTracksBoard.ItemMuteStateGet(m_nUniqueId, ref bMuted);
			checkBoxMuted.Checked = bMuted;

			m_audioApi.DisplayTracksBoard.ItemSpeakerGet(m_nUniqueId, ref m_nSpeaker);
		}

		/// <summary>
		/// Cancel leaves every field untouched. Clearing the speech string matters because OK's add
		/// path checks the string before the path.
		/// </summary>
		private void CommandBrowse_Click(System.Object sender, System.EventArgs e)
		{
			openFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			openFileDialog1.Title = "Load a text file to speech";

			DialogResult result;

			// Show the dialog 
			result = openFileDialog1.ShowDialog();
			if(result == DialogResult.Cancel)return;

			// The file name without its folder is kept for use as the default friendly name of a
			// file item.
			m_strFilename = openFileDialog1.SafeFileName;
			TextPathname.Text = openFileDialog1.FileName;

			TextSpeechString.Text = "";
		}

		/// <summary>
		/// GWL_STYLE is the window-style index for Get/SetWindowLong; ES_NUMBER is the digits-only
		/// edit style.
		/// </summary>
		private const int GWL_STYLE = -16;
		private const int ES_NUMBER = 0x2000;

		private void CommandOK_Click(System.Object sender, System.EventArgs e)
		{
			// Retreive the amplitude and the offset of the track
			float fAmplitude;
			int nOffset;
			// Setting DialogResult to None cancels the OK result assigned by the designer, so the
			// dialog stays open for correction.
			if(!float.TryParse(TextAmplitude.Text, out fAmplitude) || !int.TryParse(TextOffset.Text, out nOffset))
			{
				MessageBox.Show("The chosen amplitude or offset is invalid.");
				this.DialogResult = DialogResult.None;
				return;
			}
			// Converts the percentage back to a factor, e.g. 75 becomes 0.75.
			fAmplitude = fAmplitude / 100.0f;

			AudioDjStudioApi.enumErrorCodes nError;
			int nUniqueId = 0;
			string strFriendlyName = TextFriendlyName.Text;
			string strSpeechText = TextSpeechString.Text;
			string strPathname = TextPathname.Text;

			if(-1 == m_nUniqueId)
			{				
				// When both a string and a path are filled, the string wins.
				if(strSpeechText.Length > 0)
				{	// Add this speech text item inside the list
					if(0 == strFriendlyName.Length)
					{	// Generate default friendly name only if not specified
						// Default name: a 45-character text gives its first 30 characters plus
						// "...", while a 12-character text is used as is.
						if(strSpeechText.Length >= 30)
						{
							strFriendlyName = TextSpeechString.Text.Substring(0, 30) + "...";
						}
						else
						{
							strFriendlyName = strSpeechText;
						}
					}
					nError = m_audioApi.DisplayTracksBoard.ItemSpeechFromStringAdd( 
						strFriendlyName,
						ComboTrack.SelectedIndex,
						strSpeechText,
						ComboVoice.SelectedIndex,
						true,
						nOffset,
						ref nUniqueId
						);
				}
				else if(strPathname.Length > 0)
				{	// Add this speech text item inside the list
					// m_strFilename is only set by Browse, so a path typed by hand leaves it at
					// its initial value.
					if(TextFriendlyName.Text == "")
					{	// Generate default friendly name only if not specified
						strFriendlyName = m_strFilename;
					}

					nError = m_audioApi.DisplayTracksBoard.ItemSpeechFromFileAdd( 
						strFriendlyName,
						ComboTrack.SelectedIndex,
						strPathname,
						ComboVoice.SelectedIndex,
						true,
						nOffset,
						ref nUniqueId
						);
				}
				else
				{
					MessageBox.Show("Please enter a string of text to speech or a pathname");
					this.DialogResult =  DialogResult.None;
					return;
				}

				// Amplitude, mute state and speaker mask can only be applied once the add call has
				// returned a valid id.
				if(AudioDjStudioApi.enumErrorCodes.ERR_NOERROR == nError)
				{
					m_nUniqueId = nUniqueId;

					m_audioApi.DisplayTracksBoard.ItemAmplitudeSet(m_nUniqueId, fAmplitude, false);
					m_audioApi.DisplayTracksBoard.ItemMuteStateSet(m_nUniqueId, checkBoxMuted.Checked);
					m_audioApi.DisplayTracksBoard.ItemSpeakerSet(m_nUniqueId, m_nSpeaker);
					Close();
				}
				else
				{
					string strMsg = "Cannot create the stream due to error " + nError.ToString();
					MessageBox.Show(strMsg);
					this.DialogResult = DialogResult.None;
				}
			}
			else
			{	// Modifiy the existing item
				// The name is written before the text or path is validated below, so a validation
				// failure still leaves the new name applied.
				m_audioApi.DisplayTracksBoard.ItemFriendlyNameSet(m_nUniqueId, strFriendlyName);

				if(false == m_bIsFile)
				{
					if(strSpeechText.Length > 0)
					{
						m_audioApi.DisplayTracksBoard.ItemSpeechStringSet(m_nUniqueId, strSpeechText);
					}
					else
					{
						MessageBox.Show("Please enter a string of text to speech");
						this.DialogResult = DialogResult.None;
						return;
					}
				}
				else
				{									
					if(strPathname.Length > 0)
					{
						m_audioApi.DisplayTracksBoard.ItemSpeechFileSet(m_nUniqueId, strPathname);
					}
					else
					{
						MessageBox.Show("Please enter a valid pathname");
						this.DialogResult = DialogResult.None;
						return;
					}
				}

				// The remaining settings are written from the controls, whether or not the user
				// changed them.
				m_audioApi.DisplayTracksBoard.ItemSpeechVoiceSet(m_nUniqueId, ComboVoice.SelectedIndex);
				m_audioApi.DisplayTracksBoard.ItemAmplitudeSet(m_nUniqueId, fAmplitude, false);
				m_audioApi.DisplayTracksBoard.ItemTrackSet(m_nUniqueId, ComboTrack.SelectedIndex);
				m_audioApi.DisplayTracksBoard.ItemOffsetSet(m_nUniqueId, nOffset);
				m_audioApi.DisplayTracksBoard.ItemMuteStateSet(m_nUniqueId, checkBoxMuted.Checked);
				m_audioApi.DisplayTracksBoard.ItemSpeakerSet(m_nUniqueId, m_nSpeaker);

				Close();
			}
		}

		private void CommandCancel_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Shows FormSpeakers with the current mask and copies its result back unless it returns
		/// Cancel; nothing reaches the item until OK.
		/// </summary>
		private void buttonSpeakers_Click(object sender, EventArgs e)
		{
			FormSpeakers fs = new FormSpeakers();
			fs.m_audioApi = m_audioApi;
			fs.m_nSpeaker = m_nSpeaker;
			DialogResult res = fs.ShowDialog();
			if(res == DialogResult.Cancel)return;
			m_nSpeaker = fs.m_nSpeaker;
		}

		#region Windows Form Controls
		public System.Windows.Forms.TextBox TextFriendlyName;
		public System.Windows.Forms.ComboBox ComboTrack;
		public System.Windows.Forms.TextBox TextSpeechString;
		public System.Windows.Forms.TextBox TextAmplitude;
		public System.Windows.Forms.ComboBox ComboVoice;
		public System.Windows.Forms.TextBox TextPathname;
		public System.Windows.Forms.Button CommandBrowse;
		public System.Windows.Forms.Button CommandOK;
		public System.Windows.Forms.Button CommandCancel;
		public System.Windows.Forms.Label Label5;
		public System.Windows.Forms.Label LabelDestTrack;
		public System.Windows.Forms.Label Label1;
		public System.Windows.Forms.Label Label3;
		public System.Windows.Forms.Label Label2;
		public System.Windows.Forms.Label Label4;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		public System.Windows.Forms.TextBox TextOffset;
		public System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox checkBoxMuted;
		private System.Windows.Forms.Button buttonSpeakers;
		#endregion

		#region Dispose Method
		private System.ComponentModel.IContainer components;
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Designer layout. OK and Cancel carry DialogResult values, so either one closes the modal
		/// dialog unless a handler resets DialogResult to None.
		/// </summary>
		private void InitializeComponent()
		{
			this.TextFriendlyName = new System.Windows.Forms.TextBox();
			this.ComboTrack = new System.Windows.Forms.ComboBox();
			this.TextSpeechString = new System.Windows.Forms.TextBox();
			this.TextAmplitude = new System.Windows.Forms.TextBox();
			this.ComboVoice = new System.Windows.Forms.ComboBox();
			this.TextPathname = new System.Windows.Forms.TextBox();
			this.CommandBrowse = new System.Windows.Forms.Button();
			this.CommandOK = new System.Windows.Forms.Button();
			this.CommandCancel = new System.Windows.Forms.Button();
			this.Label5 = new System.Windows.Forms.Label();
			this.LabelDestTrack = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.TextOffset = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.checkBoxMuted = new System.Windows.Forms.CheckBox();
			this.buttonSpeakers = new System.Windows.Forms.Button();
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
			// ComboTrack
			// 
			this.ComboTrack.BackColor = System.Drawing.SystemColors.Window;
			this.ComboTrack.Cursor = System.Windows.Forms.Cursors.Default;
			this.ComboTrack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboTrack.ForeColor = System.Drawing.SystemColors.WindowText;
			this.ComboTrack.Location = new System.Drawing.Point(196, 200);
			this.ComboTrack.Name = "ComboTrack";
			this.ComboTrack.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ComboTrack.Size = new System.Drawing.Size(201, 21);
			this.ComboTrack.TabIndex = 12;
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
			this.CommandOK.Location = new System.Drawing.Point(219, 329);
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
			this.CommandCancel.Location = new System.Drawing.Point(363, 329);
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
			// LabelDestTrack
			// 
			this.LabelDestTrack.BackColor = System.Drawing.SystemColors.Control;
			this.LabelDestTrack.Cursor = System.Windows.Forms.Cursors.Default;
			this.LabelDestTrack.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelDestTrack.Location = new System.Drawing.Point(12, 202);
			this.LabelDestTrack.Name = "LabelDestTrack";
			this.LabelDestTrack.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.LabelDestTrack.Size = new System.Drawing.Size(169, 17);
			this.LabelDestTrack.TabIndex = 11;
			this.LabelDestTrack.Text = "Destination track";
			this.LabelDestTrack.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
			// TextOffset
			// 
			this.TextOffset.AcceptsReturn = true;
			this.TextOffset.BackColor = System.Drawing.SystemColors.Window;
			this.TextOffset.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.TextOffset.ForeColor = System.Drawing.SystemColors.WindowText;
			this.TextOffset.Location = new System.Drawing.Point(196, 240);
			this.TextOffset.MaxLength = 0;
			this.TextOffset.Name = "TextOffset";
			this.TextOffset.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TextOffset.Size = new System.Drawing.Size(201, 20);
			this.TextOffset.TabIndex = 14;
			this.TextOffset.Text = "0";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.SystemColors.Control;
			this.label6.Cursor = System.Windows.Forms.Cursors.Default;
			this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label6.Location = new System.Drawing.Point(12, 241);
			this.label6.Name = "label6";
			this.label6.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label6.Size = new System.Drawing.Size(169, 17);
			this.label6.TabIndex = 13;
			this.label6.Text = "Offset in milliseconds";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// checkBoxMuted
			// 
			this.checkBoxMuted.AutoSize = true;
			this.checkBoxMuted.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxMuted.Location = new System.Drawing.Point(152, 282);
			this.checkBoxMuted.Name = "checkBoxMuted";
			this.checkBoxMuted.Size = new System.Drawing.Size(56, 17);
			this.checkBoxMuted.TabIndex = 69;
			this.checkBoxMuted.Text = "Muted";
			this.checkBoxMuted.UseVisualStyleBackColor = true;
			// 
			// buttonSpeakers
			// 
			this.buttonSpeakers.Location = new System.Drawing.Point(454, 195);
			this.buttonSpeakers.Name = "buttonSpeakers";
			this.buttonSpeakers.Size = new System.Drawing.Size(143, 29);
			this.buttonSpeakers.TabIndex = 72;
			this.buttonSpeakers.Text = "Speakers assignment...";
			this.buttonSpeakers.UseVisualStyleBackColor = true;
			this.buttonSpeakers.Click += new System.EventHandler(this.buttonSpeakers_Click);
			// 
			// FormSpeech
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CommandCancel;
			this.ClientSize = new System.Drawing.Size(694, 374);
			this.ControlBox = false;
			this.Controls.Add(this.buttonSpeakers);
			this.Controls.Add(this.checkBoxMuted);
			this.Controls.Add(this.TextOffset);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.TextFriendlyName);
			this.Controls.Add(this.ComboTrack);
			this.Controls.Add(this.TextSpeechString);
			this.Controls.Add(this.TextAmplitude);
			this.Controls.Add(this.ComboVoice);
			this.Controls.Add(this.TextPathname);
			this.Controls.Add(this.CommandBrowse);
			this.Controls.Add(this.CommandOK);
			this.Controls.Add(this.CommandCancel);
			this.Controls.Add(this.Label5);
			this.Controls.Add(this.LabelDestTrack);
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
	}
}
