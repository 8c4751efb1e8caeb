/*
 * Lists the machine's render and capture audio endpoints through the AudioDjStudioApi object. For
 * the device selected in each list it shows volume, mute, state, default status, jack details and
 * two VU bars, and it lets the user change volume, mute and the default device. On load the sound
 * system is initialised, a callback is registered, devices are enumerated into the two combo boxes
 * and four graphic bars are placed over placeholder labels. Selection changes call UpdateDevice,
 * which reads every value for that flow before filling the controls. Callback events may arrive on
 * any thread; they are moved onto the UI thread and then refresh labels, feed peaks to the bars,
 * or arm a timer that re-enumerates the devices.
 */
using System;
using System.Windows.Forms;

using AudioDjStudioApi;

namespace CoreAudioDevices
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Window handles of the four graphic bars created in Form1_Load. They stay IntPtr.Zero
        /// until then, and the VU-meter branch of CoreAudioCallback writes peak values to them.
        /// </summary>
        internal IntPtr m_hWndVuMeterRenderLeft = IntPtr.Zero;
        internal IntPtr m_hWndVuMeterRenderRight = IntPtr.Zero;
        internal IntPtr m_hWndVuMeterCaptureLeft = IntPtr.Zero;
        internal IntPtr m_hWndVuMeterCaptureRight = IntPtr.Zero;

        /// <summary>
        /// Static, so one API object is created per process and shared by every Form1 instance;
        /// Form1_FormClosing disposes it and nothing here creates a new one.
        /// </summary>
        static AudioDjStudioApiObj m_audioAPI = new AudioDjStudioApiObj();
		
		/// <summary>
		/// Holds the delegate handed to CallbackForCoreAudioEventsSet, keeping it reachable for the
		/// life of the form rather than only during Form1_Load.
		/// </summary>
		CallbackForCoreAudioEvents addrCallbackForCoreAudioEvents;

        /// <summary>
        /// Matches the signature of CoreAudioCallback so the method can pass itself to
        /// Control.Invoke when it is called off the UI thread.
        /// </summary>
        private delegate void CallbackForCoreAudioEventsDelegate(enumCoreAudioEvents nEvent, int nData1, int nData2, int nData3);

		/// <summary>
		/// Handles every event the API reports, reading nData1 as the device index, nData2 as the
		/// data flow and nData3 as an event-specific value. Branches that act on one device first
		/// compare nData1 with that flow's combo box selection, so events for devices the user is
		/// not viewing are dropped. Added, removed and mute events are not filtered this way.
		/// </summary>
		private void CoreAudioCallback(enumCoreAudioEvents nEvent, int nData1, int nData2, int nData3)
        {
            int nCurrSelected;
            string sStatus;
            float fPeakValue;

            // Controls may only be touched on the thread that created them. Off that thread the
            // arguments are boxed into an array and the method re-enters itself through Invoke,
            // which blocks the caller until the UI thread has run it. The return then keeps the
            // event from being handled twice.
            if (this.InvokeRequired)
            {
                CallbackForCoreAudioEventsDelegate ourcallback = new CallbackForCoreAudioEventsDelegate(CoreAudioCallback);
                object[] objArray = new object[4];

                // put the needed parameters into objArray here

                objArray[0] = nEvent;
                objArray[1] = nData1;
                objArray[2] = nData2;
                objArray[3] = nData3;

                Invoke(ourcallback, objArray);
                return;
            }

            switch (nEvent)
            {
                // A value of -1 in nData1 is not used as an index; instead the re-enumeration
                // timer is armed, the same as for an added or removed device.
                case enumCoreAudioEvents.COREAUDIO_EVENT_DEVICE_STATUS_CHANGED:
                    if (nData1 == -1)
                    {
                        timerEnumDevices.Enabled = true;
                        return;
                    }

                    // Starts empty, so a state outside the four cases below shows as "Device
                    // status: " with nothing after it.
                    sStatus = "";
                    switch ((enumCoreAudioDeviceStates)nData3)
                    {
                        case enumCoreAudioDeviceStates.COREAUDIO_STATE_ACTIVE:
                            sStatus = "Active";
                            break;
                        case enumCoreAudioDeviceStates.COREAUDIO_STATE_DISABLED:
                            sStatus = "Disabled";
                            break;
                        case enumCoreAudioDeviceStates.COREAUDIO_STATE_NOTPRESENT:
                            sStatus = "Not present";
                            break;
                        case enumCoreAudioDeviceStates.COREAUDIO_STATE_UNPLUGGED:
                            sStatus = "Not plugged in";
                            break;
                    }

                    // Any flow value other than render falls through to the capture branch. The
                    // render branch returns early, so a render event never touches the capture
                    // label.
                    if (nData2 == (int)enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER)
                    {
                        nCurrSelected = comboBoxRenderDevices.SelectedIndex;
                        if (nCurrSelected == nData1)
                        {
                            labelStatusRender.Text = "Device status: " + sStatus;
                        }
                        return;
                    }
                    nCurrSelected = comboBoxCaptureDevices.SelectedIndex;
                    if (nCurrSelected == nData1)
                    {
                        labelStatusCapture.Text = "Device status: " + sStatus;
                    }
                    break;
   
                // Only the index and flow are compared; when the new default is some other device,
                // the selected device's label is reset to "-". For example, with render index 2
                // selected, an event with nData1 = 0 sets the render label to "-".
                case enumCoreAudioEvents.COREAUDIO_EVENT_DEFAULT_DEVICE_CHANGED:
                    if (nData2 == (int)enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER)
                    {
                        nCurrSelected = comboBoxRenderDevices.SelectedIndex;
                        if (nCurrSelected == nData1)
                        {
                            labelDefaultRender.Text = "This is the default render device for the Console role";
                        }
                        else
                        {
                            labelDefaultRender.Text = "-";
                        }
                    }
                    else
                    {
                        nCurrSelected = comboBoxCaptureDevices.SelectedIndex;
                        if (nCurrSelected == nData1)
                        {
                            labelDefaultCapture.Text = "This is the default capture device for the Console role";
                        }
                        else
                        {
                            labelDefaultCapture.Text = "-";
                        }
                    }
                    break;

                // An added or removed device invalidates the indexes held by both combo boxes, so
                // both lists are rebuilt. The work is left to the timer instead of being done
                // inside the callback, and several such events before the next tick are served by
                // the same tick.
                case enumCoreAudioEvents.COREAUDIO_EVENT_DEVICE_ADDED:
                    timerEnumDevices.Enabled = true;
                    break;

                case enumCoreAudioEvents.COREAUDIO_EVENT_DEVICE_REMOVED:
                    timerEnumDevices.Enabled = true;
                    break;

                // Only a change to the device currently selected in its own list triggers a full
                // reload through UpdateDevice; any other change is ignored.
                case enumCoreAudioEvents.COREAUDIO_EVENT_DEVICE_DATA_CHANGED:
                    if (nData2 == (int)enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER)
                    {
                        nCurrSelected = comboBoxRenderDevices.SelectedIndex;
                        if (nCurrSelected != nData1)
                        {
                            return;
                        }
                    }
                    else
                    {
                        nCurrSelected = comboBoxCaptureDevices.SelectedIndex;
                        if (nCurrSelected != nData1)
                        {
                            return;
                        }
                    }

                    UpdateDevice((enumCoreAudioDataFlows)nData2);
                    break;

                // Peaks are fetched per channel, with channel 0 feeding the left bar and channel 1
                // the right. The cast truncates, so 57.9 becomes 57 on a bar whose range
                // CreateVuMeter set to 0..100.
                case enumCoreAudioEvents.COREAUDIO_EVENT_DEVICE_VUMETER:
                    fPeakValue = 0.0f;

                    if (nData2 == (int)enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER)
                    {
                        nCurrSelected = comboBoxRenderDevices.SelectedIndex;
                        if (nCurrSelected != nData1)
                        {
                            return;
                        }

                        m_audioAPI.CoreAudioDevices.VuMeterChannelPeakValueGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER, nData1, 0, ref fPeakValue);
                        m_audioAPI.GraphicBarsManager.SetValue(m_hWndVuMeterRenderLeft, (int)fPeakValue);

                        m_audioAPI.CoreAudioDevices.VuMeterChannelPeakValueGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER, nData1, 1, ref fPeakValue);
                        m_audioAPI.GraphicBarsManager.SetValue(m_hWndVuMeterRenderRight, (int)fPeakValue);
                        return;
                    }

                    // Capture peaks follow the same pattern, reached only because the render
                    // branch has already returned.
                    nCurrSelected = comboBoxCaptureDevices.SelectedIndex;
                    if (nCurrSelected != nData1)
                    {
                        return;
                    }

                    m_audioAPI.CoreAudioDevices.VuMeterChannelPeakValueGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE, nData1, 0, ref fPeakValue);
                    m_audioAPI.GraphicBarsManager.SetValue(m_hWndVuMeterCaptureLeft, (int)fPeakValue);

                    m_audioAPI.CoreAudioDevices.VuMeterChannelPeakValueGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE, nData1, 1, ref fPeakValue);
                    m_audioAPI.GraphicBarsManager.SetValue(m_hWndVuMeterCaptureRight, (int)fPeakValue);
                    break;
				
				// Forwarded to the shared subparts form whatever the current selection is, with
				// the flow, the device index and nData3 passed through unchanged.
				case enumCoreAudioEvents.COREAUDIO_EVENT_DEVICE_MUTE_CHANGED:
				m_frmSubParts.UpdateValues((enumCoreAudioDataFlows)nData2,nData1,nData3);
				break;
				
            }
        }

        /// <summary>
        /// Slot tables that map jack positions 0..3 to the designer's labels so UpdateJacksInfo can
        /// index them in a loop. Their length sets the four-jack display limit.
        /// </summary>
        Label[] arrayRenderJackColor = new Label[4];
        Label[] arrayRenderJackInfo = new Label[4];

        Label[] arrayCaptureJackColor = new Label[4];
        Label[] arrayCaptureJackInfo = new Label[4];

		/// <summary>
		/// One subparts form is created with this form and reused by both "Manage subparts" buttons
		/// and by the mute-change event. Its fields are set just before each ShowDialog.
		/// </summary>
		internal FormSubParts m_frmSubParts = new FormSubParts();

        /// <summary>
        /// The slot arrays are filled after InitializeComponent because the label fields are still
        /// null before it runs.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            arrayRenderJackColor[0] = labelJackColorRender1;
            arrayRenderJackColor[1] = labelJackColorRender2;
            arrayRenderJackColor[2] = labelJackColorRender3;
            arrayRenderJackColor[3] = labelJackColorRender4;

            arrayRenderJackInfo[0] = labelJackInfoRender1;
            arrayRenderJackInfo[1] = labelJackInfoRender2;
            arrayRenderJackInfo[2] = labelJackInfoRender3;
            arrayRenderJackInfo[3] = labelJackInfoRender4;

            arrayCaptureJackColor[0] = labelJackColorCapture1;
            arrayCaptureJackColor[1] = labelJackColorCapture2;
            arrayCaptureJackColor[2] = labelJackColorCapture3;
            arrayCaptureJackColor[3] = labelJackColorCapture4;

            arrayCaptureJackInfo[0] = labelJackInfoCapture1;
            arrayCaptureJackInfo[1] = labelJackInfoCapture2;
            arrayCaptureJackInfo[2] = labelJackInfoCapture3;
            arrayCaptureJackInfo[3] = labelJackInfoCapture4;

        }

        /// <summary>
        /// Creates a graphic bar on the form's window handle, so it is positioned in form
        /// coordinates. The placeholder label's offset, which is relative to its group box, is
        /// shifted by the group box's own offset. With the designer values, groupBox1 at (18, 18)
        /// and labelVuMeterRenderLeft at (344, 115) give a bar at (362, 133) sized 15 x 286.
        /// Settings are read, two fields are changed and the whole struct is written back, so every
        /// other setting keeps the value the API returned.
        /// </summary>
        private IntPtr CreateVuMeter(GroupBox groupBox, Label ctrlPosition, enumGraphicBarOrientations nOrientation)
        {
            IntPtr hWndGraphicBar = m_audioAPI.GraphicBarsManager.Create(this.Handle,
                            groupBox.Left + ctrlPosition.Left,
                            groupBox.Top + ctrlPosition.Top,
                            ctrlPosition.Width, ctrlPosition.Height, this.BackColor);

            m_audioAPI.GraphicBarsManager.SetRange(hWndGraphicBar, 0, 100);
            GRAPHIC_BAR_SETTINGS gbSettings = new GRAPHIC_BAR_SETTINGS();
            m_audioAPI.GraphicBarsManager.GetGraphicalSettings(hWndGraphicBar, ref gbSettings);

            gbSettings.bAutomaticDrop = true;
            gbSettings.nOrientation = nOrientation;

            m_audioAPI.GraphicBarsManager.SetGraphicalSettings(hWndGraphicBar, gbSettings);

            return hWndGraphicBar;
        }

        /// <summary>
        /// Rebuilds both device lists from scratch and selects each flow's Console-role default. It
        /// returns false only for the error code marking an OS older than Vista; any other result
        /// of Enum goes on to counting. After Clear the selection is -1, so setting SelectedIndex
        /// raises SelectedIndexChanged, and UpdateDevice refreshes each panel as a side effect.
        /// </summary>
        private bool EnumCoreAudioDevices()
        {
            enumErrorCodes nRetCode;
            short nCount, nCurr;
            string sNameDesc;
            int nDefaultIndex;

            comboBoxRenderDevices.Items.Clear();
            comboBoxCaptureDevices.Items.Clear();

            // The state mask leaves out not-present devices. Items are added in API index order,
            // so a combo box index and the API device index are the same number throughout this
            // class.
            nRetCode = m_audioAPI.CoreAudioDevices.Enum(enumCoreAudioDeviceStates.COREAUDIO_STATE_ACTIVE |
                                             enumCoreAudioDeviceStates.COREAUDIO_STATE_DISABLED |
                                             enumCoreAudioDeviceStates.COREAUDIO_STATE_UNPLUGGED);

            if (nRetCode == enumErrorCodes.ERR_RUN_ONLY_ON_VISTA_HIGHER_OS_VERSION)
            {
                return false;
            }

            nCount = 0;

            m_audioAPI.CoreAudioDevices.CountGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER, ref nCount);
            for (nCurr = 0; nCurr < nCount; nCurr++)
            {
                sNameDesc = m_audioAPI.CoreAudioDevices.DescGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER, nCurr, enumCoreAudioDeviceNames.COREAUDIO_ENDPOINT_FRIENDLY_NAME);
                comboBoxRenderDevices.Items.Add(sNameDesc);
            }

            // Preset to 0. DefaultGet's return code is not checked, so whatever value the variable
            // holds afterwards becomes the selection.
            nDefaultIndex = 0;
            m_audioAPI.CoreAudioDevices.DefaultGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER, enumCoreAudioRoles.COREAUDIO_ROLE_CONSOLE, ref nDefaultIndex);
            comboBoxRenderDevices.SelectedIndex = nDefaultIndex;

            // nCount and nDefaultIndex are passed again by ref for the capture flow rather than
            // being reset.
            m_audioAPI.CoreAudioDevices.CountGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE, ref nCount);
            for (nCurr = 0; nCurr < nCount; nCurr++)
            {
                sNameDesc = m_audioAPI.CoreAudioDevices.DescGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE, nCurr, enumCoreAudioDeviceNames.COREAUDIO_ENDPOINT_FRIENDLY_NAME);
                comboBoxCaptureDevices.Items.Add(sNameDesc);
            }

            m_audioAPI.CoreAudioDevices.DefaultGet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE, enumCoreAudioRoles.COREAUDIO_ROLE_CONSOLE, ref nDefaultIndex);
            comboBoxCaptureDevices.SelectedIndex = nDefaultIndex;

            return true;
        }

        /// <summary>
        /// Builds a one-line description from three descriptor fields in a fixed order: location,
        /// then connector type, then port kind. A value that matches no case adds nothing, so an
        /// unknown combination can yield an empty string. For example, a front location, a 3.5 mm
        /// connector and a jack port give "Front panel 3.5 mm Jack". Both rear location values
        /// produce the same "Rear panel " prefix.
        /// </summary>
        string ComposeJackInfo(KSJACK_DESCRIPTION descriptor)
        {
            string sRet = "";

            switch (descriptor.GeoLocation)
            {
                case EPcxGeoLocation.eGeoLocRear:
                    sRet = "Rear panel ";
                    break;
                case EPcxGeoLocation.eGeoLocFront:
                    sRet = "Front panel ";
                    break;
                case EPcxGeoLocation.eGeoLocLeft:
                    sRet = "Left panel ";
                    break;
                case EPcxGeoLocation.eGeoLocRight:
                    sRet = "Right panel ";
                    break;
                case EPcxGeoLocation.eGeoLocTop:
                    sRet = "Top panel ";
                    break;
                case EPcxGeoLocation.eGeoLocBottom:
                    sRet = "Bottom panel ";
                    break;
                case EPcxGeoLocation.eGeoLocRearPanel:
                    sRet = "Rear panel ";
                    break;
                case EPcxGeoLocation.eGeoLocRiser:
                    sRet = "Riser ";
                    break;
                case EPcxGeoLocation.eGeoLocInsideMobileLid:
                    sRet = "IML ";
                    break;
                case EPcxGeoLocation.eGeoLocDrivebay:
                    sRet = "Drivebay ";
                    break;
                case EPcxGeoLocation.eGeoLocHDMI:
                    sRet = "HDMI ";
                    break;
                case EPcxGeoLocation.eGeoLocOutsideMobileLid:
                    sRet = "OML ";
                    break;
                case EPcxGeoLocation.eGeoLocATAPI:
                    sRet = "ATAPI ";
                    break;
            }

            // Location and connector pieces end with a space so the next piece joins cleanly; the
            // final port text has none.
            switch (descriptor.ConnectionType)
            {
                case EPcxConnectionType.eConnType3Point5mm:
                    sRet += "3.5 mm ";
                    break;
                case EPcxConnectionType.eConnTypeQuarter:
                    sRet += "1/4 inch ";
                    break;
                case EPcxConnectionType.eConnTypeAtapiInternal:
                    sRet += "Atapi Internal ";
                    break;
                case EPcxConnectionType.eConnTypeRCA:
                    sRet += "RCA ";
                    break;
                case EPcxConnectionType.eConnTypeOptical:
                    sRet += "Optical ";
                    break;
                case EPcxConnectionType.eConnTypeOtherDigital:
                    sRet += "Digital ";
                    break;
                case EPcxConnectionType.eConnTypeOtherAnalog:
                    sRet += "Analog ";
                    break;
                case EPcxConnectionType.eConnTypeMultichannelAnalogDIN:
                    sRet += "DIN ";
                    break;
                case EPcxConnectionType.eConnTypeXlrProfessional:
                    sRet += "XLR Pro ";
                    break;
                case EPcxConnectionType.eConnTypeRJ11Modem:
                    sRet += "RJ11 ";
                    break;
                case EPcxConnectionType.eConnTypeCombination:
                    sRet += "Comb ";
                    break;
            }

            switch (descriptor.PortConnection)
            {
                case EPxcPortConnection.ePortConnJack:
                    sRet += "Jack";
                    break;
                case EPxcPortConnection.ePortConnIntegratedDevice:
                    sRet += "Integrated device";
                    break;
                case EPxcPortConnection.ePortConnBothIntegratedAndJack:
                    sRet += "Integrated device with jack";
                    break;
            }

            return sRet;
        }

        /// <summary>
        /// Fills one flow's jack box for device nCurrIndex. Every slot is hidden first, so slots
        /// left from a previously selected device with more jacks disappear; then up to four slots
        /// are shown again with color and text. The total label reports the real count: with 6
        /// jacks it reads 6 while only 4 slots appear, and a count of 0 or less shows "Info not
        /// available" with no slot.
        /// </summary>
        private void UpdateJacksInfo(enumCoreAudioDataFlows nDataFlow, short nCurrIndex)
        {
            short nJacks = 0;
            string sTotJaks = "";

            m_audioAPI.CoreAudioDevices.JackCountGet(nDataFlow, nCurrIndex, ref nJacks);

            if (nJacks > 0)
            {
                sTotJaks = "Total nmber of jacks: " + nJacks.ToString();
            }
            else
            {
                sTotJaks = "Total nmber of jacks: Info not available";
            }

            short cJackNr;
            // The total label is assigned on every pass with the same string, so only one of the
            // assignments matters.
            for (cJackNr = 0; cJackNr < 4; cJackNr++)
            {
                if (nDataFlow == enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER)
                {
                    arrayRenderJackColor[cJackNr].Visible = false;
                    arrayRenderJackInfo[cJackNr].Visible = false;
                    labelTotalJaksRender.Text = sTotJaks;
                }
                else
                {
                    arrayCaptureJackColor[cJackNr].Visible = false;
                    arrayCaptureJackInfo[cJackNr].Visible = false;
                    labelTotalJaksCapture.Text = sTotJaks;
                }
            }

            if (nJacks > 4)
            {
                // we can display 4 maximum and anyhow typically there are only 1/2
                nJacks = 4;
            }

            KSJACK_DESCRIPTION descriptor;

            // cJackNr serves both as the jack index passed to the API and as the slot index into
            // the label arrays, which is why the count is capped at the arrays' length first.
            for (cJackNr = 0; cJackNr < nJacks; cJackNr++)
            {
                // A fresh descriptor for each jack, so every call starts from default field
                // values.
                descriptor = new KSJACK_DESCRIPTION();

                m_audioAPI.CoreAudioDevices.JackDescriptorGet(nDataFlow, nCurrIndex, cJackNr, ref descriptor);

                if (nDataFlow == enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER)
                {
                    arrayRenderJackColor[cJackNr].Visible = true;
                    arrayRenderJackColor[cJackNr].BackColor = descriptor.color;
                    arrayRenderJackInfo[cJackNr].Visible = true;
                    arrayRenderJackInfo[cJackNr].Text = ComposeJackInfo(descriptor);
                }
                else
                {
                    arrayCaptureJackColor[cJackNr].Visible = true;
                    arrayCaptureJackColor[cJackNr].BackColor = descriptor.color;
                    arrayCaptureJackInfo[cJackNr].Visible = true;
                    arrayCaptureJackInfo[cJackNr].Text = ComposeJackInfo(descriptor);
                }
            }
        }

        /// <summary>
        /// Reloads every displayed value for the device selected in one flow's list. All four reads
        /// (volume, mute, state, default index) happen before any control changes, and any failed
        /// read returns at once. The panel therefore either updates in full or keeps its previous
        /// values, and the jack box and subparts button are refreshed only on success. A selection
        /// of -1 is passed to the API as -1.
        /// </summary>
        private void UpdateDevice(enumCoreAudioDataFlows nDataFlow)
        {
            short nCurr;

            if (nDataFlow == enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER)
            {
                nCurr = (short)comboBoxRenderDevices.SelectedIndex;
            }
            else
            {
                nCurr = (short)comboBoxCaptureDevices.SelectedIndex;
            }

            float fCurrLevel = 0f, fMinLevel = 0f, fMaxLevel = 0f, fStepSize = 0f;
            enumErrorCodes nRetCode;

            // Linear scale. The result goes onto a 0..100 track bar below, so it must fall in that
            // range or setting Value throws ArgumentOutOfRangeException.
            nRetCode = m_audioAPI.CoreAudioDevices.MasterVolumeGet(nDataFlow, nCurr, enumVolumeScales.VOLUME_SCALE_LINEAR,
                                                ref fCurrLevel, ref fMinLevel, ref fMaxLevel, ref fStepSize);
            if (nRetCode != enumErrorCodes.ERR_NOERROR)
            {
                return;
            }

            bool bCurrMute = false;
            nRetCode = m_audioAPI.CoreAudioDevices.MuteGet(nDataFlow, nCurr, ref bCurrMute);
            if (nRetCode != enumErrorCodes.ERR_NOERROR)
            {
                return;
            }

            enumCoreAudioDeviceStates nCurrStatus = 0;
            string sStatus = "";

            nRetCode = m_audioAPI.CoreAudioDevices.StatusGet(nDataFlow, nCurr, ref nCurrStatus);
            if (nRetCode != enumErrorCodes.ERR_NOERROR)
            {
                return;
            }

            switch (nCurrStatus)
            {
                case enumCoreAudioDeviceStates.COREAUDIO_STATE_ACTIVE:
                    sStatus = "Active";
                    break;
                case enumCoreAudioDeviceStates.COREAUDIO_STATE_DISABLED:
                    sStatus = "Disabled";
                    break;
                case enumCoreAudioDeviceStates.COREAUDIO_STATE_NOTPRESENT:
                    sStatus = "Not present";
                    break;
                case enumCoreAudioDeviceStates.COREAUDIO_STATE_UNPLUGGED:
                    sStatus = "Not plugged in";
                    break;
            }

            int nDefaultIndex;

            nDefaultIndex = 0;
            nRetCode = m_audioAPI.CoreAudioDevices.DefaultGet(nDataFlow, enumCoreAudioRoles.COREAUDIO_ROLE_CONSOLE, ref nDefaultIndex);
            if (nRetCode != enumErrorCodes.ERR_NOERROR)
            {
                return;
            }

            if (nDataFlow == enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER)
            {
                // Convert.ToInt32 rounds to the nearest integer, so a level of 37.6 shows as 38 on
                // the slider while the label keeps 37.6. Setting Value from code does not raise
                // Scroll, so no volume is written back.
                trackBarRenderMasterVolume.Value = Convert.ToInt32(fCurrLevel);
                labelCurrLevelRender.Text = "Curr level: " + fCurrLevel.ToString();
                // Setting Checked to a different value raises CheckedChanged, whose handler calls
                // MuteSet with the state just read.
                checkBoxRenderMute.Checked = bCurrMute;
                labelStatusRender.Text = "Device status: " + sStatus;

                if (nCurr == nDefaultIndex)
                {
                    labelDefaultRender.Text = "Default render device for the Console role";
                }
                else
                {
                    labelDefaultRender.Text = "-";
                }

            }
            else
            {
                trackBarCaptureMasterVolume.Value = Convert.ToInt32(fCurrLevel);
                labelCurrLevelCapture.Text = "Curr level: " + fCurrLevel.ToString();
                checkBoxCaptureMute.Checked = bCurrMute;
                labelStatusCapture.Text = "Device status: " + sStatus;

                if (nCurr == nDefaultIndex)
                {
                    labelDefaultCapture.Text = "Default capture device for the Console role";
                }
                else
                {
                    labelDefaultCapture.Text = "-";
                }
            }

            UpdateJacksInfo(nDataFlow, nCurr);
          
            // Starts at 0, and only a positive count enables this flow's subparts button;
            // PartsCountGet's return code is not checked.
            int nPartsCount = 0;
            
            m_audioAPI.CoreAudioDevices.PartsCountGet(nDataFlow, nCurr, ref nPartsCount);

            if (nPartsCount > 0)
            {
            	if ( nDataFlow == enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER )
            	{
            		buttonRenderSubparts.Enabled = true;            	
            	}
            	else
            	{
            		buttonCaptureSubparts.Enabled = true;            	            	
            	}
            }
            else
            {
            	if ( nDataFlow == enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER )
            	{
            		buttonRenderSubparts.Enabled = false;            	
            	}
            	else
            	{
            		buttonCaptureSubparts.Enabled = false;            	
            	}
			}
        }

        /// <summary>
        /// Order matters: the sound system is initialised before the callback is registered and the
        /// devices are enumerated. If enumeration reports an old OS the form closes, which also
        /// runs Form1_FormClosing and disposes the API. The VU bars are created before VU
        /// notifications are switched on, so the VU-meter branch of the callback writes to real
        /// handles.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            m_audioAPI.InitSoundSystem(1, 0, 0, 0, 0);

            // Stored in a field rather than a local so the delegate stays reachable after Load
            // returns.
            addrCallbackForCoreAudioEvents = new CallbackForCoreAudioEvents(CoreAudioCallback);
            m_audioAPI.CallbackForCoreAudioEventsSet(addrCallbackForCoreAudioEvents);

            bool bRetCode = EnumCoreAudioDevices();
            if (bRetCode == false)
            {
                MessageBox.Show("This sample program can be run only on Windows Vista or higher versions of Windows: the sample program will now close");
                this.Close();
                return;
            }

            m_hWndVuMeterRenderLeft = CreateVuMeter(groupBox1, labelVuMeterRenderLeft, enumGraphicBarOrientations.enum_gb_orientation_vBottomUp);
            m_hWndVuMeterRenderRight = CreateVuMeter(groupBox1, labelVuMeterRenderRight, enumGraphicBarOrientations.enum_gb_orientation_vBottomUp);
            m_hWndVuMeterCaptureLeft = CreateVuMeter(groupBox2, labelVuMeterCaptureLeft, enumGraphicBarOrientations.enum_gb_orientation_vBottomUp);
            m_hWndVuMeterCaptureRight = CreateVuMeter(groupBox2, labelVuMeterCaptureRight, enumGraphicBarOrientations.enum_gb_orientation_vBottomUp);

            m_audioAPI.CoreAudioDevices.VuMeterEnableNotifications(true);
        }

        /// <summary>
        /// Disposes the static API object shared by all instances; nothing in this class recreates
        /// it afterwards.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_audioAPI.Dispose();
        }

        /// <summary>
        /// Also fires when EnumCoreAudioDevices sets SelectedIndex after rebuilding the list.
        /// </summary>
        private void comboBoxRenderDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDevice(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER);
        }

        private void comboBoxCaptureDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDevice(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE);
        }

        /// <summary>
        /// Scroll fires only for user moves. The slider's 0..100 value is written as a linear
        /// volume for the device selected in the render list.
        /// </summary>
        private void trackBarRenderMasterVolume_Scroll(object sender, EventArgs e)
        {
            m_audioAPI.CoreAudioDevices.MasterVolumeSet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER,
                (short)comboBoxRenderDevices.SelectedIndex, enumVolumeScales.VOLUME_SCALE_LINEAR, trackBarRenderMasterVolume.Value);
        }

        private void trackBarCaptureMasterVolume_Scroll(object sender, EventArgs e)
        {
            m_audioAPI.CoreAudioDevices.MasterVolumeSet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE,
                (short)comboBoxCaptureDevices.SelectedIndex, enumVolumeScales.VOLUME_SCALE_LINEAR, trackBarCaptureMasterVolume.Value);
        }

        /// <summary>
        /// Also fires when UpdateDevice sets Checked to a new value, which writes the same mute
        /// state back to the device.
        /// </summary>
        private void checkBoxRenderMute_CheckedChanged(object sender, EventArgs e)
        {
            m_audioAPI.CoreAudioDevices.MuteSet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER,
                            (short)comboBoxRenderDevices.SelectedIndex, checkBoxRenderMute.Checked);
        }

        private void checkBoxCaptureMute_CheckedChanged(object sender, EventArgs e)
        {
            m_audioAPI.CoreAudioDevices.MuteSet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE,
                            (short)comboBoxCaptureDevices.SelectedIndex, checkBoxCaptureMute.Checked);
        }

        /// <summary>
        /// The timer is switched off before the modal message box because MessageBox.Show keeps
        /// pumping messages, and a running timer would tick again and stack more boxes. An event
        /// arriving while the box is open can re-arm it for one more pass.
        /// </summary>
        private void timerEnumDevices_Tick(object sender, EventArgs e)
        {
            // Device Added/Removed handling
            timerEnumDevices.Enabled = false;
            MessageBox.Show("The configuration of audio endpoint devices has changed. A new enumeration will be performed in order to have an update listing.");
            EnumCoreAudioDevices();
        }

        /// <summary>
        /// The two control-panel buttons differ only in the argument string passed to
        /// DisplaySoundApplet.
        /// </summary>
        private void buttonCtlPanelRender_Click(object sender, EventArgs e)
        {
            m_audioAPI.CoreAudioDevices.DisplaySoundApplet(",,0");
        }

        private void buttonCtlPanelCapture_Click(object sender, EventArgs e)
        {
            m_audioAPI.CoreAudioDevices.DisplaySoundApplet(",,1");
        }

        /// <summary>
        /// Makes the selected render device the default for the Console, Communication and
        /// Multimedia roles, with one DefaultSet call per role and no return code checked.
        /// </summary>
        private void buttonRenderDefaultSet_Click(object sender, EventArgs e)
        {
            m_audioAPI.CoreAudioDevices.DefaultSet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER,
                                    enumCoreAudioRoles.COREAUDIO_ROLE_CONSOLE, comboBoxRenderDevices.SelectedIndex);
            m_audioAPI.CoreAudioDevices.DefaultSet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER,
                                    enumCoreAudioRoles.COREAUDIO_ROLE_COMMUNICATION, comboBoxRenderDevices.SelectedIndex);
            m_audioAPI.CoreAudioDevices.DefaultSet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER,
                                    enumCoreAudioRoles.COREAUDIO_ROLE_MULTIMEDIA, comboBoxRenderDevices.SelectedIndex);
        }

        private void buttonCaptureDefaultSet_Click(object sender, EventArgs e)
        {
            m_audioAPI.CoreAudioDevices.DefaultSet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE,
                                    enumCoreAudioRoles.COREAUDIO_ROLE_CONSOLE, comboBoxCaptureDevices.SelectedIndex);
            m_audioAPI.CoreAudioDevices.DefaultSet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE,
                                    enumCoreAudioRoles.COREAUDIO_ROLE_COMMUNICATION, comboBoxCaptureDevices.SelectedIndex);
            m_audioAPI.CoreAudioDevices.DefaultSet(enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE,
                                    enumCoreAudioRoles.COREAUDIO_ROLE_MULTIMEDIA, comboBoxCaptureDevices.SelectedIndex);

        }

        /// <summary>
        /// The shared API object, the flow and the selected index are set on the subparts form
        /// before ShowDialog, which blocks this form until the dialog closes.
        /// </summary>
        private void buttonRenderSubparts_Click(object sender, EventArgs e)
        {
        	m_frmSubParts.audioAPI = m_audioAPI;
        	m_frmSubParts.m_nDataFlow = enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER;
        	m_frmSubParts.m_nDevice = comboBoxRenderDevices.SelectedIndex;
        	m_frmSubParts.ShowDialog();
        }

        /// <summary>
        /// Same as the render button, using the capture flow and the capture list's selection.
        /// </summary>
        private void buttonCaptureSubparts_Click(object sender, EventArgs e)
        {
        	m_frmSubParts.audioAPI = m_audioAPI;
        	m_frmSubParts.m_nDataFlow = enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE;
        	m_frmSubParts.m_nDevice = comboBoxCaptureDevices.SelectedIndex;
        	m_frmSubParts.ShowDialog();
        }
    }
}
