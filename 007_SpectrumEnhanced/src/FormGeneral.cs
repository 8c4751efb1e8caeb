using System;
using System.Windows.Forms;
using System.Drawing;

using AudioDjStudioApi;

namespace SpectrumEnhanced
{
	/// <summary>
	/// Edits the general settings of player 0's enhanced spectrum: read on load, written back on OK.
	/// </summary>
	public class FormGeneral : Form
	{
		internal AudioDjStudioApiObj m_audioAPIInt;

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
		public Button CommandOK;
		public Button CommandCancel;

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

			this.CommandOK = new Button();
			this.CommandOK.Location = new Point(72, 364);
			this.CommandOK.Size = new Size(81, 25);
			this.CommandOK.Text = "OK";
			this.CommandOK.Click += new EventHandler(this.CommandOK_Click);
			this.CommandCancel = new Button();
			this.CommandCancel.DialogResult = DialogResult.Cancel;
			this.CommandCancel.Location = new Point(164, 364);
			this.CommandCancel.Size = new Size(81, 25);
			this.CommandCancel.Text = "Cancel";
			this.Controls.Add(this.CommandOK);
			this.Controls.Add(this.CommandCancel);

			this.AcceptButton = this.CommandOK;
			this.CancelButton = this.CommandCancel;
			this.ClientSize = new Size(320, 401);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "General settings";
			this.Load += new EventHandler(this.FormGeneral_Load);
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

		private NumericUpDown NewNumeric(string strText, int nTop, int nMaximum)
		{
			Label label = new Label();
			label.Location = new Point(16, nTop + 3);
			label.Size = new Size(160, 17);
			label.Text = strText;
			this.Controls.Add(label);
			NumericUpDown numeric = new NumericUpDown();
			numeric.Location = new Point(184, nTop);
			numeric.Size = new Size(112, 20);
			numeric.Maximum = nMaximum;
			this.Controls.Add(numeric);
			return numeric;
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

		private void FormGeneral_Load(object sender, EventArgs e)
		{
			m_audioAPIInt.DisplaySpectrumEnh.SettingsGeneralGet(0, ref m_settings);

			CheckAppearance3d.Checked = m_settings.bAppearance3d;
			CheckFreqGridVisible.Checked = m_settings.bFreqGridVisible;
			CheckDbGridVisible.Checked = m_settings.bDbGridVisible;
			CheckSubGridVisible.Checked = m_settings.bSubGridVisible;
			CheckBackBitmapVisible.Checked = m_settings.bBackBitmapVisible;
			CheckBackBitmapStretch.Checked = m_settings.bBackBitmapStretch;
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
