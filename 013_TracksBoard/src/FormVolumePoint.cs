using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TracksBoard
{
    public partial class FormVolumePoint : Form
    {
        /// <summary>
        /// This instance belongs to the form. It is initialised on Load and disposed on closing,
        /// and it hosts only the curve designer and its callback. The track data is read and
        /// written through m_audioApi.
        /// </summary>
        private AudioDjStudioApi.AudioDjStudioApiObj m_audioApiUtil = new AudioDjStudioApi.AudioDjStudioApiObj();
        /// <summary>
        /// The caller must set m_audioApi, m_nUniqueId and m_nIndex before the form loads, because
        /// Load reads the volume point through them.
        /// </summary>
        public FormVolumePoint()
        {

            InitializeComponent();
        }

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr window, int index, int value);

        private const int GWL_STYLE = -16;       // set GWL_EXSTYLE to modify the extended window style
        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr window, int index);

        private const int ES_NUMBER = 0x2000;    // edit control style: accepts only numbers


        internal AudioDjStudioApi.AudioDjStudioApiObj m_audioApi;
        public int m_nUniqueId;
        public int m_nIndex;   // index into the Automation graph
        private int m_nCurveDesignerId;

        /// <summary>
        /// Kept in a field so the delegate handed to the library stays reachable for as long as the
        /// form is open and the designer may call back.
        /// </summary>
        private AudioDjStudioApi.CallbackCurveDesignerPointsChange addrCallbackCurveDesignerPointsChange;

        // CALLBACK FUNCTION
        //
        // Used to update the control point labels on this form.
        //
        // nDesignerUniqueId - The Unique ID representing this VolumeCurveDesigner. 
        //                     Used for cross-reference. 
        // nLeftX/Y/RightX/Y - The actual points after the Designer has adjusted them
        //                    for realtime feedback.

        // ---------------------------

        //  CALLBACK FUNCTIONS
        private void VolumeCurveChangeCallback(int nDesignerUniqueId, short nLeftX, short nLeftY, short nRightX, short nRightY)
        {

            // Reports the handle positions after the designer has adjusted them, while the user
            // drags.
            labelLeftX.Text = "Left X: " + nLeftX;
            labelLeftY.Text = "Left Y: " + nLeftY;
            labelRightX.Text = "Right X: " + nRightX;
            labelRightY.Text = "Right Y: " + nRightY;
        }


        // ---------------------------

        // Design specific
        private void FormVolumePoint_Load(System.Object eventSender, System.EventArgs eventArgs)
        {
            m_audioApiUtil.InitSoundSystem(1, 0, 0, 0, 0);

            // -------------------------------
            // set the callback
            addrCallbackCurveDesignerPointsChange = new AudioDjStudioApi.CallbackCurveDesignerPointsChange(VolumeCurveChangeCallback);
            m_audioApiUtil.CallbackCurveDesignerPointsChangeSet(addrCallbackCurveDesignerPointsChange);

            // -------------------------------
            // fill in the current settings of the volume point
            TextName.Text = m_audioApi.DisplayTracksBoard.ItemVolumePointFriendlyNameGet(m_nUniqueId, m_nIndex);
            float fVolumePercentage = 0F;
            m_audioApi.DisplayTracksBoard.ItemVolumePointAmplitudeGet(m_nUniqueId, m_nIndex, ref fVolumePercentage);
            // Stored as a fraction and shown as a percent: 0.75 shows as "75".
            TextAmplitude.Text = (fVolumePercentage * 100).ToString();

            // Assigning TextAmplitude.Text above fires TextChanged, which shows this button, so it
            // must be hidden again after that assignment and not before.
            CommandVerify.Visible = false;

            // -------------------------------------
            // get the amount of volumePoints to see whether we need to set the curve dropdown or not
            int nTotal = 0;
            m_audioApi.DisplayTracksBoard.ItemVolumePointCountGet(m_nUniqueId, ref nTotal);

            // SPECIAL CONDITION: if this volume point is the first, then it can't be moved
            if (m_nIndex == 0)
            {
                LabelOffset.Visible = false;
                TextOffset.Visible = false;
            }

            // If this is not the last item, setup the curve option
            if (m_nIndex != nTotal - 1)
            {
                // -------------------------------
                // Ascertain whether the fade is in or out
                bool bFadeIn = false;
                float fVolumePercentageOutPoint = 0F;
                m_audioApi.DisplayTracksBoard.ItemVolumePointAmplitudeGet(m_nUniqueId, m_nIndex + 1, ref fVolumePercentageOutPoint);
                // Equal amplitudes count as a fade out: 0.8 followed by 0.8 gives bFadeIn false.
                if (fVolumePercentage >= fVolumePercentageOutPoint)
                {
                    bFadeIn = false;
                }
                else
                {
                    bFadeIn = true;
                }


                // -------------------------------
                // Initiate the graphical representation of the curve
                m_nCurveDesignerId = m_audioApiUtil.VolumeAutomation.CurveDesigner.Create(this.Handle, Picture1.Left, Picture1.Top, Picture1.Width, Picture1.Height, this.BackColor);
                // Read the current settings first so that only bFadeIn is changed when they are
                // written back.
                AudioDjStudioApi.CURVE_DESIGNER_SETTINGS curveDesignerInitial = new AudioDjStudioApi.CURVE_DESIGNER_SETTINGS();
                m_audioApiUtil.VolumeAutomation.CurveDesigner.GetGraphicalSettings(m_nCurveDesignerId, ref curveDesignerInitial);
                curveDesignerInitial.bFadeIn = bFadeIn;
                m_audioApiUtil.VolumeAutomation.CurveDesigner.SetGraphicalSettings(m_nCurveDesignerId, curveDesignerInitial);
            }
            else
            {
                // the last volume point has no curve and can't be moved
                LabelOffset.Visible = false;
                TextOffset.Visible = false;
                CommandVerify.Visible = false;
                FrameCurves.Visible = false;
                Label4.Visible = false;
                Picture1.Visible = false;
            }

            // The position is read even when the offset box is hidden. OK then writes this same
            // value back, leaving the point where it is.
            int nPosition = 0;
            m_audioApi.DisplayTracksBoard.ItemVolumePointPositionGet(m_nUniqueId, m_nIndex, ref nPosition);
            TextOffset.Text = nPosition.ToString();

            // -------------------------------
            // messy work - convert the volume curve from DAME into the DAME designer settings
            AudioDjStudioApi.enumVolumeCurves enumCurveInitial = AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Linear;
            short nLeftXInitial = 0;
            short nLeftYInitial = 0;
            short nRightXInitial = 0;
            short nRightYInitial = 0;
            m_audioApi.DisplayTracksBoard.ItemVolumePointCurveGet(m_nUniqueId, m_nIndex, ref enumCurveInitial, ref nLeftXInitial, ref nLeftYInitial, ref nRightXInitial, ref nRightYInitial);

            // -------------------------------
            // on curve change, make sure curve designer updates its variables and points accordingly
            m_audioApiUtil.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nCurveDesignerId, enumCurveInitial);

            // -------------------------------
            // the chosen index has this curve
            switch (enumCurveInitial)
            {
                // Overrides the designer default, which has Custom checked with its control point
                // frame hidden.
                case AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Linear:
                    this.OptionFadeLinear.Checked = true;
                    break;
                case AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Exponential:
                    this.OptionFadeExp.Checked = true;
                    break;
                case AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Cosine:
                    this.OptionFadeCosine.Checked = true;
                    break;
                case AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Smooth:
                    this.OptionFadeSmooth.Checked = true;
                    break;
                case AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Custom:
                    {
                        // Only a custom curve carries handle positions worth restoring, so the
                        // stored points are applied to the designer and the labels are shown in
                        // this case alone.
                        OptionFadeCustom.Checked = true;

                        // show the labels in this case only
                        FrameControlPointsOut.Visible = true;

                        // -------------------------------
                        // position the designer handles back on their old recorded locations
                        m_audioApiUtil.VolumeAutomation.CurveDesigner.SetPoints(m_nCurveDesignerId, nLeftXInitial, nLeftYInitial, nRightXInitial, nRightYInitial);
                        break;
                    }

            }


            // Make your text box only accept NUMBERS

            int nGetWindowLong;
            // OR the flag onto the existing style so the other edit styles are kept. With
            // ES_NUMBER set, typed characters are limited to digits, so neither a minus sign nor a
            // decimal point can be entered.
            nGetWindowLong = GetWindowLong(TextOffset.Handle, GWL_STYLE);
            SetWindowLong(TextOffset.Handle, GWL_STYLE, nGetWindowLong | ES_NUMBER);

            nGetWindowLong = GetWindowLong(TextAmplitude.Handle, GWL_STYLE);
            SetWindowLong(TextAmplitude.Handle, GWL_STYLE, nGetWindowLong | ES_NUMBER);



        }

        // ---------------------------
        // Design Specific
        private void CommandOK_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // verify the milliseconds offset of the volume point
            // Set the values
            int nOffset;
            AudioDjStudioApi.enumErrorCodes enumErr = AudioDjStudioApi.enumErrorCodes.cErrorDisplayTracksBoardOffsetInvalid;
            if (int.TryParse(TextOffset.Text, out nOffset))
                enumErr = m_audioApi.DisplayTracksBoard.ItemVolumePointPositionSet(m_nUniqueId, m_nIndex, nOffset, false);

            // Nothing has been written yet at this point. Answering No keeps the dialog open with
            // every setting unchanged. Answering Yes stores amplitude, name and curve but not the
            // offset.
            if (enumErr == AudioDjStudioApi.enumErrorCodes.cErrorDisplayTracksBoardOffsetInvalid)
            {
                DialogResult dlgRes = MessageBox.Show("The chosen offset is invalid: do you want to ignore its setting and go ahead?", "Invalid position", MessageBoxButtons.YesNo);
                if (dlgRes == DialogResult.No)
                {
                    return;
                }
            }

            // -------------------------------------------
            // Set main curve
            float fVolumePercentage;
            if (!float.TryParse(TextAmplitude.Text, out fVolumePercentage))
            {
                MessageBox.Show("The chosen amplitude is invalid.", "Invalid amplitude");
                return;
            }
            // Back from percent to fraction: "150" is stored as 1.5, and the label's upper limit
            // of 200 gives 2.0.
            m_audioApi.DisplayTracksBoard.ItemVolumePointAmplitudeSet(m_nUniqueId, m_nIndex, fVolumePercentage / 100, false);

            m_audioApi.DisplayTracksBoard.ItemVolumePointFriendlyNameSet(m_nUniqueId, m_nIndex, TextName.Text);

            // -------------------------------
            // set the curve
            int nCurveDesignerId = 0;
            // Linear stays the result if no option is checked.
            AudioDjStudioApi.enumVolumeCurves enumNewCurve = AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Linear;

            if (OptionFadeLinear.Checked)
            {
                enumNewCurve = AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Linear;
            }
            else if (OptionFadeExp.Checked)
            {
                enumNewCurve = AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Exponential;
            }
            else if (OptionFadeCosine.Checked)
            {
                enumNewCurve = AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Cosine;
            }
            else if (OptionFadeSmooth.Checked)
            {
                enumNewCurve = AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Smooth;
            }
            else if (OptionFadeCustom.Checked)
            {
                enumNewCurve = AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Custom;
                // The designer id is passed only for a custom curve. For every other curve it
                // stays 0.
                nCurveDesignerId = m_nCurveDesignerId;
            }


            m_audioApi.DisplayTracksBoard.ItemVolumePointCurveSet(m_nUniqueId, m_nIndex, enumNewCurve, nCurveDesignerId, true);


            // Unload us
            this.Close();
        }

        private void CommandCancel_Click(System.Object eventSender, System.EventArgs eventArgs)
        {

            // Closing here writes nothing back to the volume point.
            this.Close();
        }

        private void CommandVerify_Click(object sender, EventArgs e)
        {

            // special instance: change curve IN if the amplitude entered doesn't respect the chart
            CommandVerify.Visible = false;

            int nTotal = 0;
            m_audioApi.DisplayTracksBoard.ItemVolumePointCountGet(m_nUniqueId, ref nTotal);

            float fVolumePercentage;
            if (!float.TryParse(TextAmplitude.Text, out fVolumePercentage))
                return;
            fVolumePercentage = fVolumePercentage / 100;

            // -------------------------------
            // Ascertain whether the fade is in or out
            bool bFadeIn = false;
            // The last point has no following point, so bFadeIn stays false and the designer is
            // left untouched.
            if (m_nIndex < nTotal - 1)
            {
                float fVolumePercentageOutPoint = 0F;
                m_audioApi.DisplayTracksBoard.ItemVolumePointAmplitudeGet(m_nUniqueId, m_nIndex + 1, ref fVolumePercentageOutPoint);
                if (fVolumePercentage >= fVolumePercentageOutPoint)
                {
                    bFadeIn = false;
                }
                else
                {
                    bFadeIn = true;
                }
            }

            AudioDjStudioApi.CURVE_DESIGNER_SETTINGS curveDesignerInitial = new AudioDjStudioApi.CURVE_DESIGNER_SETTINGS();
            short nLeftX = 0;
            short nLeftY = 0;
            short nRightX = 0;
            short nRightY = 0;

            if (m_nIndex < nTotal - 1)
            {

                // do we have to invert the curve if the amplitude isn't respected?
                m_audioApiUtil.VolumeAutomation.CurveDesigner.GetGraphicalSettings(m_nCurveDesignerId, ref curveDesignerInitial);
                // The designer is only touched when the typed amplitude reverses the fade
                // direction against the next point.
                if (curveDesignerInitial.bFadeIn != bFadeIn)
                {

                    curveDesignerInitial.bFadeIn = bFadeIn;
                    m_audioApiUtil.VolumeAutomation.CurveDesigner.SetGraphicalSettings(m_nCurveDesignerId, curveDesignerInitial);
                    // After the flip, the handle positions are read back from the designer and
                    // shown, so the labels match the inverted curve.
                    m_audioApiUtil.VolumeAutomation.CurveDesigner.Refresh(m_nCurveDesignerId);

                    // update the labels with the new dimensions
                    m_audioApiUtil.VolumeAutomation.CurveDesigner.GetPoints(m_nCurveDesignerId, ref nLeftX, ref nLeftY, ref nRightX, ref nRightY);
                    labelLeftX.Text = "Left X: " + nLeftX;
                    labelLeftY.Text = "Left Y: " + nLeftY;
                    labelRightX.Text = "Right X: " + nRightX;
                    labelRightY.Text = "Right Y: " + nRightY;
                }
            }
        }

        /// <summary>
        /// The option handlers only change what the designer displays. Nothing reaches the volume
        /// point until OK.
        /// </summary>
        private void OptionFadeLinear_Click(object sender, EventArgs e)
        {
            // on curve change, make sure we update the curve designer
            m_audioApiUtil.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nCurveDesignerId, AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Linear);
            FrameControlPointsOut.Visible = false;

        }

        private void OptionFadeExp_Click(object sender, EventArgs e)
        {
            // on curve change, make sure we update the curve designer
            m_audioApiUtil.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nCurveDesignerId, AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Exponential);
            FrameControlPointsOut.Visible = false;
        }

        private void OptionFadeCosine_Click(object sender, EventArgs e)
        {
            // on curve change, make sure we update the curve designer
            m_audioApiUtil.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nCurveDesignerId, AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Cosine);
            FrameControlPointsOut.Visible = false;
        }

        private void OptionFadeSmooth_Click(object sender, EventArgs e)
        {
            // on curve change, make sure we update the curve designer
            m_audioApiUtil.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nCurveDesignerId, AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Smooth);
            FrameControlPointsOut.Visible = false;
        }

        private void OptionFadeCustom_Click(object sender, EventArgs e)
        {
            // on curve change, make sure we update the curve designer
            m_audioApiUtil.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nCurveDesignerId, AudioDjStudioApi.enumVolumeCurves.enumVolumeCurves_Custom);

            // show the labels in this case only
            FrameControlPointsOut.Visible = true;

        }

        private void TextAmplitude_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the amplitude may change the fade direction, so the user is offered a
            // new check against the next point.
            CommandVerify.Visible = true;
        }

        private void FormVolumePoint_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases only the form's own instance. m_audioApi belongs to the caller and stays
            // alive.
            m_audioApiUtil.Dispose();
        }
    }
}
