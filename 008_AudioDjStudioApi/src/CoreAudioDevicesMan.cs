/*
 * Exposes the engine's Core Audio device functions to COM and .NET callers, one member per engine
 * call through the owning AudioDjStudioApiObj, which Init must set before any member runs. Data
 * flows, roles, parts, name kinds and volume scales go to the engine as short. Most members store
 * the engine's result as enumErrorCodes in the shared m_errorLast and return it. Text getters fill
 * the owner's shared szBuffer and return "" on any error. The capture and render part members fix
 * the data flow themselves, and the session members send -1 as the engine's first argument.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// As in ASIOMan, COM clients see this class only through ICoreAudioDevicesMan, and the Guid
    /// and ProgId fix its COM identity.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("4ECB5CCD-C643-4222-B666-3131A74BC547")]
    [ProgId("AudioDjStudioApi.CoreAudioDevicesMan.4")]
    public class CoreAudioDevicesMan: ICoreAudioDevicesMan
    {
        /// <summary>
        /// Shared owner: its DJ engine, m_errorLast and szBuffer are also used by ASIOMan, so each
        /// call overwrites the last error and the buffer.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public CoreAudioDevicesMan()
        {
        }
        /// <summary>
        /// Until this runs m_djStudio is null and every member would throw NullReferenceException.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        public enumErrorCodes CapturePartChannelCountGet(int nDeviceIndex, enumCoreAudioCaptureParts nPartId, ref Int16 nChannelsCount)
        {
            // The data flow is fixed to capture, so this and the other Capture members reach only
            // capture devices, while the Render members below call the same engine functions with
            // the render flow.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartIdChannelCountGet((short)enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE, nDeviceIndex, (short)nPartId, ref nChannelsCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes CapturePartChannelVolumeGet(int nDeviceIndex, enumCoreAudioCaptureParts nPartId, Int16 nChannel, ref float fLevelIndB, ref float fRangeMinIndB, ref float fRangeMaxIndB, ref float fSteppingIndB)
        {
            // The level and the min, max and step of its range, all in dB, come back through four
            // ref floats in one call.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartIdChannelVolumeGet((short)enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE, nDeviceIndex, (short)nPartId, nChannel, ref fLevelIndB, ref fRangeMinIndB, ref fRangeMaxIndB, ref fSteppingIndB);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes CapturePartChannelVolumeSet(int nDeviceIndex, enumCoreAudioCaptureParts nPartId, Int16 nChannel, float fLevelIndB)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartIdChannelVolumeSet((short)enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_CAPTURE, nDeviceIndex, (short)nPartId, nChannel, fLevelIndB);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Device-level members take the data flow from the caller and narrow it to short, so one
        /// member serves both capture and render devices.
        /// </summary>
        public enumErrorCodes ChannelCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref Int16 nChannelsCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaChannelCountGet((short)nDataFlow, nDeviceIndex, ref nChannelsCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ChannelVolumeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, Int16 nChannel, enumVolumeScales nScaleType, ref float fVolumeLevel)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaChannelVolumeGet((short)nDataFlow, nDeviceIndex, nChannel, (short)nScaleType, ref fVolumeLevel);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ChannelVolumeSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, Int16 nChannel, enumVolumeScales nScaleType, float fVolumeLevel)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaChannelVolumeSet((short)nDataFlow, nDeviceIndex, nChannel, (short)nScaleType, fVolumeLevel);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes CountGet(enumCoreAudioDataFlows nDataFlow, ref Int16 nDevicesCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaCountGet((short)nDataFlow, ref nDevicesCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DefaultGet(enumCoreAudioDataFlows nDataFlow, enumCoreAudioRoles nRole, ref int nDeviceIndex)
        {
            // Role and data flow are both narrowed to short; the device index found comes back
            // through ref.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaDefaultGet((short)nDataFlow, (short)nRole, ref nDeviceIndex);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DefaultSet(enumCoreAudioDataFlows nDataFlow, enumCoreAudioRoles nRole, int nDeviceIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaDefaultSet((short)nDataFlow, (short)nRole, nDeviceIndex);
            return m_djStudio.m_errorLast;
        }

        public string DescGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, enumCoreAudioDeviceNames nTypeOfName)
        {
            // Unlike the ASIOMan text getters, the text is not trimmed, and the buffer length goes
            // as uint.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaDescGetDotNet((short)nDataFlow, nDeviceIndex, (short)nTypeOfName,
                                                                                    m_djStudio.szBuffer, (uint)m_djStudio.szBuffer.Length);
            // On any error the shared buffer can still hold another call's text, so the empty
            // string is returned instead of reading it.
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR) return "";
            return AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer);
        }

        public void DisplaySoundApplet(string strOptionalParams)
        {
            // Sets m_errorLast but returns nothing, so a caller learns of a failure only by
            // reading m_errorLast.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaDisplaySoundApplet(strOptionalParams);
        }

        public enumErrorCodes Enum(enumCoreAudioDeviceStates nStateMask)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaEnum((short)nStateMask);
            return m_djStudio.m_errorLast;
        }

        public void Free()
        {
            // The only member that neither sets nor returns an error code; m_errorLast keeps the
            // previous call's value.
            m_djStudio.DJ.VistaFree();
        }

        public enumErrorCodes JackCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref Int16 nJacksCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaJackCountGet((short)nDataFlow, nDeviceIndex, ref nJacksCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes JackDescriptorGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, Int16 nJackIndex, ref KSJACK_DESCRIPTION desc)
        {
            // Fetches the raw engine structure through the overload below, then converts it field
            // by field into the public KSJACK_DESCRIPTION.
            JalteBex.KSJACK_DESCRIPTION_DLL dllDesc = new JalteBex.KSJACK_DESCRIPTION_DLL();
            // Overload resolution picks the KSJACK_DESCRIPTION_DLL version from the ref argument's
            // type; on failure desc is returned untouched, with the code from m_errorLast.
            if (JackDescriptorGet(nDataFlow, nDeviceIndex, nJackIndex, ref dllDesc) != enumErrorCodes.ERR_NOERROR) return m_djStudio.m_errorLast;
            desc.ChannelMapping = dllDesc.ChannelMapping;
            // The engine gives the jack color as an integer, turned into desc.color by the owner's
            // IntToColor.
            m_djStudio.IntToColor(dllDesc.Color, ref desc.color);
            // Enum casts validate nothing, so an engine number with no named member is passed on
            // as that number.
            desc.ConnectionType = (EPcxConnectionType)dllDesc.ConnectionType;
            desc.GeoLocation = (EPcxGeoLocation)dllDesc.GeoLocation;
            desc.GenLocation = (EPcxGenLocation)dllDesc.GenLocation;
            desc.PortConnection = (EPxcPortConnection)dllDesc.PortConnection;
            // The engine reports the flag as a number: 0 gives false and any other value, such as
            // 1 or 255, gives true.
            desc.IsConnected = dllDesc.IsConnected != 0;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes JackDescriptorGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, Int16 nJackIndex, ref JalteBex.KSJACK_DESCRIPTION_DLL desc)
        {
            // Fills the engine structure in place through ref; callers who need the public form
            // use the overload above.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaJackDescriptorGet((short)nDataFlow, nDeviceIndex, nJackIndex, ref desc);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes MasterVolumeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, enumVolumeScales nScaleType, ref float fVolumeLevel, ref float fLevelMinIndB, ref float fLevelMaxIndB, ref float fVolumeIncrementIndB)
        {
            // One call returns the level in the chosen scale together with the device's dB range
            // and step through ref floats.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaMasterVolumeGet((short)nDataFlow, nDeviceIndex, (short)nScaleType, ref fVolumeLevel, ref fLevelMinIndB, ref fLevelMaxIndB, ref fVolumeIncrementIndB);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes MasterVolumeSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, enumVolumeScales nScaleType, float fVolumeLevel)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaMasterVolumeSet((short)nDataFlow, nDeviceIndex, (short)nScaleType, fVolumeLevel);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes MuteGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref bool bMute)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaMuteGet((short)nDataFlow, nDeviceIndex, ref bMute);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes MuteSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, bool bMute)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaMuteSet((short)nDataFlow, nDeviceIndex, bMute);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes RenderPartChannelCountGet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, ref Int16 nChannelsCount)
        {
            // Same engine function as CapturePartChannelCountGet, only with the render data flow
            // fixed.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartIdChannelCountGet((short)enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER, nDeviceIndex, (short)nPartId, ref nChannelsCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes RenderPartChannelVolumeGet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, Int16 nChannel, ref float fLevelIndB, ref float fRangeMinIndB, ref float fRangeMaxIndB, ref float fSteppingIndB)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartIdChannelVolumeGet((short)enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER, nDeviceIndex, (short)nPartId, nChannel, ref fLevelIndB, ref fRangeMinIndB, ref fRangeMaxIndB, ref fSteppingIndB);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes RenderPartChannelVolumeSet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, Int16 nChannel, float fLevelIndB)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartIdChannelVolumeSet((short)enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER, nDeviceIndex, (short)nPartId, nChannel, fLevelIndB);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes RenderPartMuteGet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, ref bool bMute)
        {
            // Mute by part exists only for render parts here; there is no capture counterpart in
            // this class.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartIdMuteGet((short)enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER, nDeviceIndex, (short)nPartId, ref bMute);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes RenderPartMuteSet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, bool bMute)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartIdMuteSet((short)enumCoreAudioDataFlows.COREAUDIO_DATAFLOW_RENDER, nDeviceIndex, (short)nPartId, bMute);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes StatusGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref enumCoreAudioDeviceStates nStatus)
        {
            // The engine writes an int that is cast to the state enum after the call whatever the
            // result, so on failure nStatus holds the cast of whatever nState then is, 0 if the
            // engine left it.
            int nState = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaStatusGet((short)nDataFlow, nDeviceIndex, ref nState);
            nStatus = (enumCoreAudioDeviceStates)nState;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes TypeGet(enumCoreAudioDataFlows nDataFlow, Int16 nDeviceIndex, ref enumCoreAudioDeviceTypes nDeviceType)
        {
            // Same pattern as StatusGet: nType starts at 0 and is cast to the type enum even when
            // the call fails.
            int nType = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaTypeGet((short)nDataFlow, nDeviceIndex, ref nType);
            nDeviceType = (enumCoreAudioDeviceTypes)nType;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes VuMeterChannelPeakValueGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, Int16 nChannel, ref float fPeakValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaVuMeterChannelPeakValueGet((short)nDataFlow, nDeviceIndex, nChannel, ref fPeakValue);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes VuMeterEnableNotifications(bool bEnable)
        {
            // Takes no data flow or device index, unlike the peak value getters around it.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaVuMeterEnableNotifications(bEnable);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes VuMeterMasterPeakValueGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref float fPeakValue)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaVuMeterMasterPeakValueGet((short)nDataFlow, nDeviceIndex, ref fPeakValue);
            return m_djStudio.m_errorLast;
        }

        public string GuidGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex)
        {
            // Same error handling as DescGet: "" on any error, untrimmed text otherwise.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaGuidGetDotNet((short)nDataFlow, nDeviceIndex, m_djStudio.szBuffer, (uint)m_djStudio.szBuffer.Length);
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR) return "";
            return AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer);
        }

        public enumErrorCodes SessionVolumeGet(ref Single fVolumeLevel)
        {
            // The first argument is always -1 here and in the other three session members, so none
            // of them takes an index from the caller; the volume comes back through ref.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GetSessionVolume(-1, ref fVolumeLevel);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SessionVolumeSet(Single fVolumeLevel)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SetSessionVolume(-1, fVolumeLevel);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SessionMuteGet(ref bool bMute)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GetSessionMute(-1, ref bMute);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes SessionMuteSet(bool bMute)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SetSessionMute(-1, bMute);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PartsCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref int nCount)
        {
            // The Parts members below address a part by its position nPartIndex, while the
            // RenderPart and CapturePart members above use a part id from an enum.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartsCountGet((short)nDataFlow, nDeviceIndex, ref nCount);
            return m_djStudio.m_errorLast;
        }

        public string PartsNameGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex)
        {
            // Part names follow the same rule as device names: the empty string on any error.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartsNameGetDotNet((short)nDataFlow, nDeviceIndex, nPartIndex, m_djStudio.szBuffer, (uint)m_djStudio.szBuffer.Length);
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR) return "";
            return AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer);
        }

        public enumErrorCodes PartsChannelsCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, ref int nCount)
        {
            // Counts the channels of a part chosen by position, whereas RenderPartChannelCountGet
            // chooses one by id.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartsChannelsCountGet((short)nDataFlow, nDeviceIndex, nPartIndex, ref nCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PartsVolumeRangeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, ref Single fLevelMinIndB, ref Single fLevelMaxIndB, ref Single fVolumeIncrementIndB)
        {
            // Returns only the range and step; the level itself comes from PartsVolumeGet.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartsVolumeRangeGet((short)nDataFlow, nDeviceIndex, nPartIndex, ref fLevelMinIndB, ref fLevelMaxIndB, ref fVolumeIncrementIndB);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PartsVolumeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, enumVolumeScales nScaleType, int nChannel, ref Single fVolumeLevel)
        {
            // The scale is narrowed to short while nChannel goes as int, unlike the Int16 channels
            // of the members above.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartsVolumeGet((short)nDataFlow, nDeviceIndex, nPartIndex, (short)nScaleType, nChannel, ref fVolumeLevel);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PartsVolumeSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, enumVolumeScales nScaleType, int nChannel, Single fVolumeLevel)
        {
            // Same argument order as PartsVolumeGet, except that the level is passed by value.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartsVolumeSet((short)nDataFlow, nDeviceIndex, nPartIndex, (short)nScaleType, nChannel, fVolumeLevel);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PartsMuteGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, ref bool bHasMute, ref bool bMute)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartsMuteGet((short)nDataFlow, nDeviceIndex, nPartIndex, ref bHasMute, ref bMute);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PartsMuteSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, bool bMute)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VistaPartsMuteSet((short)nDataFlow, nDeviceIndex, nPartIndex, bMute);
            return m_djStudio.m_errorLast;
        }
    }
}
