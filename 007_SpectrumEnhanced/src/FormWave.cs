using System;
using System.Windows.Forms;
using System.Drawing;

using AudioDjStudioApi;

namespace SpectrumEnhanced
{
	/// <summary>
	/// Edits the wave settings of player 0's enhanced spectrum: read on load, written back on OK.
	/// </summary>
	public class FormWave : Form
	{
		internal AudioDjStudioApiObj m_audioAPIInt;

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
		public Button CommandOK;
		public Button CommandCancel;

		public FormWave()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			Label labelTransparency = new Label();
			labelTransparency.Location = new Point(16, 15);
			labelTransparency.Size = new Size(160, 17);
			labelTransparency.Text = "Area transparency";
			this.Controls.Add(labelTransparency);
			this.NumericAreaTransparency = new NumericUpDown();
			this.NumericAreaTransparency.Location = new Point(184, 12);
			this.NumericAreaTransparency.Size = new Size(112, 20);
			this.NumericAreaTransparency.Maximum = 255;
			this.Controls.Add(this.NumericAreaTransparency);

			this.CheckClearSpectralViewOnEnd = new CheckBox();
			this.CheckClearSpectralViewOnEnd.Location = new Point(16, 40);
			this.CheckClearSpectralViewOnEnd.Size = new Size(280, 20);
			this.CheckClearSpectralViewOnEnd.Text = "Clear spectral view on end";
			this.Controls.Add(this.CheckClearSpectralViewOnEnd);

			this.ButtonColorLineTopLeftChan = NewColorButton("Top line, left channel", 68);
			this.ButtonColorLineTopRightChan = NewColorButton("Top line, right channel", 96);
			this.ButtonColorLineCoveredLeftChan = NewColorButton("Covered line, left channel", 124);
			this.ButtonColorLineCoveredRightChan = NewColorButton("Covered line, right channel", 152);
			this.ButtonColorAreaLeftChan = NewColorButton("Area, left channel", 180);
			this.ButtonColorAreaRightChan = NewColorButton("Area, right channel", 208);
			this.ButtonColorAreaCoveredLeftChan = NewColorButton("Covered area, left channel", 236);
			this.ButtonColorAreaCoveredRightChan = NewColorButton("Covered area, right channel", 264);
			this.ButtonColorVertLineSpectralView = NewColorButton("Spectral view vertical line", 292);

			this.CommandOK = new Button();
			this.CommandOK.Location = new Point(72, 328);
			this.CommandOK.Size = new Size(81, 25);
			this.CommandOK.Text = "OK";
			this.CommandOK.Click += new EventHandler(this.CommandOK_Click);
			this.CommandCancel = new Button();
			this.CommandCancel.DialogResult = DialogResult.Cancel;
			this.CommandCancel.Location = new Point(164, 328);
			this.CommandCancel.Size = new Size(81, 25);
			this.CommandCancel.Text = "Cancel";
			this.Controls.Add(this.CommandOK);
			this.Controls.Add(this.CommandCancel);

			this.AcceptButton = this.CommandOK;
			this.CancelButton = this.CommandCancel;
			this.ClientSize = new Size(320, 365);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Wave settings";
			this.Load += new EventHandler(this.FormWave_Load);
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

		private void FormWave_Load(object sender, EventArgs e)
		{
			m_audioAPIInt.DisplaySpectrumEnh.SettingsWaveGet(0, ref m_settings);

			NumericAreaTransparency.Value = m_settings.nAreaTransparency;
			CheckClearSpectralViewOnEnd.Checked = m_settings.bClearSpectralViewOnEnd;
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
