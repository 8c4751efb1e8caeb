/*
 * Keeps the video mixer's output filling this window. Each resize moves formMain's mixer
 * m_nMixerUniqueID over the client area. Then, depending on formMain's keep-aspect-ratio setting,
 * it either sets both players to their ideal normalized rectangle or spreads them over the full 0
 * to 100 rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VideoMixerWithFader
{
	/// <summary>
	/// The window the video mixer draws into; the mixer follows its size.
	/// </summary>
	public class FormMixer : System.Windows.Forms.Form
	{
        internal frmFader formMain;

		public FormMixer()
		{
			this.ClientSize = new System.Drawing.Size(616, 454);
			this.ControlBox = false;
			this.Name = "FormMixer";
			this.Text = "Video Mixer output window";
			this.Resize += new System.EventHandler(this.FormMixer_Resize);
		}

		private void FormMixer_Resize(object sender, System.EventArgs e)
		{
            // Resizes that come before the opener has set formMain have no mixer to move, so they
            // are skipped.
            if (Handle == IntPtr.Zero || formMain == null)
				return;

            formMain.m_audioAPI.DisplayVideoMixer.Move(formMain.m_nMixerUniqueID, 0, 0, ClientSize.Width, ClientSize.Height);
            if (formMain.GetKeepAspectRatio() == true)
            {
                formMain.m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSetIdeal(formMain.m_nMixerUniqueID, formMain.Player_1);
                formMain.m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSetIdeal(formMain.m_nMixerUniqueID, formMain.Player_2);
            }
            else
            {
                formMain.m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSet(formMain.m_nMixerUniqueID, formMain.Player_1, 0f, 0f, 100f, 100f);
                formMain.m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSet(formMain.m_nMixerUniqueID, formMain.Player_2, 0f, 0f, 100f, 100f);
            }
		}
	}
}
