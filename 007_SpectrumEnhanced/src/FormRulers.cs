/*
 * Edits the rulers settings of player 0's enhanced spectrum. Load fetches the structure and the
 * rulers' font from the engine and copies the fields into check boxes and color buttons. OK copies
 * them back, returns both to SettingsRulersSet and sets DialogResult to OK.
 */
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
	public class FormRulers : FormSettings
	{
		SPECTR_ENH_RULERS_SETTINGS m_settings = new SPECTR_ENH_RULERS_SETTINGS();
		/// <summary>
		/// Set by the engine on load and sent back unchanged on OK; this form only shows it in
		/// LabelFont and offers no way to change it.
		/// </summary>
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

			AddOKCancel(256, "Rulers settings", new EventHandler(this.CommandOK_Click));
			this.Load += new EventHandler(this.FormRulers_Load);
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
			// Needs m_fontText set by the call above; the size prints as a float and the unit by
			// its GraphicsUnit name, so a 10-point font gives "Font: <name>, 10 Point".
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
