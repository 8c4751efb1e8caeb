/*
 * A window for viewing and changing the volume, mute state and left/right channel levels of each
 * subpart of one Core Audio device, using AudioDjStudioApi. The caller must set audioAPI,
 * m_nDevice and m_nDataFlow before the form loads, because Load uses them to count and name the
 * subparts. Load fills the combo box and selects the first entry, which fires the selection
 * handler that reads every value into the controls. The scroll and checkbox handlers write the new
 * value for the selected subpart, then read it back in decibels to update the matching label.
 * UpdateValues lets other code refresh the display for a given flow, device and subpart.
 */
using System;
using System.Windows.Forms;
using AudioDjStudioApi;

namespace CoreAudioDevices
{
    public class FormSubParts : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button   buttonClose;
        private Label    label1;
        private ComboBox comboBoxSubParts;
        private Label    labelVolumeLevel;
        private TrackBar trackBarVolumeLevel;
        private CheckBox checkBoxMute;
        private GroupBox groupBoxBalance;
        private CheckBox checkBoxProportionalChannelsVolume;
        private TrackBar trackBarVolumeChanRight;
        private TrackBar trackBarVolumeChanLeft;
        private Label    labelVolumeChanRight;
        private Label    labelVolumeChanLeft;

        /// <summary>
        /// These three fields are read by every handler below, so they must be assigned before the
        /// form is shown.
        /// </summary>
        internal AudioDjStudioApi.AudioDjStudioApiObj audioAPI;
        internal int                                  m_nDevice;
        internal enumCoreAudioDataFlows               m_nDataFlow;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxSubParts = new System.Windows.Forms.ComboBox();
            this.labelVolumeLevel = new System.Windows.Forms.Label();
            this.trackBarVolumeLevel = new System.Windows.Forms.TrackBar();
            this.checkBoxMute = new System.Windows.Forms.CheckBox();
            this.groupBoxBalance = new System.Windows.Forms.GroupBox();
            this.checkBoxProportionalChannelsVolume = new System.Windows.Forms.CheckBox();
            this.trackBarVolumeChanRight = new System.Windows.Forms.TrackBar();
            this.trackBarVolumeChanLeft = new System.Windows.Forms.TrackBar();
            this.labelVolumeChanRight = new System.Windows.Forms.Label();
            this.labelVolumeChanLeft = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolumeLevel)).BeginInit();
            this.groupBoxBalance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolumeChanRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolumeChanLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(417, 375);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(196, 49);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(68, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Subpart name";
            // 
            // comboBoxSubParts
            // 
            this.comboBoxSubParts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSubParts.FormattingEnabled = true;
            this.comboBoxSubParts.Location = new System.Drawing.Point(68, 71);
            this.comboBoxSubParts.Name = "comboBoxSubParts";
            this.comboBoxSubParts.Size = new System.Drawing.Size(456, 28);
            this.comboBoxSubParts.TabIndex = 2;
            this.comboBoxSubParts.SelectedIndexChanged += new System.EventHandler(this.comboBoxSubParts_SelectedIndexChanged);
            // 
            // labelVolumeLevel
            // 
            this.labelVolumeLevel.AutoSize = true;
            this.labelVolumeLevel.Location = new System.Drawing.Point(68, 130);
            this.labelVolumeLevel.Name = "labelVolumeLevel";
            this.labelVolumeLevel.Size = new System.Drawing.Size(98, 20);
            this.labelVolumeLevel.TabIndex = 3;
            this.labelVolumeLevel.Text = "Volume level";
            // 
            // trackBarVolumeLevel
            // 
            this.trackBarVolumeLevel.Location = new System.Drawing.Point(68, 166);
            this.trackBarVolumeLevel.Maximum = 100;
            this.trackBarVolumeLevel.Name = "trackBarVolumeLevel";
            this.trackBarVolumeLevel.Size = new System.Drawing.Size(450, 69);
            this.trackBarVolumeLevel.TabIndex = 4;
            this.trackBarVolumeLevel.TickFrequency = 10;
            this.trackBarVolumeLevel.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarVolumeLevel.Scroll += new System.EventHandler(this.trackBarVolumeLevel_Scroll);
            // 
            // checkBoxMute
            // 
            this.checkBoxMute.AutoSize = true;
            this.checkBoxMute.Location = new System.Drawing.Point(68, 243);
            this.checkBoxMute.Name = "checkBoxMute";
            this.checkBoxMute.Size = new System.Drawing.Size(71, 24);
            this.checkBoxMute.TabIndex = 5;
            this.checkBoxMute.Text = "Mute";
            this.checkBoxMute.UseVisualStyleBackColor = true;
            this.checkBoxMute.CheckedChanged += new System.EventHandler(this.checkBoxMute_CheckedChanged);
            // 
            // groupBoxBalance
            // 
            this.groupBoxBalance.Controls.Add(this.checkBoxProportionalChannelsVolume);
            this.groupBoxBalance.Controls.Add(this.trackBarVolumeChanRight);
            this.groupBoxBalance.Controls.Add(this.trackBarVolumeChanLeft);
            this.groupBoxBalance.Controls.Add(this.labelVolumeChanRight);
            this.groupBoxBalance.Controls.Add(this.labelVolumeChanLeft);
            this.groupBoxBalance.Location = new System.Drawing.Point(551, 37);
            this.groupBoxBalance.Name = "groupBoxBalance";
            this.groupBoxBalance.Size = new System.Drawing.Size(411, 309);
            this.groupBoxBalance.TabIndex = 6;
            this.groupBoxBalance.TabStop = false;
            this.groupBoxBalance.Text = "Balance";
            // 
            // checkBoxProportionalChannelsVolume
            // 
            this.checkBoxProportionalChannelsVolume.AutoSize = true;
            this.checkBoxProportionalChannelsVolume.Location = new System.Drawing.Point(48, 231);
            this.checkBoxProportionalChannelsVolume.Name = "checkBoxProportionalChannelsVolume";
            this.checkBoxProportionalChannelsVolume.Size = new System.Drawing.Size(327, 24);
            this.checkBoxProportionalChannelsVolume.TabIndex = 7;
            this.checkBoxProportionalChannelsVolume.Text = "Keep volume of the channels proportional";
            this.checkBoxProportionalChannelsVolume.UseVisualStyleBackColor = true;
            // 
            // trackBarVolumeChanRight
            // 
            this.trackBarVolumeChanRight.Location = new System.Drawing.Point(39, 165);
            this.trackBarVolumeChanRight.Maximum = 100;
            this.trackBarVolumeChanRight.Name = "trackBarVolumeChanRight";
            this.trackBarVolumeChanRight.Size = new System.Drawing.Size(335, 69);
            this.trackBarVolumeChanRight.TabIndex = 6;
            this.trackBarVolumeChanRight.TickFrequency = 10;
            this.trackBarVolumeChanRight.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarVolumeChanRight.Scroll += new System.EventHandler(this.trackBarVolumeChanRight_Scroll);
            // 
            // trackBarVolumeChanLeft
            // 
            this.trackBarVolumeChanLeft.Location = new System.Drawing.Point(39, 67);
            this.trackBarVolumeChanLeft.Maximum = 100;
            this.trackBarVolumeChanLeft.Name = "trackBarVolumeChanLeft";
            this.trackBarVolumeChanLeft.Size = new System.Drawing.Size(335, 69);
            this.trackBarVolumeChanLeft.TabIndex = 5;
            this.trackBarVolumeChanLeft.TickFrequency = 10;
            this.trackBarVolumeChanLeft.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarVolumeChanLeft.Scroll += new System.EventHandler(this.trackBarVolumeChanLeft_Scroll);
            // 
            // labelVolumeChanRight
            // 
            this.labelVolumeChanRight.AutoSize = true;
            this.labelVolumeChanRight.Location = new System.Drawing.Point(35, 142);
            this.labelVolumeChanRight.Name = "labelVolumeChanRight";
            this.labelVolumeChanRight.Size = new System.Drawing.Size(137, 20);
            this.labelVolumeChanRight.TabIndex = 1;
            this.labelVolumeChanRight.Text = "Volume chan right";
            // 
            // labelVolumeChanLeft
            // 
            this.labelVolumeChanLeft.AutoSize = true;
            this.labelVolumeChanLeft.Location = new System.Drawing.Point(35, 34);
            this.labelVolumeChanLeft.Name = "labelVolumeChanLeft";
            this.labelVolumeChanLeft.Size = new System.Drawing.Size(128, 20);
            this.labelVolumeChanLeft.TabIndex = 0;
            this.labelVolumeChanLeft.Text = "Volume chan left";
            // 
            // FormSubParts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1030, 450);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxBalance);
            this.Controls.Add(this.checkBoxMute);
            this.Controls.Add(this.trackBarVolumeLevel);
            this.Controls.Add(this.labelVolumeLevel);
            this.Controls.Add(this.comboBoxSubParts);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonClose);
            this.Name = "FormSubParts";
            this.Text = "SubParts management";
            this.Load += new System.EventHandler(this.FormSubParts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolumeLevel)).EndInit();
            this.groupBoxBalance.ResumeLayout(false);
            this.groupBoxBalance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolumeChanRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolumeChanLeft)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public FormSubParts()
        {
            InitializeComponent();
        }

        internal void UpdateValues(AudioDjStudioApi.enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex)
        {
            // The refresh only runs when the flow, device and subpart all match what is on screen,
            // so calls about other parts are ignored.
            if (nDataFlow == m_nDataFlow && nDeviceIndex == m_nDevice && nPartIndex == comboBoxSubParts.SelectedIndex)
            {
                System.EventArgs e = new System.EventArgs();
                // Calling the selection handler directly rereads every value from the API, without
                // changing the selection.
                comboBoxSubParts_SelectedIndexChanged(this, e);
            }
        }

        private void FormSubParts_Load(object sender, System.EventArgs e)
        {
            int nNbrOfParts = 0;

            // PartsCountGet returns the count through the ref argument, and names are then fetched
            // by index from 0 to count minus 1.
            audioAPI.CoreAudioDevices.PartsCountGet(m_nDataFlow, m_nDevice, ref nNbrOfParts);

            for (int i = 0; i < nNbrOfParts; i++)
            {
                comboBoxSubParts.Items.Add(audioAPI.CoreAudioDevices.PartsNameGet(m_nDataFlow, m_nDevice, i));
            }
            // Setting SelectedIndex raises SelectedIndexChanged, which fills the trackbars, labels
            // and mute box for subpart 0.
            comboBoxSubParts.SelectedIndex = 0;
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            comboBoxSubParts.Items.Clear();
            Close();
        }

        private void comboBoxSubParts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            float fValue = 0.0F;
            // Channel -1 asks for the overall level. The linear value is truncated to an int for
            // the 0 to 100 trackbar, so 57.8 becomes 57.
            audioAPI.CoreAudioDevices.PartsVolumeGet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, enumVolumeScales.VOLUME_SCALE_LINEAR, -1, ref fValue);
            trackBarVolumeLevel.Value = (int)fValue;

            float fValueDB = 0.0F;
            audioAPI.CoreAudioDevices.PartsVolumeGet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, enumVolumeScales.DECIBELS, -1, ref fValueDB);
            labelVolumeLevel.Text = "Volume Level: " + fValueDB.ToString("0.0") + " dB";

            bool bMute = false;
            bool bIsMuted = false;
            // The first flag decides whether the Mute box is enabled, and the second gives its
            // checked state. Changing Checked here raises CheckedChanged, which writes the same
            // state back through PartsMuteSet.
            audioAPI.CoreAudioDevices.PartsMuteGet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, ref bMute, ref bIsMuted);
            if (bMute == true)
            {
                checkBoxMute.Enabled = true;
                checkBoxMute.Checked = bIsMuted;
            }
            else
            {
                checkBoxMute.Enabled = false;
            }

            int nNbrChannels = 0;
            audioAPI.CoreAudioDevices.PartsChannelsCountGet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, ref nNbrChannels);

            // The balance group appears only when there is more than one channel. Only channels 0
            // and 1 are shown. Any higher channel is still read, but the switch ignores it.
            if (nNbrChannels > 1)
            {
                groupBoxBalance.Visible = true;

                for (int i = 0; i < nNbrChannels; i++)
                {
                    // fValue and fValueDB are reused for each channel after the overall level has
                    // already been shown.
                    audioAPI.CoreAudioDevices.PartsVolumeGet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, enumVolumeScales.VOLUME_SCALE_LINEAR, i, ref fValue);
                    audioAPI.CoreAudioDevices.PartsVolumeGet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, enumVolumeScales.DECIBELS, i, ref fValueDB);

                    switch (i)
                    {
                        case 0:
                            trackBarVolumeChanLeft.Value = (int)fValue;
                            labelVolumeChanLeft.Text = "Volume chan left: " + fValueDB.ToString("0.0") + " dB";
                            break;

                        case 1:
                            trackBarVolumeChanRight.Value = (int)fValue;
                            labelVolumeChanRight.Text = "Volume chan right: " + fValueDB.ToString("0.0") + " dB";
                            break;
                    }
                }
            }
            else
            {
                groupBoxBalance.Visible = false;
            }
        }

        private void checkBoxMute_CheckedChanged(object sender, System.EventArgs e)
        {
            // This runs for user clicks and also when the selection handler changes Checked. It
            // applies the box's current state to the selected subpart.
            audioAPI.CoreAudioDevices.PartsMuteSet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, checkBoxMute.Checked);
        }

        private void trackBarVolumeLevel_Scroll(object sender, System.EventArgs e)
        {
            // When the proportional box is checked, the channel argument is -2; otherwise it is
            // -1, the same value used to read the overall level.
            if (checkBoxProportionalChannelsVolume.Checked)
            {
                audioAPI.CoreAudioDevices.PartsVolumeSet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, enumVolumeScales.VOLUME_SCALE_LINEAR, -2, trackBarVolumeLevel.Value);
            }
            else
            {
                audioAPI.CoreAudioDevices.PartsVolumeSet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, enumVolumeScales.VOLUME_SCALE_LINEAR, -1, trackBarVolumeLevel.Value);
            }

            // The level is read back in decibels after the write, so the label shows the value the
            // API now reports rather than the slider position.
            float fValue = 0.0F;
            audioAPI.CoreAudioDevices.PartsVolumeGet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, enumVolumeScales.DECIBELS, -1, ref fValue);
            labelVolumeLevel.Text = "Volume Level: " + fValue.ToString("0.0") + " dB";
        }

        /// <summary>
        /// Shared by both channel sliders: 0 writes the left slider's value and 1 writes the
        /// right's, each followed by a decibel readback for its label. Any other channel number
        /// does nothing.
        /// </summary>
        private void trackBarVolumeChanChanged(int nChannel)
        {
            float fValue = 0.0F;

            switch (nChannel)
            {
                case 0:
                    audioAPI.CoreAudioDevices.PartsVolumeSet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, enumVolumeScales.VOLUME_SCALE_LINEAR, nChannel, trackBarVolumeChanLeft.Value);

                    audioAPI.CoreAudioDevices.PartsVolumeGet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, enumVolumeScales.DECIBELS, nChannel, ref fValue);
                    labelVolumeChanLeft.Text = "Volume chan left: " + fValue.ToString("0.0") + " dB";
                    break;

                case 1:
                    audioAPI.CoreAudioDevices.PartsVolumeSet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, enumVolumeScales.VOLUME_SCALE_LINEAR, nChannel, trackBarVolumeChanRight.Value);

                    audioAPI.CoreAudioDevices.PartsVolumeGet(m_nDataFlow, m_nDevice, comboBoxSubParts.SelectedIndex, enumVolumeScales.DECIBELS, nChannel, ref fValue);
                    labelVolumeChanRight.Text = "Volume chan right: " + fValue.ToString("0.0") + " dB";
                    break;
            }
        }

        /// <summary>
        /// The left slider maps to channel 0, matching the order used when the selection handler
        /// reads the channels.
        /// </summary>
        private void trackBarVolumeChanLeft_Scroll(object sender, EventArgs e)
        {
            trackBarVolumeChanChanged(0);
        }

        private void trackBarVolumeChanRight_Scroll(object sender, EventArgs e)
        {
            trackBarVolumeChanChanged(1);
        }
    }
}
