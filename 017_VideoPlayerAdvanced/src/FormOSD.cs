/*
 * Manages one outlined text item on player 0's OSD. Init adds it and keeps the id the player
 * returns. Update text later rewrites that item by id with the same font, colours, alignment and
 * outline width, so only its text changes. Both buttons rely on Init having run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AudioDjStudioApi;

namespace VideoPlayerAdvanced
{
	/// <summary>
	/// The on-screen display of player 0: enabled or not, and its text item. The opener sets
	/// m_audioAPIInt and calls Init once, which adds the item; Close only hides the panel, so that
	/// the opener can show it again.
	/// </summary>
	public class FormOSD : System.Windows.Forms.Form
	{
		internal AudioDjStudioApiObj m_audioAPIInt;

		private int m_nTextItemId;
		/// <summary>
		/// Filled in by Init and passed unchanged on every text change, so the text keeps its font.
		/// </summary>
		private ADJ_LOGFONT m_logFont;

		private System.Windows.Forms.CheckBox checkBoxEnable;
		private System.Windows.Forms.TextBox textBoxText;
		private System.Windows.Forms.Button buttonUpdateText;
		private System.Windows.Forms.Button buttonClose;

		public FormOSD()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.checkBoxEnable = new System.Windows.Forms.CheckBox();
			this.textBoxText = new System.Windows.Forms.TextBox();
			this.buttonUpdateText = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.Location = new System.Drawing.Point(8, 8);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Size = new System.Drawing.Size(200, 24);
			this.checkBoxEnable.TabIndex = 0;
			this.checkBoxEnable.Text = "Enable OSD";
			this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
			// 
			// textBoxText
			// 
			this.textBoxText.Location = new System.Drawing.Point(8, 40);
			this.textBoxText.Name = "textBoxText";
			this.textBoxText.Size = new System.Drawing.Size(280, 20);
			this.textBoxText.TabIndex = 1;
			// 
			// buttonUpdateText
			// 
			this.buttonUpdateText.Location = new System.Drawing.Point(296, 36);
			this.buttonUpdateText.Name = "buttonUpdateText";
			this.buttonUpdateText.Size = new System.Drawing.Size(92, 28);
			this.buttonUpdateText.TabIndex = 2;
			this.buttonUpdateText.Text = "Update text";
			this.buttonUpdateText.Click += new System.EventHandler(this.buttonUpdateText_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(304, 76);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(84, 28);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormOSD
			// 
			this.ClientSize = new System.Drawing.Size(396, 112);
			this.ControlBox = false;
			this.Controls.Add(this.checkBoxEnable);
			this.Controls.Add(this.textBoxText);
			this.Controls.Add(this.buttonUpdateText);
			this.Controls.Add(this.buttonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormOSD";
			this.Text = "OSD settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		// Adds the text item: Arial, bold, red with a black outline, at the top left
		internal void Init()
		{
			m_logFont.lfHeight = 24;
			m_logFont.lfWeight = 700;
			textBoxText.Text = "This is a simple text";
			m_nTextItemId = m_audioAPIInt.DisplayVideoPlayer.OSDItemOutlineTextAdd(0, textBoxText.Text, 0, 10, 0, 0, true, m_logFont, "Arial", Color.Red, Color.Black, enumTextAlignment.TEXTALIGN_LEFT, 2);
			// Read after the item is added; a true value fires CheckedChanged, which sends
			// OSDEnable(0, true) back to the player.
			checkBoxEnable.Checked = m_audioAPIInt.DisplayVideoPlayer.OSDIsEnabled(0);
		}

		void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
		{
			m_audioAPIInt.DisplayVideoPlayer.OSDEnable(0, checkBoxEnable.Checked);
		}

		void buttonUpdateText_Click(object sender, EventArgs e)
		{
			m_audioAPIInt.DisplayVideoPlayer.OSDItemOutlineTextChange(0, m_nTextItemId, textBoxText.Text, m_logFont, "Arial", Color.Red, Color.Black, enumTextAlignment.TEXTALIGN_LEFT, 2);
		}

		void buttonClose_Click(object sender, EventArgs e)
		{
			Hide();
		}
	}
}
