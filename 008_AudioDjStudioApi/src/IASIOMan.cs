/*
 * Declares the ASIO operations a COM client can call: device enumeration, start and stop, volumes,
 * sample rates, input listening and routing between players and channels. Devices are addressed by
 * an int index and channels by a short index, with a bool choosing input or output channels where
 * both apply. Most methods return an enumErrorCodes status, and queries that also need a status
 * hand their value back through a ref parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    /// <summary>
    /// The fixed Guid is the interface identity COM clients bind to, and the default dual layout
    /// ties callers to member order, so reordering, inserting or removing members breaks existing
    /// clients.
    /// </summary>
    [ComVisible(true)]
    [Guid("810B3058-821D-47F3-BF22-30403FFBE52B")]
    public interface IASIOMan
    {
        enumErrorCodes AttachInputChannelToPlayer(short nPlayerIndex, int nDeviceIndex, short nFirstChannel, short nTotalChannels);

        enumErrorCodes ControlPanelDisplay(int nDeviceIndex);

        /// <summary>
        /// Returns the volume itself rather than a status, expressed in the scale chosen by
        /// nScaleType, matching the scale argument of DeviceChannelVolumeSet.
        /// </summary>
        float DeviceChannelVolumeGet(int nDeviceIndex, short nChannelIndex, bool bInputChannel, enumVolumeScales nScaleType);

        enumErrorCodes DeviceChannelVolumeSet(int nDeviceIndex, short nChannelIndex, bool bInputChannel, float fVolume, enumVolumeScales nScaleType);

        string DeviceGetChannelDesc(int nDeviceIndex, short nChannelIndex, bool bInputChannel);

        short DeviceGetChannelsCount(int nDeviceIndex, bool bInputChannel);

        short DeviceGetCount();

        string DeviceGetDesc(int nDeviceIndex);

        string DeviceGetDriverPathname(int nDeviceIndex);

        short DeviceGetIndexFromOutput(short nOutputIndex);

        short DeviceGetOutputIndex(int nDeviceIndex);

        bool DeviceIsStarted(int nDeviceIndex);

        int DeviceLatencyGet(int nDeviceIndex, bool bInputChannel);

        float DeviceMasterVolumeGet(int nDeviceIndex, bool bInputChannel, enumVolumeScales nScaleType);

        enumErrorCodes DeviceMasterVolumeSet(int nDeviceIndex, bool bInputChannel, float fVolume, enumVolumeScales nScaleType);

        enumErrorCodes DeviceMonoToStereoSet(int nDeviceIndex, bool bMonoToStereo);

        /// <summary>
        /// The status is the return value and the rate arrives through nRate, so callers should
        /// check the status before using nRate.
        /// </summary>
        enumErrorCodes DeviceSampleRateCurrentGet(int nDeviceIndex, ref int nRate);

        enumErrorCodes DeviceSampleRateSupportedCountGet(int nDeviceIndex, ref int nCount);

        enumErrorCodes DeviceSampleRateSupportedGet(int nDeviceIndex, int nSampleRateIndex, ref int nRate);

        enumErrorCodes DeviceStart(int nDeviceIndex, int nSampleRate, enumAsioChannelModes nChannelMode, short nOutputChannelFirst);

        enumErrorCodes DeviceStop(int nDeviceIndex);

        enumErrorCodes MonoToStereoSet(int nDeviceIndex, bool bMonoToStereo);

        short PlayerOutputChannelGet(short nPlayerIndex);

        enumErrorCodes PlayerOutputChannelSet(short nPlayerIndex, short nChannelIndex);

        enumErrorCodes DeviceListenInputStart(int nDeviceIndex, int nInputChannelFirst, int nOutputChannelFirst, int nTotalChannels);

        enumErrorCodes DeviceListenInputPause(int nDeviceIndex);

        enumErrorCodes DeviceListenInputResume(int nDeviceIndex);

        /// <summary>
        /// The player index comes back through nPlayer while the return value carries only the
        /// status.
        /// </summary>
        enumErrorCodes DeviceListenInputPlayerGet(int nDeviceIndex, ref short nPlayer);
    }
}
