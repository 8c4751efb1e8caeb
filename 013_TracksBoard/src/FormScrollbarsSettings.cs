/*
 * Edits the tracks board scrollbars: two colors, top and bottom visibility, and height in pixels.
 * Load copies the current TRACKSBOARD_SCROLLBARS_SETTINGS into the controls. The two swatch labels
 * then hold any picked colors in their BackColor. OK reads the settings again, overlays the
 * control values and writes them back in one SettingsScrollbarsSet call. Cancel discards every
 * change, since nothing reaches the API before OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using AudioDjStudioApi;
namespace TracksBoard
{
	public class FormScrollbarsSettings: Form
	{
		/// <summary>
		/// Win32 style access, used only to add ES_NUMBER to the height text box.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true)]
		public static extern int SetWindowLong(IntPtr window, int index, int value);

		[DllImport("user32.dll", CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true)]
		public static extern int GetWindowLong(IntPtr window, int index);
		private const int GWL_STYLE = (-16);
		/* Window styles */
		private const int ES_NUMBER = 0x2000;
		/// <summary>
		/// Must be set before the form loads, because Load and OK both go through its
		/// DisplayTracksBoard.
		/// </summary>
		internal AudioDjStudioApiObj m_audioApi;
		
		public FormScrollbarsSettings()
		{
			InitializeComponent();
		}
		// Load window
		private void FormScrollbarsSettings_Load(object sender, System.EventArgs e)
		{
			// Get the scrollbars settings
			TRACKSBOARD_SCROLLBARS_SETTINGS sbsStyle = new TRACKSBOARD_SCROLLBARS_SETTINGS();
			m_audioApi.DisplayTracksBoard.SettingsScrollbarsGet(ref sbsStyle);
			
			// Get the colors
			LabelScrollbarsBackground.BackColor=sbsStyle.colorBackground;
			LabelScrollbarsThumb.BackColor=sbsStyle.colorThumb;

			// Set the check box marks
			CheckScrollbarTop.Checked=(sbsStyle.bVisibleTop==true);
			CheckScrollbarBottom.Checked=(sbsStyle.bVisibleBottom==true);

			// Set the edit values
			TextScrollbarHeight.Text=sbsStyle.nSizeInPixels.ToString();
			
			// Restrict user input to integer
			int nIndex=GetWindowLong(TextScrollbarHeight.Handle, GWL_STYLE);
			// ES_NUMBER makes the edit control refuse non-digit keystrokes. The existing style
			// bits are read first and OR-ed in, so the box keeps its other styles. Reading Handle
			// forces the control's window to exist.
			SetWindowLong(TextScrollbarHeight.Handle, GWL_STYLE, nIndex | ES_NUMBER);			
		}
		// Click OK
		private void CommandOK_Click(System.Object sender, System.EventArgs e)
		{
			TRACKSBOARD_SCROLLBARS_SETTINGS sbsStyle = new TRACKSBOARD_SCROLLBARS_SETTINGS();
			// Starting from the current settings rather than a fresh struct keeps the values of
			// any fields this form does not show.
			m_audioApi.DisplayTracksBoard.SettingsScrollbarsGet(ref sbsStyle);
			
			// Set the colors
			sbsStyle.colorBackground=LabelScrollbarsBackground.BackColor;
			sbsStyle.colorThumb=LabelScrollbarsThumb.BackColor;

			// Set the scrollbar visibility
			sbsStyle.bVisibleTop=CheckScrollbarTop.Checked;
			sbsStyle.bVisibleBottom=CheckScrollbarBottom.Checked;

			// Set the size
			short nSize;
			// Empty text or a value outside Int16, such as 70000, fails TryParse, so the size read
			// from the API is kept.
			if (Int16.TryParse(TextScrollbarHeight.Text, out nSize))
				sbsStyle.nSizeInPixels=nSize;

			// Set scrollbars settings
			m_audioApi.DisplayTracksBoard.SettingsScrollbarsSet(sbsStyle);

			// exit
			this.Close();
		}
		// Click CANCEL
		private void CommandCancel_Click(System.Object sender, System.EventArgs e)
		{
			// exit
			this.Close();
		}
		// Click scrollbars background
		private void LabelScrollbarsBackground_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			// Get background color from the background label
			colorDialog1.Color=LabelScrollbarsBackground.BackColor;
			// The picker opens on the swatch's current color. On anything but OK the swatch stays
			// as it was, and a chosen color reaches the API only when the form's OK is pressed.
			colorDialog1.FullOpen=true;
			DialogResult dr=colorDialog1.ShowDialog();
			if (dr!=DialogResult.OK)
				return;
			LabelScrollbarsBackground.BackColor=colorDialog1.Color;
		}
		// Click scrollbars thumb
		private void LabelScrollbarsThumb_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			// Get thumb color from the thumb label
			colorDialog1.Color=LabelScrollbarsThumb.BackColor;
			// Same flow as the background swatch. colorDialog1 is shared, so it is seeded again
			// here to keep the last pick from carrying over to this swatch.
			colorDialog1.FullOpen=true;
			DialogResult dr=colorDialog1.ShowDialog();
			if (dr!=DialogResult.OK)
				return;
			LabelScrollbarsThumb.BackColor=colorDialog1.Color;
		}
		private System.ComponentModel.IContainer components;
		public GroupBox Frame2;
		public TextBox TextScrollbarHeight;
		public CheckBox CheckScrollbarBottom;
		public CheckBox CheckScrollbarTop;
		public Label Label3;
		public GroupBox Frame1;
		public Label Label9;
		public Label LabelScrollbarsThumb;
		public Label Label7;
		public Label LabelScrollbarsBackground;
		public Button CommandOK;
		public Button CommandCancel;
		private ColorDialog colorDialog1;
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
			this.Frame2 = new System.Windows.Forms.GroupBox();
			this.TextScrollbarHeight = new System.Windows.Forms.TextBox();
			this.CheckScrollbarBottom = new System.Windows.Forms.CheckBox();
			this.CheckScrollbarTop = new System.Windows.Forms.CheckBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Frame1 = new System.Windows.Forms.GroupBox();
			this.Label9 = new System.Windows.Forms.Label();
			this.LabelScrollbarsThumb = new System.Windows.Forms.Label();
			this.Label7 = new System.Windows.Forms.Label();
			this.LabelScrollbarsBackground = new System.Windows.Forms.Label();
			this.CommandOK = new System.Windows.Forms.Button();
			this.CommandCancel = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.Frame2.SuspendLayout();
			this.Frame1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Frame2
			// 
			this.Frame2.BackColor = System.Drawing.SystemColors.Control;
			this.Frame2.Controls.Add(this.TextScrollbarHeight);
			this.Frame2.Controls.Add(this.CheckScrollbarBottom);
			this.Frame2.Controls.Add(this.CheckScrollbarTop);
			this.Frame2.Controls.Add(this.Label3);
			this.Frame2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Frame2.Location = new System.Drawing.Point(212, 12);
			this.Frame2.Name = "Frame2";
			this.Frame2.Padding = new System.Windows.Forms.Padding(0);
			this.Frame2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Frame2.Size = new System.Drawing.Size(417, 113);
			this.Frame2.TabIndex = 11;
			this.Frame2.TabStop = false;
			this.Frame2.Text = "Visualization";
			// 
			// TextScrollbarHeight
			// 
			this.TextScrollbarHeight.AcceptsReturn = true;
			this.TextScrollbarHeight.BackColor = System.Drawing.SystemColors.Window;
			this.TextScrollbarHeight.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.TextScrollbarHeight.ForeColor = System.Drawing.SystemColors.WindowText;
			this.TextScrollbarHeight.Location = new System.Drawing.Point(208, 88);
			this.TextScrollbarHeight.MaxLength = 0;
			this.TextScrollbarHeight.Name = "TextScrollbarHeight";
			this.TextScrollbarHeight.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TextScrollbarHeight.Size = new System.Drawing.Size(49, 20);
			this.TextScrollbarHeight.TabIndex = 10;
			this.TextScrollbarHeight.Text = "Text1";
			// 
			// CheckScrollbarBottom
			// 
			this.CheckScrollbarBottom.BackColor = System.Drawing.SystemColors.Control;
			this.CheckScrollbarBottom.Cursor = System.Windows.Forms.Cursors.Default;
			this.CheckScrollbarBottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CheckScrollbarBottom.Location = new System.Drawing.Point(16, 56);
			this.CheckScrollbarBottom.Name = "CheckScrollbarBottom";
			this.CheckScrollbarBottom.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CheckScrollbarBottom.Size = new System.Drawing.Size(153, 17);
			this.CheckScrollbarBottom.TabIndex = 9;
			this.CheckScrollbarBottom.Text = "Display scrollbar bottom";
			this.CheckScrollbarBottom.UseVisualStyleBackColor = false;
			// 
			// CheckScrollbarTop
			// 
			this.CheckScrollbarTop.BackColor = System.Drawing.SystemColors.Control;
			this.CheckScrollbarTop.Cursor = System.Windows.Forms.Cursors.Default;
			this.CheckScrollbarTop.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CheckScrollbarTop.Location = new System.Drawing.Point(16, 24);
			this.CheckScrollbarTop.Name = "CheckScrollbarTop";
			this.CheckScrollbarTop.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CheckScrollbarTop.Size = new System.Drawing.Size(153, 17);
			this.CheckScrollbarTop.TabIndex = 8;
			this.CheckScrollbarTop.Text = "Display scrollbar top";
			this.CheckScrollbarTop.UseVisualStyleBackColor = false;
			// 
			// Label3
			// 
			this.Label3.BackColor = System.Drawing.SystemColors.Control;
			this.Label3.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label3.Location = new System.Drawing.Point(16, 88);
			this.Label3.Name = "Label3";
			this.Label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label3.Size = new System.Drawing.Size(153, 17);
			this.Label3.TabIndex = 11;
			this.Label3.Text = "Scrollbars height in pixels";
			// 
			// Frame1
			// 
			this.Frame1.BackColor = System.Drawing.SystemColors.Control;
			this.Frame1.Controls.Add(this.Label9);
			this.Frame1.Controls.Add(this.LabelScrollbarsThumb);
			this.Frame1.Controls.Add(this.Label7);
			this.Frame1.Controls.Add(this.LabelScrollbarsBackground);
			this.Frame1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Frame1.Location = new System.Drawing.Point(12, 12);
			this.Frame1.Name = "Frame1";
			this.Frame1.Padding = new System.Windows.Forms.Padding(0);
			this.Frame1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Frame1.Size = new System.Drawing.Size(193, 113);
			this.Frame1.TabIndex = 10;
			this.Frame1.TabStop = false;
			this.Frame1.Text = "Colors (click color rectangle to edit)";
			// 
			// Label9
			// 
			this.Label9.BackColor = System.Drawing.SystemColors.Control;
			this.Label9.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label9.Location = new System.Drawing.Point(16, 57);
			this.Label9.Name = "Label9";
			this.Label9.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label9.Size = new System.Drawing.Size(129, 17);
			this.Label9.TabIndex = 6;
			this.Label9.Text = "Scrollbars thumb";
			this.Label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelScrollbarsThumb
			// 
			this.LabelScrollbarsThumb.BackColor = System.Drawing.SystemColors.Window;
			this.LabelScrollbarsThumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LabelScrollbarsThumb.Cursor = System.Windows.Forms.Cursors.Default;
			this.LabelScrollbarsThumb.ForeColor = System.Drawing.SystemColors.WindowText;
			this.LabelScrollbarsThumb.Location = new System.Drawing.Point(152, 57);
			this.LabelScrollbarsThumb.Name = "LabelScrollbarsThumb";
			this.LabelScrollbarsThumb.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.LabelScrollbarsThumb.Size = new System.Drawing.Size(17, 17);
			this.LabelScrollbarsThumb.TabIndex = 5;
			this.LabelScrollbarsThumb.Click += new System.EventHandler(this.LabelScrollbarsThumb_Click);
			// 
			// Label7
			// 
			this.Label7.BackColor = System.Drawing.SystemColors.Control;
			this.Label7.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label7.Location = new System.Drawing.Point(16, 28);
			this.Label7.Name = "Label7";
			this.Label7.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label7.Size = new System.Drawing.Size(129, 17);
			this.Label7.TabIndex = 4;
			this.Label7.Text = "Scrollbars background";
			this.Label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelScrollbarsBackground
			// 
			this.LabelScrollbarsBackground.BackColor = System.Drawing.SystemColors.Window;
			this.LabelScrollbarsBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LabelScrollbarsBackground.Cursor = System.Windows.Forms.Cursors.Default;
			this.LabelScrollbarsBackground.ForeColor = System.Drawing.SystemColors.WindowText;
			this.LabelScrollbarsBackground.Location = new System.Drawing.Point(152, 28);
			this.LabelScrollbarsBackground.Name = "LabelScrollbarsBackground";
			this.LabelScrollbarsBackground.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.LabelScrollbarsBackground.Size = new System.Drawing.Size(17, 17);
			this.LabelScrollbarsBackground.TabIndex = 3;
			this.LabelScrollbarsBackground.Click += new System.EventHandler(this.LabelScrollbarsBackground_Click);
			// 
			// CommandOK
			// 
			this.CommandOK.BackColor = System.Drawing.SystemColors.Control;
			this.CommandOK.Cursor = System.Windows.Forms.Cursors.Default;
			this.CommandOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.CommandOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommandOK.Location = new System.Drawing.Point(230, 148);
			this.CommandOK.Name = "CommandOK";
			this.CommandOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandOK.Size = new System.Drawing.Size(85, 21);
			this.CommandOK.TabIndex = 9;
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
			this.CommandCancel.Location = new System.Drawing.Point(326, 148);
			this.CommandCancel.Name = "CommandCancel";
			this.CommandCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CommandCancel.Size = new System.Drawing.Size(85, 21);
			this.CommandCancel.TabIndex = 8;
			this.CommandCancel.Text = "Cancel";
			this.CommandCancel.UseVisualStyleBackColor = false;
			this.CommandCancel.Click += new System.EventHandler(this.CommandCancel_Click);
			// 
			// FormScrollbarsSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CommandCancel;
			this.ClientSize = new System.Drawing.Size(642, 181);
			this.ControlBox = false;
			this.Controls.Add(this.Frame2);
			this.Controls.Add(this.Frame1);
			this.Controls.Add(this.CommandOK);
			this.Controls.Add(this.CommandCancel);
			this.Name = "FormScrollbarsSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Tracksboard scrollbars settings";
			this.Load += new System.EventHandler(this.FormScrollbarsSettings_Load);
			this.Frame2.ResumeLayout(false);
			this.Frame2.PerformLayout();
			this.Frame1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
