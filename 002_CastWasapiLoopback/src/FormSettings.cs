using System;
using System.Drawing;
using System.Windows.Forms;

namespace CastWasapiLoopback
{
	/// <summary>
	/// What the two casting settings windows share: rows of a label and a text box, radio button
	/// pairs, and hiding instead of closing while shown, so that FormMain keeps reading their
	/// fields until it closes them at exit.
	/// </summary>
	public class FormSettings : Form
	{
		/// <summary>
		/// A row: the label, then the control at its right.
		/// </summary>
		protected T NewRow<T>(string strLabel, int nTop, T control) where T : Control
		{
			Label label = new Label();
			label.Location = new Point(16, nTop + 3);
			label.Size = new Size(150, 17);
			label.Text = strLabel;
			this.Controls.Add(label);
			control.Location = new Point(170, nTop);
			control.Width = 200;
			this.Controls.Add(control);
			return control;
		}

		protected TextBox NewTextBox(string strLabel, int nTop, string strText)
		{
			TextBox text = NewRow(strLabel, nTop, new TextBox());
			text.Text = strText;
			return text;
		}

		/// <summary>
		/// A group holding two radio buttons; the first one is checked when bFirstChecked.
		/// </summary>
		protected RadioButton[] NewRadioPair(string strTitle, int nTop, string strFirst, string strSecond, bool bFirstChecked)
		{
			GroupBox group = new GroupBox();
			group.Location = new Point(16, nTop);
			group.Size = new Size(354, 46);
			group.Text = strTitle;
			RadioButton[] radios = new RadioButton[2];
			for (int i = 0; i < 2; i++)
			{
				radios[i] = new RadioButton();
				radios[i].Location = new Point(12 + i * 170, 18);
				radios[i].Size = new Size(165, 20);
				radios[i].Text = (i == 0) ? strFirst : strSecond;
				group.Controls.Add(radios[i]);
			}
			radios[bFirstChecked ? 0 : 1].Checked = true;
			this.Controls.Add(group);
			return radios;
		}

		protected void SetFrame(int nHeight, string strTitle)
		{
			this.ClientSize = new Size(386, nHeight);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = strTitle;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The user closing a shown window only hides it; FormMain closes it for good at exit,
			// when it is hidden.
			if (this.Visible)
			{
				e.Cancel = true;
				this.Hide();
			}
			base.OnFormClosing(e);
		}
	}
}
