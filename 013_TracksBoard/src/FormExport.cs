/*
 * Lets the user pick one of eight output formats for exporting the tracks board session, then on
 * OK sets up the encoder in m_audioApi and builds the export pathname. Load fills the combo in a
 * fixed order, and the first switch in the OK handler turns each combo index into an encoding enum
 * in that same order, so the two lists must stay in step. The second switch sets the options for
 * that format and appends the file extension. For MP3, AAC and AAC+ on a board with more than two
 * speakers, the user is asked whether to downmix. Refusing keeps the dialog open; accepting sets
 * m_nResampleChannels to 2.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AudioDjStudioApi;

namespace TracksBoard
{
	public class FormExport: Form
	{
		private System.ComponentModel.IContainer components;
		public FormExport()
		{
			InitializeComponent();
		}
		public System.Windows.Forms.Button CommandCancel;
		public System.Windows.Forms.Button CommandOK;
		public System.Windows.Forms.GroupBox Frame3;
		public System.Windows.Forms.ComboBox ComboFormats;

		/// <summary>
		/// Must be assigned before OK is clicked, because the OK handler reads the speaker count
		/// and writes every encoder option through it.
		/// </summary>
		internal AudioDjStudioApiObj m_audioApi;
		public int m_nResampleFrequency;
		/// <summary>
		/// Written only when the user accepts a stereo downmix. On every other path it keeps
		/// whatever value it had before the dialog ran.
		/// </summary>
		public short m_nResampleChannels;
		/// <summary>
		/// The OK handler sets this to the Personal folder plus "\\TracksBoard" plus an extension,
		/// so MP3 gives &lt;Personal&gt;\\TracksBoard.mp3. It stays empty on Cancel.
		/// </summary>
		public string m_strExportPathname = "";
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

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.CommandCancel = new System.Windows.Forms.Button();
			this.CommandOK = new System.Windows.Forms.Button();
			this.Frame3 = new System.Windows.Forms.GroupBox();
			this.ComboFormats = new System.Windows.Forms.ComboBox();
			this.Frame3.SuspendLayout();
			this.SuspendLayout();
			// 
			// CommandCancel
			// 
			this.CommandCancel.BackColor = System.Drawing.SystemColors.Control;
			this.CommandCancel.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CommandCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandCancel.Location = new System.Drawing.Point(165, 161);
			this.CommandCancel.Name = "CommandCancel";
			this.CommandCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandCancel.Size = new System.Drawing.Size(113, 33);
			this.CommandCancel.TabIndex = 6;
			this.CommandCancel.Text = "Cancel";
			this.CommandCancel.UseVisualStyleBackColor = false;
			this.CommandCancel.Click += new System.EventHandler(this.CommandCancel_Click);
			// 
			// CommandOK
			// 
			this.CommandOK.BackColor = System.Drawing.SystemColors.Control;
			this.CommandOK.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.CommandOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandOK.Location = new System.Drawing.Point(30, 161);
			this.CommandOK.Name = "CommandOK";
			this.CommandOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandOK.Size = new System.Drawing.Size(113, 33);
			this.CommandOK.TabIndex = 5;
			this.CommandOK.Text = "OK";
			this.CommandOK.UseVisualStyleBackColor = false;
			this.CommandOK.Click += new System.EventHandler(this.CommandOK_Click);
			// 
			// Frame3
			// 
			this.Frame3.BackColor = System.Drawing.SystemColors.Control;
			this.Frame3.Controls.Add(this.ComboFormats);
			this.Frame3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Frame3.Location = new System.Drawing.Point(37, 33);
			this.Frame3.Name = "Frame3";
			this.Frame3.Padding = new System.Windows.Forms.Padding(0);
			this.Frame3.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Frame3.Size = new System.Drawing.Size(233, 77);
			this.Frame3.TabIndex = 4;
			this.Frame3.TabStop = false;
			this.Frame3.Text = "Output format";
			// 
			// ComboFormats
			// 
			this.ComboFormats.BackColor = System.Drawing.SystemColors.Window;
			this.ComboFormats.Cursor = System.Windows.Forms.Cursors.Default;
			this.ComboFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboFormats.ForeColor = System.Drawing.SystemColors.WindowText;
			this.ComboFormats.Location = new System.Drawing.Point(8, 24);
			this.ComboFormats.Name = "ComboFormats";
			this.ComboFormats.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ComboFormats.Size = new System.Drawing.Size(217, 21);
			this.ComboFormats.TabIndex = 1;
			// 
			// FormExport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CommandCancel;
			this.ClientSize = new System.Drawing.Size(306, 216);
			this.ControlBox = false;
			this.Controls.Add(this.CommandCancel);
			this.Controls.Add(this.CommandOK);
			this.Controls.Add(this.Frame3);
			this.Name = "FormExport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Export session to file";
			this.Load += new System.EventHandler(this.FormExport_Load);
			this.Frame3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private void FormExport_Load(object sender, EventArgs e)
		{
			// Item order matters: indexes 0 to 7 are what the OK handler's first switch maps to an
			// encoding enum.
			ComboFormats.Items.Add("Microsoft WAV");
			ComboFormats.Items.Add("MP3");
			ComboFormats.Items.Add("Windows Media Audio (WMA)");	
			ComboFormats.Items.Add("OGG Vorbis");
			ComboFormats.Items.Add("OPUS");
			ComboFormats.Items.Add("FLAC");
			ComboFormats.Items.Add("MP4");
			ComboFormats.Items.Add("AAC+");
			// With a preselection SelectedIndex is never -1 on OK, so the enum never stays at its
			// SAMENATIVE default.
			ComboFormats.SelectedIndex = 0; // WAV
		}

		private void CommandOK_Click(System.Object sender, System.EventArgs e)
		{
			// Get the number of speakers
			int nSpeakers=0;
			// Read once up front. Only the MP3, AAC and AAC+ branches use it, to offer a stereo
			// downmix when there are more than two speakers.
			m_audioApi.DisplayTracksBoard.SpeakersNumGet(ref nSpeakers);

			// Prepare output format
			enumEncodingFormatsTracksBoard byEncodingFormat = enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_SAMENATIVE;
			// Index 6, shown as "MP4", maps to the AAC enum, and index 7 maps to AAC+.
			switch (ComboFormats.SelectedIndex)
			{
				case 0:	byEncodingFormat = enumEncodingFormatsTracksBoard.ENCODING_FORMAT_DJ_WAV; break;
				case 1:	byEncodingFormat = enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_MP3; break;
				case 2:	byEncodingFormat = enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_WMA; break;
				case 3:	byEncodingFormat = enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_OGG; break;
				case 4: byEncodingFormat = enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_OPUS; break;
				case 5:	byEncodingFormat = enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_FLAC; break;
				case 6:	byEncodingFormat = enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_AAC; break;
				case 7:	byEncodingFormat = enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_AACPLUS; break;
			}

			// Setup encoding format
			m_strExportPathname = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\TracksBoard";
			// The base path is already set before this switch, so a branch that returns early
			// still leaves the field as <Personal>\\TracksBoard with no extension.
			switch (byEncodingFormat)
			{
				case enumEncodingFormatsTracksBoard.ENCODING_FORMAT_DJ_WAV:
					// Use WAV encoding
					m_audioApi.EncodeFormats.FormatToUse = byEncodingFormat;

					// Set WAV options
					m_audioApi.EncodeFormats.WAV.EncodeMode = enumWavEncodeModes.NO_WAV_ENCODING;

					m_strExportPathname += ".wav";
					break;

				case enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_MP3:
				{
					if (nSpeakers > 2)
					{
						DialogResult dr = System.Windows.Forms.MessageBox.Show("MP3 format doesn't come with multichannel support: do you want to downmix the session to stereo during the exporting phase?", "Export", MessageBoxButtons.YesNo);
						// WinForms copies CommandOK's DialogResult of OK onto the form before
						// raising Click. Resetting it to None here stops the modal dialog from
						// closing, and returning skips Close and all encoder settings.
						if (dr == DialogResult.No)
						{
							// Exit, keeping the dialog open
							this.DialogResult = DialogResult.None;
							return;
						}

						// Downmix to stereo 
						m_nResampleChannels = 2;
					}

					// Use MP3 encoding
					m_audioApi.EncodeFormats.FormatToUse = byEncodingFormat;

					// Set MP3 options
					m_audioApi.EncodeFormats.MP3.EncodeMode = enumMp3EncodeModes.VBR_BIT_RATE_ENCODING;
					m_audioApi.EncodeFormats.MP3.Preset = enumMp3EncodePresets.NATIVE_AUDIO_HIGH;

					m_strExportPathname += ".mp3";
					break;
				}

				case enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_WMA:
				{
					// Use WMA encoding
					m_audioApi.EncodeFormats.FormatToUse = byEncodingFormat;
					
					// Set WMA options
					m_audioApi.EncodeFormats.WMA.EncodeMode = enumWmaEncodeModes.CBR_BIT_RATE_ENCODING;
					m_audioApi.EncodeFormats.WMA.CBR = 128000;

					m_strExportPathname += ".wma";

					break;
				}

				case enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_OGG:
				{
					// Use OGG encoding
					m_audioApi.EncodeFormats.FormatToUse = byEncodingFormat;
					
					// Set OGG options
					m_audioApi.EncodeFormats.OGG.EncodeMode = enumOggEncodeModes.VBR_QUALITY_ENCODING;
					m_audioApi.EncodeFormats.OGG.Quality = 5.0f;

					m_strExportPathname += ".ogg";
					break;
				}
				case enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_OPUS:
				{
					// Use OPUS encoding
					m_audioApi.EncodeFormats.FormatToUse = byEncodingFormat;
					
					// Set OPUS options
					m_audioApi.EncodeFormats.OPUS.EncodeMode = enumOpusEncodeModes.CBR_BIT_RATE_ENCODING;
					m_audioApi.EncodeFormats.OPUS.Bitrate = 64000;

					m_strExportPathname += ".opus";
					break;
				}
				case enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_FLAC:
				{
					// Use FLAC encoding
					m_audioApi.EncodeFormats.FormatToUse = byEncodingFormat;

					// Set FLAC options
					m_audioApi.EncodeFormats.FLAC.EncodeMode = enumFLACEncodeModes.COMPRESSION_LEVEL_8_WITH_EXHAUSTIVE_APODIZATION_ENCODING;

					m_strExportPathname += ".flac";
					break;
				}

				case enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_AAC:
				{
					if (nSpeakers > 2)
					{
						DialogResult dr = System.Windows.Forms.MessageBox.Show("AAC/MP4 format doesn't come with multichannel support: do you want to downmix the session to stereo during the exporting phase?", "Export", MessageBoxButtons.YesNo);
						if (dr == DialogResult.No)
						{
							// Exit, keeping the dialog open
							this.DialogResult = DialogResult.None;
							return;
						}

						// Downmix to stereo 
						m_nResampleChannels = 2;
					}

					// This branch appends an extension twice, so the export path becomes
					// <Personal>\\TracksBoard.aac.mp4.
					m_strExportPathname += ".aac";

					// Use AAC encoding
					m_audioApi.EncodeFormats.FormatToUse = byEncodingFormat;
	
					// Set AAC options
					m_audioApi.EncodeFormats.AAC.EncodeMode = enumAacEncodeModes.AAC_ENCODE_VBR_QUALITY;
					m_audioApi.EncodeFormats.AAC.Quality = 100;
					m_audioApi.EncodeFormats.AAC.WrapInMP4 = true;

					m_strExportPathname += ".mp4";
					break;
				}
				
				case enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_AACPLUS:
				{
					if (nSpeakers > 2)
					{
						DialogResult dr = System.Windows.Forms.MessageBox.Show("AAC+ format doesn't come with multichannel support: do you want to downmix the session to stereo during the exporting phase?", "Export", MessageBoxButtons.YesNo);
						if (dr == DialogResult.No)
						{
							// Exit, keeping the dialog open
							this.DialogResult = DialogResult.None;
							return;
						}

						// Downmix to stereo 
						m_nResampleChannels = 2;
					}

					// Use AAC+ encoding
					m_audioApi.EncodeFormats.FormatToUse = byEncodingFormat;

					// Set AAC+ options
					m_audioApi.EncodeFormats.AACPlus.EncodeMode = enumAacPlusEncodeModes.CBR_BIT_RATE_ENCODING;
					m_audioApi.EncodeFormats.AACPlus.CBR = 128000;

					m_strExportPathname += ".m4a";
					break;
				}
			}	

			// Exit
			Close();
		}

		private void CommandCancel_Click(System.Object sender, System.EventArgs e)
		{
			// Nothing touches m_audioApi or the public fields before OK, so closing is all Cancel
			// needs. CommandCancel's DialogResult of Cancel is what the caller sees.
			Close();
		}
	}
}
