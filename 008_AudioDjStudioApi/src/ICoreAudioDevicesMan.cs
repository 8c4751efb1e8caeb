/*
 * Exposes Core Audio endpoint management to .NET and COM callers. It covers device counting and
 * enumeration, defaults, names, state, jacks, master and per-channel volume, mute, per-part
 * controls, VU peaks and session volume. Most members report status as enumErrorCodes and return
 * their data through ref parameters. Devices are addressed by a data-flow value plus a device
 * index, and parts are addressed either by an enum part id or by an integer part index.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    /// <summary>
    /// The fixed Guid gives the interface a stable COM identity; changing it breaks already
    /// registered clients. Because the interface type is left at its default, early-bound clients
    /// also depend on the order of members, so adding or reordering members changes the layout they
    /// see.
    /// </summary>
    [ComVisible(true)]
    [Guid("71CC7AA6-8518-41A8-805D-2142888B6CEA")]
    public interface ICoreAudioDevicesMan
    {
        /// <summary>
        /// Results come back through ref parameters, so callers must pass initialized variables;
        /// the returned enumErrorCodes value is the only status signal.
        /// </summary>
        enumErrorCodes CapturePartChannelCountGet(int nDeviceIndex, enumCoreAudioCaptureParts nPartId, ref Int16 nChannelsCount);
        enumErrorCodes CapturePartChannelVolumeGet(int nDeviceIndex, enumCoreAudioCaptureParts nPartId, Int16 nChannel, ref float fLevelIndB, ref float fRangeMinIndB, ref float fRangeMaxIndB, ref float fSteppingIndB);
        enumErrorCodes CapturePartChannelVolumeSet(int nDeviceIndex, enumCoreAudioCaptureParts nPartId, Int16 nChannel, float fLevelIndB);
        enumErrorCodes ChannelCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref Int16 nChannelsCount);
        enumErrorCodes ChannelVolumeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, Int16 nChannel, enumVolumeScales nScaleType, ref float fVolumeLevel);
        enumErrorCodes ChannelVolumeSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, Int16 nChannel, enumVolumeScales nScaleType, float fVolumeLevel);
        enumErrorCodes CountGet(enumCoreAudioDataFlows nDataFlow, ref Int16 nDevicesCount);
        enumErrorCodes DefaultGet(enumCoreAudioDataFlows nDataFlow, enumCoreAudioRoles nRole, ref int nDeviceIndex);
        enumErrorCodes DefaultSet(enumCoreAudioDataFlows nDataFlow, enumCoreAudioRoles nRole, int nDeviceIndex);
        /// <summary>
        /// DescGet, GuidGet and PartsNameGet return a string directly and have no enumErrorCodes
        /// result to check.
        /// </summary>
        string DescGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, enumCoreAudioDeviceNames nTypeOfName);
        void DisplaySoundApplet(string strOptionalParams);
        /// <summary>
        /// nStateMask has the same enum type that StatusGet reports, so the states passed here can
        /// be compared with a device's reported status.
        /// </summary>
        enumErrorCodes Enum(enumCoreAudioDeviceStates nStateMask);
        void Free();
        enumErrorCodes JackCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref Int16 nJacksCount);
        /// <summary>
        /// This overload is hidden from COM. COM clients see only the
        /// JalteBex.KSJACK_DESCRIPTION_DLL overload that follows.
        /// </summary>
        [ComVisible(false)]
        enumErrorCodes JackDescriptorGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, Int16 nJackIndex, ref KSJACK_DESCRIPTION desc);
        enumErrorCodes JackDescriptorGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, Int16 nJackIndex, ref JalteBex.KSJACK_DESCRIPTION_DLL desc);
        /// <summary>
        /// One call returns the level in the chosen scale together with the dB minimum, maximum and
        /// increment, so a slider can be set up without any further queries.
        /// </summary>
        enumErrorCodes MasterVolumeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, enumVolumeScales nScaleType, ref float fVolumeLevel, ref float fLevelMinIndB, ref float fLevelMaxIndB, ref float fVolumeIncrementIndB);
        enumErrorCodes MasterVolumeSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, enumVolumeScales nScaleType, float fVolumeLevel);
        enumErrorCodes MuteGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref bool bMute);
        enumErrorCodes MuteSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, bool bMute);
        enumErrorCodes RenderPartChannelCountGet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, ref Int16 nChannelsCount);
        enumErrorCodes RenderPartChannelVolumeGet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, Int16 nChannel, ref float fLevelIndB, ref float fRangeMinIndB, ref float fRangeMaxIndB, ref float fSteppingIndB);
        enumErrorCodes RenderPartChannelVolumeSet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, Int16 nChannel, float fLevelIndB);
        enumErrorCodes RenderPartMuteGet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, ref bool bMute);
        enumErrorCodes RenderPartMuteSet(int nDeviceIndex, enumCoreAudioRenderParts nPartId, bool bMute);
        enumErrorCodes StatusGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref enumCoreAudioDeviceStates nStatus);
        /// <summary>
        /// TypeGet takes an Int16 device index, while every other device-indexed member here takes
        /// int.
        /// </summary>
        enumErrorCodes TypeGet(enumCoreAudioDataFlows nDataFlow, Int16 nDeviceIndex, ref enumCoreAudioDeviceTypes nDeviceType);
        enumErrorCodes VuMeterChannelPeakValueGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, Int16 nChannel, ref float fPeakValue);
        enumErrorCodes VuMeterEnableNotifications(bool bEnable);
        enumErrorCodes VuMeterMasterPeakValueGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref float fPeakValue);
        string GuidGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex);
        enumErrorCodes SessionVolumeGet(ref Single fVolumeLevel);
        enumErrorCodes SessionVolumeSet(Single fVolumeLevel);
        enumErrorCodes SessionMuteGet(ref bool bMute);
        enumErrorCodes SessionMuteSet(bool bMute);
        /// <summary>
        /// The Parts members use an int part index and an int channel, whereas the enum-addressed
        /// Capture and Render part members use Int16 channels.
        /// </summary>
        enumErrorCodes PartsCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, ref int nCount);
        string PartsNameGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex);
        enumErrorCodes PartsChannelsCountGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, ref int nCount);
        enumErrorCodes PartsVolumeRangeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, ref Single fLevelMinIndB, ref Single fLevelMaxIndB, ref Single fVolumeIncrementIndB);
        enumErrorCodes PartsVolumeGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, enumVolumeScales nScaleType, int nChannel, ref Single fVolumeLevel);
        enumErrorCodes PartsVolumeSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, enumVolumeScales nScaleType, int nChannel, Single fVolumeLevel);
        /// <summary>
        /// Two flags come back through ref parameters, bHasMute and bMute, rather than a single
        /// mute state.
        /// </summary>
        enumErrorCodes PartsMuteGet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, ref bool bHasMute, ref bool bMute);
        enumErrorCodes PartsMuteSet(enumCoreAudioDataFlows nDataFlow, int nDeviceIndex, int nPartIndex, bool bMute);
    }
}
