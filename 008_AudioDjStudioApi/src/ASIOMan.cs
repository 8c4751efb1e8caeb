/*
 * Exposes the engine's ASIO device functions to COM and .NET callers as thin pass-through members.
 * Every call goes through the owning AudioDjStudioApiObj, so Init must run before any member, as
 * m_djStudio stays null until then. Most members cast the engine's numeric result to
 * enumErrorCodes, store it in the owner's m_errorLast and return it. Members that return a count,
 * index, flag or latency directly leave m_errorLast as the previous call set it. Text comes back
 * through the owner's shared szBuffer, and player indexes are mapped with GetInternalPlayerIndex
 * before reaching the engine.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// ClassInterfaceType.None gives COM clients no generated class interface, so they reach this
    /// class only through IASIOMan; the Guid and ProgId fix its COM identity.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("AAAF1468-01D9-4FB6-99F8-4C4AE4B609E1")]
    [ProgId("AudioDjStudioApi.ASIOMan.4")]
    public class ASIOMan: IASIOMan
    {
        /// <summary>
        /// The owner, whose DJ engine, m_errorLast and szBuffer are shared with
        /// CoreAudioDevicesMan, so each call through either wrapper overwrites the last error and
        /// the buffer text.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public ASIOMan()
        {
        }
        /// <summary>
        /// Internal, so only this assembly attaches the wrapper to its owner; a later call replaces
        /// the owner.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        public enumErrorCodes AttachInputChannelToPlayer(short nPlayerIndex, int nDeviceIndex, short nFirstChannel, short nTotalChannels)
        {
            // The caller's player index is mapped to the engine's before the call; the device
            // index and channel range are passed unchanged.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioAttachInputChannelToPlayer(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nDeviceIndex, nFirstChannel, nTotalChannels);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ControlPanelDisplay(int nDeviceIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioControlPanelDisplay(nDeviceIndex);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The error code goes only to m_errorLast, so a caller must read it to know whether the
        /// returned volume is valid.
        /// </summary>
        public float DeviceChannelVolumeGet(int nDeviceIndex, short nChannelIndex, bool bInputChannel, enumVolumeScales nScaleType)
        {
            float fVolume = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioDeviceVolumeGet(nDeviceIndex, nChannelIndex, bInputChannel, (short)nScaleType, ref fVolume);
            return fVolume;
        }

        public enumErrorCodes DeviceChannelVolumeSet(int nDeviceIndex, short nChannelIndex, bool bInputChannel, float fVolume, enumVolumeScales nScaleType)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioDeviceVolumeSet(nDeviceIndex, nChannelIndex, bInputChannel, fVolume, (short)nScaleType);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The text the engine wrote to the shared buffer, or "" when its result is an error.
        /// </summary>
        private string BufferResult(uint uRet)
        {
            // Stores the result even on success, so m_errorLast reflects this call; any nonzero
            // result yields the empty string, whatever the buffer holds.
            m_djStudio.m_errorLast = (enumErrorCodes)uRet;
            if (uRet != 0)
                return "";
            // Converted at once because szBuffer is shared and the next text call overwrites it;
            // surrounding whitespace is trimmed, unlike CoreAudioDevicesMan's text getters.
            return AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer).Trim();
        }

        public string DeviceGetChannelDesc(int nDeviceIndex, short nChannelIndex, bool bInputChannel)
        {
            return BufferResult(m_djStudio.DJ.AsioDeviceGetChannelDescDotNet(nDeviceIndex, nChannelIndex, bInputChannel, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public short DeviceGetChannelsCount(int nDeviceIndex, bool bInputChannel)
        {
            // Like the other count, index, flag and latency getters here, returns the engine's
            // value directly and leaves m_errorLast holding an earlier call's code.
            return m_djStudio.DJ.AsioDeviceGetChannelsCount(nDeviceIndex, bInputChannel);
        }

        public short DeviceGetCount()
        {
            return m_djStudio.DJ.AsioDeviceGetCount();
        }

        public string DeviceGetDesc(int nDeviceIndex)
        {
            return BufferResult(m_djStudio.DJ.AsioDeviceGetDescDotNet(nDeviceIndex, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public string DeviceGetDriverPathname(int nDeviceIndex)
        {
            return BufferResult(m_djStudio.DJ.AsioDeviceGetDriverPathnameDotNet(nDeviceIndex, m_djStudio.szBuffer, m_djStudio.szBuffer.Length));
        }

        public short DeviceGetIndexFromOutput(short nOutputIndex)
        {
            return m_djStudio.DJ.AsioDeviceGetIndexFromOutput(nOutputIndex);
        }

        public short DeviceGetOutputIndex(int nDeviceIndex)
        {
            return m_djStudio.DJ.AsioDeviceGetOutputIndex(nDeviceIndex);
        }

        public bool DeviceIsStarted(int nDeviceIndex)
        {
            return m_djStudio.DJ.AsioDeviceIsStarted(nDeviceIndex);
        }

        public int DeviceLatencyGet(int nDeviceIndex, bool bInputChannel)
        {
            return m_djStudio.DJ.AsioDeviceLatencyGet(nDeviceIndex, bInputChannel);
        }

        /// <summary>
        /// The engine's channel index -1 stands for the whole device.
        /// </summary>
        public float DeviceMasterVolumeGet(int nDeviceIndex, bool bInputChannel, enumVolumeScales nScaleType)
        {
            // Reuses the channel getter, so m_errorLast is set by this call as well.
            return DeviceChannelVolumeGet(nDeviceIndex, -1, bInputChannel, nScaleType);
        }

        public enumErrorCodes DeviceMasterVolumeSet(int nDeviceIndex, bool bInputChannel, float fVolume, enumVolumeScales nScaleType)
        {
            // Reuses the channel setter with the same -1 channel as the master getter.
            return DeviceChannelVolumeSet(nDeviceIndex, -1, bInputChannel, fVolume, nScaleType);
        }

        public enumErrorCodes DeviceMonoToStereoSet(int nDeviceIndex, bool bMonoToStereo)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioDeviceMonoToStereoSet(nDeviceIndex, bMonoToStereo);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceSampleRateCurrentGet(int nDeviceIndex, ref int nRate)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioDeviceSampleRateCurrentGet(nDeviceIndex, ref nRate);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceSampleRateSupportedCountGet(int nDeviceIndex, ref int nCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioDeviceSampleRateSupportedCountGet(nDeviceIndex, ref nCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceSampleRateSupportedGet(int nDeviceIndex, int nSampleRateIndex, ref int nRate)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioDeviceSampleRateSupportedGet(nDeviceIndex, nSampleRateIndex, ref nRate);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceStart(int nDeviceIndex, int nSampleRate, enumAsioChannelModes nChannelMode, short nOutputChannelFirst)
        {
            // The channel mode enum is narrowed to short for the engine; nOutputChannelFirst is
            // passed as given.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioDeviceStart(nDeviceIndex, nSampleRate, (short)nChannelMode, nOutputChannelFirst);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceStop(int nDeviceIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioDeviceStop(nDeviceIndex);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes MonoToStereoSet(int nDeviceIndex, bool bMonoToStereo)
        {
            // Another name for DeviceMonoToStereoSet; both reach the same engine call and set
            // m_errorLast alike.
            return DeviceMonoToStereoSet(nDeviceIndex, bMonoToStereo);
        }

        public short PlayerOutputChannelGet(short nPlayerIndex)
        {
            // Maps the player index like the setter, but returns the engine's channel directly
            // without touching m_errorLast.
            return m_djStudio.DJ.AsioPlayerOutputChannelGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
        }

        public enumErrorCodes PlayerOutputChannelSet(short nPlayerIndex, short nChannelIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioPlayerOutputChannelSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nChannelIndex);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceListenInputStart(int nDeviceIndex, int nInputChannelFirst, int nOutputChannelFirst, int nTotalChannels)
        {
            // Unlike AttachInputChannelToPlayer, takes no player index, so nothing goes through
            // GetInternalPlayerIndex.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioDeviceListenInputStart(nDeviceIndex, nInputChannelFirst, nOutputChannelFirst, nTotalChannels);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceListenInputPause(int nDeviceIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioDeviceListenInputPause(nDeviceIndex);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceListenInputResume(int nDeviceIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioDeviceListenInputResume(nDeviceIndex);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The listening plays through a direct output player (3000-3999), whose index the other
        /// members take as it is.
        /// </summary>
        public enumErrorCodes DeviceListenInputPlayerGet(int nDeviceIndex, ref short nPlayer)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.AsioDeviceListenInputPlayerGet(nDeviceIndex, ref nPlayer);
            return m_djStudio.m_errorLast;
        }
    }
}
