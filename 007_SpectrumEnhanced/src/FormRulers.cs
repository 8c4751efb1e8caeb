using System;
using System.Windows.Forms;
using System.Drawing;

using AudioDjStudioApi;

namespace SpectrumEnhanced
{
	/// <summary>
	/// Edits the rulers settings of player 0's enhanced spectrum: read on load, written back on OK
	/// together with the rulers' font.
	/// </summary>
	public class FormRulers : Form
	{
		internal AudioDjStudioApiObj m_audioAPIInt;

		SPECTR_ENH_RULERS_SETTINGS m_settings = new SPECTR_ENH_RULERS_SETTINGS();
		Font m_fontText;

		public CheckBox CheckLinearScale;
		public CheckBox CheckScaleTopVisible;
		public CheckBox CheckScaleBottomVisible;
		public CheckBox CheckScaleLeftVisible;
		public CheckBox CheckScaleRightVisible;
		public Button ButtonColorBackground;
		public Button ButtonColorTicks;
		public Button ButtonColorText;
		public Label LabelFont;
		public Button CommandOK;
		public Button CommandCancel;

		public FormRulers()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.CheckLinearScale = NewCheckBox("Linear scale", 12);
			this.CheckScaleTopVisible = NewCheckBox("Top scale visible", 36);
			this.CheckScaleBottomVisible = NewCheckBox("Bottom scale visible", 60);
			this.CheckScaleLeftVisible = NewCheckBox("Left scale visible", 84);
			this.CheckScaleRightVisible = NewCheckBox("Right scale visible", 108);
			this.ButtonColorBackground = NewColorButton("Background color", 136);
			this.ButtonColorTicks = NewColorButton("Ticks color", 164);
			this.ButtonColorText = NewColorButton("Text color", 192);

			this.LabelFont = new Label();
			this.LabelFont.Location = new Point(16, 224);
			this.LabelFont.Size = new Size(280, 17);
			this.Controls.Add(this.LabelFont);

			this.CommandOK = new Button();
			this.CommandOK.Location = new Point(72, 256);
			this.CommandOK.Size = new Size(81, 25);
			this.CommandOK.Text = "OK";
			this.CommandOK.Click += new EventHandler(this.CommandOK_Click);
			this.CommandCancel = new Button();
			this.CommandCancel.DialogResult = DialogResult.Cancel;
			this.CommandCancel.Location = new Point(164, 256);
			this.CommandCancel.Size = new Size(81, 25);
			this.CommandCancel.Text = "Cancel";
			this.Controls.Add(this.CommandOK);
			this.Controls.Add(this.CommandCancel);

			this.AcceptButton = this.CommandOK;
			this.CancelButton = this.CommandCancel;
			this.ClientSize = new Size(320, 293);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Rulers settings";
			this.Load += new EventHandler(this.FormRulers_Load);
		}

		private CheckBox NewCheckBox(string strText, int nTop)
		{
			CheckBox check = new CheckBox();
			check.Location = new Point(16, nTop);
			check.Size = new Size(280, 20);
			check.Text = strText;
			this.Controls.Add(check);
			return check;
		}

		/// <summary>
		/// The button's back color is the setting's color; a click picks another one.
		/// </summary>
		private Button NewColorButton(string strText, int nTop)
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
			dlgColor.Color = ((Button)sender).BackColor;
			if (dlgColor.ShowDialog() == DialogResult.OK)
				((Button)sender).BackColor = dlgColor.Color;
		}

		private void FormRulers_Load(object sender, EventArgs e)
		{
			m_audioAPIInt.DisplaySpectrumEnh.SettingsRulersGet(0, ref m_settings, ref m_fontText);

			CheckLinearScale.Checked = m_settings.bLinearScale;
			CheckScaleTopVisible.Checked = m_settings.bScaleTopVisible;
			CheckScaleBottomVisible.Checked = m_settings.bScaleBottomVisible;
			CheckScaleLeftVisible.Checked = m_settings.bScaleLeftVisible;
			CheckScaleRightVisible.Checked = m_settings.bScaleRightVisible;
			ButtonColorBackground.BackColor = m_settings.colorBackground;
			ButtonColorTicks.BackColor = m_settings.colorTicks;
			ButtonColorText.BackColor = m_settings.colorText;
			LabelFont.Text = "Font: " + m_fontText.Name + ", " + m_fontText.Size + " " + m_fontText.Unit;
		}

		private void CommandOK_Click(object sender, EventArgs e)
		{
			m_settings.bLinearScale = CheckLinearScale.Checked;
			m_settings.bScaleTopVisible = CheckScaleTopVisible.Checked;
			m_settings.bScaleBottomVisible = CheckScaleBottomVisible.Checked;
			m_settings.bScaleLeftVisible = CheckScaleLeftVisible.Checked;
			m_settings.bScaleRightVisible = CheckScaleRightVisible.Checked;
			m_settings.colorBackground = ButtonColorBackground.BackColor;
			m_settings.colorTicks = ButtonColorTicks.BackColor;
			m_settings.colorText = ButtonColorText.BackColor;

			m_audioAPIInt.DisplaySpectrumEnh.SettingsRulersSet(0, m_settings, m_fontText);
			this.DialogResult = DialogResult.OK;
		}
	}
}
