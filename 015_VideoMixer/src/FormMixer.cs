using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VideoMixer
{
	/// <summary>
	/// Summary description for FormMixer.
	/// </summary>
	public class FormMixer : System.Windows.Forms.Form
	{
        #region Finals
		private System.ComponentModel.Container components;
        #endregion

        #region Locals
        internal Form1 formMain;
        #endregion

        #region c'tors
		public FormMixer()
		{
			InitializeComponent();
		}
        #endregion

		#region Windows Designer
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(616, 454);
			this.ControlBox = false;
			this.Name = "FormMixer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Video Mixer output window";
			this.Resize += new System.EventHandler(this.FormMixer_Resize);
			this.Load += new System.EventHandler(this.FormMixer_Load);

		}
		#endregion

        #region events
		private void FormMixer_Load(object sender, System.EventArgs e)
		{
		}

		private void FormMixer_Resize(object sender, System.EventArgs e)
		{
            // The mixer calls are skipped until the owner has assigned formMain, since the mixer
            // ID and players come from it.
            if (Handle == IntPtr.Zero || formMain == null)
				return;

            // The mixer fills the client area from its top-left corner, so it always matches the
            // window size.
            formMain.m_audioAPI.DisplayVideoMixer.Move(formMain.m_nMixerUniqueID, 0, 0, ClientSize.Width, ClientSize.Height);

            // You can keep reapplying postioning to the player's, but it will still misalign
            // a player video window due to it's siblings not being resized at the same time.
            // You do not need to do this after every mixer's resize.  It is here for illustration of how
            // this might work if this matters to you:
            if (formMain.GetKeepAspectRatio() == true)
            {
                formMain.m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSetIdeal(formMain.m_nMixerUniqueID, formMain.Player_A);
                formMain.m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSetIdeal(formMain.m_nMixerUniqueID, formMain.Player_B);
            }
            else
            {
                // Rectangles are normalized, so 0,0 to 100,100 spans the whole mixer at any window
                // size and stretches the video to fill it.
                formMain.m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSet(formMain.m_nMixerUniqueID, formMain.Player_A,
                    0f, 0f, 100f, 100f);
                formMain.m_audioAPI.DisplayVideoMixer.PlayerNormalizedRectSet(formMain.m_nMixerUniqueID, formMain.Player_B,
                    0f, 0f, 100f, 100f);
            }

            formMain.ApplyNormalizedPositions();
		}
        #endregion
    }
}
