/*
 * Edits the general settings of player 0's enhanced spectrum through one settings structure held
 * for the form's lifetime. The Load handler asks the engine to fill m_settings and copies each
 * field into a check box, numeric box or color button. The OK handler copies the controls back
 * into the same structure, passes it to SettingsGeneralSet and sets DialogResult to OK. Until then
 * the controls alone hold the edits, so closing without OK leaves the engine's settings as they
 * were.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using AudioDjStudioApi;

namespace SpectrumEnhanced
{
	/// <summary>
	/// Edits the general settings of player 0's enhanced spectrum: read on load, written back on OK.
	/// </summary>
	public class FormGeneral : FormSettings
	{
		/// <summary>
		/// Filled by the Load handler and reused by OK, so any field of the structure with no
		/// control here goes back to the engine with the value it was read with.
		/// </summary>
		SPECTR_ENH_GENERAL_SETTINGS m_settings = new SPECTR_ENH_GENERAL_SETTINGS();

		public CheckBox CheckAppearance3d;
		public CheckBox CheckFreqGridVisible;
		public CheckBox CheckDbGridVisible;
		public CheckBox CheckSubGridVisible;
		public CheckBox CheckBackBitmapVisible;
		public CheckBox CheckBackBitmapStretch;
		public NumericUpDown NumericResolution;
		public NumericUpDown NumericGraphType;
		public NumericUpDown NumericFFTWindowType;
		public Button ButtonColorBackground;
		public Button ButtonColorFreqGrid;
		public Button ButtonColorDbGrid;
		public Button ButtonColorSubGrid;

		public FormGeneral()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.CheckAppearance3d = NewCheckBox("3D appearance", 12);
			this.CheckFreqGridVisible = NewCheckBox("Frequency grid visible", 36);
			this.CheckDbGridVisible = NewCheckBox("dB grid visible", 60);
			this.CheckSubGridVisible = NewCheckBox("Sub grid visible", 84);
			this.CheckBackBitmapVisible = NewCheckBox("Back bitmap visible", 108);
			this.CheckBackBitmapStretch = NewCheckBox("Back bitmap stretched", 132);
			this.NumericResolution = NewNumeric("Resolution", 160, 65536);
			this.NumericGraphType = NewNumeric("Graph type", 188, 100);
			this.NumericFFTWindowType = NewNumeric("FFT window type", 216, 100);
			this.ButtonColorBackground = NewColorButton("Background color", 244);
			this.ButtonColorFreqGrid = NewColorButton("Frequency grid color", 272);
			this.ButtonColorDbGrid = NewColorButton("dB grid color", 300);
			this.ButtonColorSubGrid = NewColorButton("Sub grid color", 328);

			AddOKCancel(364, "General settings", new EventHandler(this.CommandOK_Click));
			this.Load += new EventHandler(this.FormGeneral_Load);
		}

		private void FormGeneral_Load(object sender, EventArgs e)
		{
			m_audioAPIInt.DisplaySpectrumEnh.SettingsGeneralGet(0, ref m_settings);

			CheckAppearance3d.Checked = m_settings.bAppearance3d;
			CheckFreqGridVisible.Checked = m_settings.bFreqGridVisible;
			CheckDbGridVisible.Checked = m_settings.bDbGridVisible;
			CheckSubGridVisible.Checked = m_settings.bSubGridVisible;
			CheckBackBitmapVisible.Checked = m_settings.bBackBitmapVisible;
			CheckBackBitmapStretch.Checked = m_settings.bBackBitmapStretch;
			// NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside the
			// control's Minimum..Maximum, so the control's range must cover what the engine
			// returns.
			NumericResolution.Value = m_settings.nResolution;
			NumericGraphType.Value = (int)m_settings.nGraphType;
			NumericFFTWindowType.Value = (int)m_settings.nFFTWindowType;
			ButtonColorBackground.BackColor = m_settings.colorBackground;
			ButtonColorFreqGrid.BackColor = m_settings.colorFreqGrid;
			ButtonColorDbGrid.BackColor = m_settings.colorDbGrid;
			ButtonColorSubGrid.BackColor = m_settings.colorSubGrid;
		}

		private void CommandOK_Click(object sender, EventArgs e)
		{
			m_settings.bAppearance3d = CheckAppearance3d.Checked;
			m_settings.bFreqGridVisible = CheckFreqGridVisible.Checked;
			m_settings.bDbGridVisible = CheckDbGridVisible.Checked;
			m_settings.bSubGridVisible = CheckSubGridVisible.Checked;
			m_settings.bBackBitmapVisible = CheckBackBitmapVisible.Checked;
			m_settings.bBackBitmapStretch = CheckBackBitmapStretch.Checked;
			m_settings.nResolution = (int)NumericResolution.Value;
			// Goes through int because Value is decimal; the enum cast checks nothing, so a number
			// with no named member is passed on as that number.
			m_settings.nGraphType = (enumSpectrumEnhTypes)(int)NumericGraphType.Value;
			m_settings.nFFTWindowType = (enumSpectrumEnhWindowTypes)(int)NumericFFTWindowType.Value;
			m_settings.colorBackground = ButtonColorBackground.BackColor;
			m_settings.colorFreqGrid = ButtonColorFreqGrid.BackColor;
			m_settings.colorDbGrid = ButtonColorDbGrid.BackColor;
			m_settings.colorSubGrid = ButtonColorSubGrid.BackColor;

			m_audioAPIInt.DisplaySpectrumEnh.SettingsGeneralSet(0, m_settings);
			this.DialogResult = DialogResult.OK;
		}
	}
}
