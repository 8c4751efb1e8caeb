using System;
using System.Windows.Forms;

namespace SoundComposer
{
	public partial class FormSession : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read by the caller once the dialog is closed with OK.
        /// </summary>
        public int m_nSessionSamplerate = 44100;
        /// <summary>
        /// Even, from 2 to 8: the speech and sound dialogs list the channels in stereo pairs.
        /// </summary>
        public short m_nSessionChannels = 2;
        public bool m_bAutoStop = false;

        public FormSession()
        {
            InitializeComponent();
        }

        private void FormSession_Load(object sender, System.EventArgs e)
        {
            ComboSamplerate.SelectedItem = m_nSessionSamplerate.ToString();
            ComboChannels.SelectedItem = m_nSessionChannels.ToString();
            CheckAutoStop.Checked = m_bAutoStop;
        }

        private void CommandOK_Click(object sender, System.EventArgs e)
        {
            m_nSessionSamplerate = Convert.ToInt32(ComboSamplerate.SelectedItem);
            m_nSessionChannels = Convert.ToInt16(ComboChannels.SelectedItem);
            m_bAutoStop = CheckAutoStop.Checked;
            this.Close();
        }

        private void CommandCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
