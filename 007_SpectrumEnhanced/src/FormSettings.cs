/*
 * Builds settings dialogs from rows of controls placed at a given top offset. Each helper adds its
 * control to the form and returns it, so a derived form can read and fill the values. Labels sit
 * at x=16 and value controls at x=184, so the rows line up in two columns. AddOKCancel belongs
 * after the rows, because the form's height comes from its nTop.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using AudioDjStudioApi;

namespace SpectrumEnhanced
{
	/// <summary>
	/// What the three settings dialogs share: the library object they edit, rows of plain controls
	/// and the OK and Cancel buttons.
	/// </summary>
	public class FormSettings : Form
	{
		internal AudioDjStudioApiObj m_audioAPIInt;

		public Button CommandOK;
		public Button CommandCancel;

		protected CheckBox NewCheckBox(string strText, int nTop)
		{
			CheckBox check = new CheckBox();
			check.Location = new Point(16, nTop);
			check.Size = new Size(280, 20);
			check.Text = strText;
			this.Controls.Add(check);
			return check;
		}

		protected NumericUpDown NewNumeric(string strText, int nTop, int nMaximum)
		{
			Label label = new Label();
			// The label sits 3 pixels lower than the 20-pixel numeric box so its text lines up
			// with the box's text.
			label.Location = new Point(16, nTop + 3);
			label.Size = new Size(160, 17);
			label.Text = strText;
			this.Controls.Add(label);
			NumericUpDown numeric = new NumericUpDown();
			numeric.Location = new Point(184, nTop);
			numeric.Size = new Size(112, 20);
			// Minimum keeps the control's default of 0, so the range is 0 to nMaximum.
			numeric.Maximum = nMaximum;
			this.Controls.Add(numeric);
			return numeric;
		}

		/// <summary>
		/// The button's back color is the setting's color; a click picks another one.
		/// </summary>
		protected Button NewColorButton(string strText, int nTop)
		{
			Label label = new Label();
			label.Location = new Point(16, nTop + 4);
			label.Size = new Size(160, 17);
			label.Text = strText;
			this.Controls.Add(label);
			Button button = new Button();
			button.Location = new Point(184, nTop);
			button.Size = new Size(112, 23);
			button.Click += new EventHandler(this.ButtonColor_Click);
			this.Controls.Add(button);
			return button;
		}

		private void ButtonColor_Click(object sender, EventArgs e)
		{
			ColorDialog dlgColor = new ColorDialog();
			// The dialog opens on the button's current color, and Cancel leaves BackColor
			// unchanged.
			dlgColor.Color = ((Button)sender).BackColor;
			if (dlgColor.ShowDialog() == DialogResult.OK)
				((Button)sender).BackColor = dlgColor.Color;
		}

		/// <summary>
		/// OK and Cancel at nTop, below the rows; the dialog's frame and title.
		/// </summary>
		protected void AddOKCancel(int nTop, string strTitle, EventHandler onOK)
		{
			this.CommandOK = new Button();
			this.CommandOK.Location = new Point(72, nTop);
			this.CommandOK.Size = new Size(81, 25);
			this.CommandOK.Text = "OK";
			// OK has no DialogResult, so onOK decides whether the dialog closes. Enter also fires
			// it, through AcceptButton.
			this.CommandOK.Click += onOK;
			this.CommandCancel = new Button();
			// Cancel closes a modal dialog by itself, and Escape does the same through
			// CancelButton.
			this.CommandCancel.DialogResult = DialogResult.Cancel;
			this.CommandCancel.Location = new Point(164, nTop);
			this.CommandCancel.Size = new Size(81, 25);
			this.CommandCancel.Text = "Cancel";
			this.Controls.Add(this.CommandOK);
			this.Controls.Add(this.CommandCancel);

			this.AcceptButton = this.CommandOK;
			this.CancelButton = this.CommandCancel;
			// The 37 pixels are the 25-pixel buttons plus a 12-pixel margin, so an nTop of 200
			// gives a height of 237.
			this.ClientSize = new Size(320, nTop + 37);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = strTitle;
		}
	}
}
