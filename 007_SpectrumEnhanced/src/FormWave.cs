/*
 * Edits the wave settings of player 0's enhanced spectrum: a transparency number, a check box and
 * nine color buttons. Load fills m_settings from the engine and spreads it over the controls. OK
 * gathers the controls back into the same structure, sends it with SettingsWaveSet and sets
 * DialogResult to OK, so the engine sees no change before OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using AudioDjStudioApi;

namespace SpectrumEnhanced
{
	/// <summary>
	/// Edits the wave settings of player 0's enhanced spectrum: read on load, written back on OK.
	/// </summary>
	public class FormWave : FormSettings
	{
		/// <summary>
		/// Kept between Load and OK, so fields with no control here return to the engine as they
		/// were read.
		/// </summary>
		SPECTR_ENH_WAVE_SETTINGS m_settings = new SPECTR_ENH_WAVE_SETTINGS();

		public NumericUpDown NumericAreaTransparency;
		public CheckBox CheckClearSpectralViewOnEnd;
		public Button ButtonColorLineTopLeftChan;
		public Button ButtonColorLineTopRightChan;
		public Button ButtonColorLineCoveredLeftChan;
		public Button ButtonColorLineCoveredRightChan;
		public Button ButtonColorAreaLeftChan;
		public Button ButtonColorAreaRightChan;
		public Button ButtonColorAreaCoveredLeftChan;
		public Button ButtonColorAreaCoveredRightChan;
		public Button ButtonColorVertLineSpectralView;

		public FormWave()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.NumericAreaTransparency = NewNumeric("Area transparency", 12, 255);
			this.CheckClearSpectralViewOnEnd = NewCheckBox("Clear spectral view on end", 40);
			this.ButtonColorLineTopLeftChan = NewColorButton("Top line, left channel", 68);
			this.ButtonColorLineTopRightChan = NewColorButton("Top line, right channel", 96);
			this.ButtonColorLineCoveredLeftChan = NewColorButton("Covered line, left channel", 124);
			this.ButtonColorLineCoveredRightChan = NewColorButton("Covered line, right channel", 152);
			this.ButtonColorAreaLeftChan = NewColorButton("Area, left channel", 180);
			this.ButtonColorAreaRightChan = NewColorButton("Area, right channel", 208);
			this.ButtonColorAreaCoveredLeftChan = NewColorButton("Covered area, left channel", 236);
			this.ButtonColorAreaCoveredRightChan = NewColorButton("Covered area, right channel", 264);
			this.ButtonColorVertLineSpectralView = NewColorButton("Spectral view vertical line", 292);

			AddOKCancel(328, "Wave settings", new EventHandler(this.CommandOK_Click));
			this.Load += new EventHandler(this.FormWave_Load);
		}

		private void FormWave_Load(object sender, EventArgs e)
		{
			m_audioAPIInt.DisplaySpectrumEnh.SettingsWaveGet(0, ref m_settings);

			// A short widens to decimal without loss, but a value outside the control's range
			// makes this assignment throw ArgumentOutOfRangeException.
			NumericAreaTransparency.Value = m_settings.nAreaTransparency;
			CheckClearSpectralViewOnEnd.Checked = m_settings.bClearSpectralViewOnEnd;
			// Each color lives in its button's BackColor until OK, so whatever sets that BackColor
			// decides the color that is saved.
			ButtonColorLineTopLeftChan.BackColor = m_settings.colorLineTopLeftChan;
			ButtonColorLineTopRightChan.BackColor = m_settings.colorLineTopRightChan;
			ButtonColorLineCoveredLeftChan.BackColor = m_settings.colorLineCoveredLeftChan;
			ButtonColorLineCoveredRightChan.BackColor = m_settings.colorLineCoveredRightChan;
			ButtonColorAreaLeftChan.BackColor = m_settings.colorAreaLeftChan;
			ButtonColorAreaRightChan.BackColor = m_settings.colorAreaRightChan;
			ButtonColorAreaCoveredLeftChan.BackColor = m_settings.colorAreaCoveredLeftChan;
			ButtonColorAreaCoveredRightChan.BackColor = m_settings.colorAreaCoveredRightChan;
			ButtonColorVertLineSpectralView.BackColor = m_settings.colorVertLineSpectralView;
		}

		private void CommandOK_Click(object sender, EventArgs e)
		{
			// The explicit decimal-to-short conversion drops any fraction and throws
			// OverflowException outside -32768..32767.
			m_settings.nAreaTransparency = (short)NumericAreaTransparency.Value;
			m_settings.bClearSpectralViewOnEnd = CheckClearSpectralViewOnEnd.Checked;
			m_settings.colorLineTopLeftChan = ButtonColorLineTopLeftChan.BackColor;
			m_settings.colorLineTopRightChan = ButtonColorLineTopRightChan.BackColor;
			m_settings.colorLineCoveredLeftChan = ButtonColorLineCoveredLeftChan.BackColor;
			m_settings.colorLineCoveredRightChan = ButtonColorLineCoveredRightChan.BackColor;
			m_settings.colorAreaLeftChan = ButtonColorAreaLeftChan.BackColor;
			m_settings.colorAreaRightChan = ButtonColorAreaRightChan.BackColor;
			m_settings.colorAreaCoveredLeftChan = ButtonColorAreaCoveredLeftChan.BackColor;
			m_settings.colorAreaCoveredRightChan = ButtonColorAreaCoveredRightChan.BackColor;
			m_settings.colorVertLineSpectralView = ButtonColorVertLineSpectralView.BackColor;

			m_audioAPIInt.DisplaySpectrumEnh.SettingsWaveSet(0, m_settings);
			this.DialogResult = DialogResult.OK;
		}
	}
}
