/*
 * Wraps the WASAPI device calls on m_djStudio.DJ for COM and .NET callers. Each method converts
 * its enum arguments to short and forwards the call; the error-returning ones cast the numeric
 * result to enumErrorCodes, store it in the shared m_djStudio.m_errorLast and return it. Device
 * methods pass nDeviceIndex through as given, while player methods first map nPlayerIndex with
 * m_djStudio.GetInternalPlayerIndex. The two bool queries leave m_errorLast alone, and
 * DeviceGetDesc reads its text out of the shared m_djStudio.szBuffer. Init must link the owning
 * AudioDjStudioApiObj before any other member is used.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM clients reach these members
    /// only through IWASAPIMan; the Guid and ProgId identify the class for COM registration.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("CA6EA23F-C783-420F-B345-947C78BEAD34")]
    [ProgId("AudioDjStudioApi.WASAPIMan.4")]
    public class WASAPIMan: IWASAPIMan
    {
        /// <summary>
        /// Set only by Init. It supplies the DJ call target, the shared m_errorLast and the
        /// szBuffer text buffer, so until Init runs every member throws NullReferenceException.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// Public and parameterless so that COM can create the object; it stays unusable until Init
        /// is called.
        /// </summary>
        public WASAPIMan()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        public enumErrorCodes DeviceGetCount(enumWasapiDeviceTypes nDeviceType, ref Int32 nDevicesCount)
        {
            // nDevicesCount is filled through ref by the call. The result is cast to
            // enumErrorCodes and kept in m_errorLast, so it can still be read after this method
            // returns; every other error-returning method here follows the same pattern.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiDeviceGetCount((short)nDeviceType, ref nDevicesCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceCoreAudioIndexGet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, ref Int32 nIndexCoreAudio)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiDeviceCoreAudioIndexGet(nDeviceIndex, (short)nDeviceType, ref nIndexCoreAudio);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Returns "" when the engine rejects the index or type; the reason is in LastError.
        /// </summary>
        public String DeviceGetDesc(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType)
        {
            // The description is written into the shared m_djStudio.szBuffer, capped at its
            // Length. The text must therefore be read out before any other call reuses that
            // buffer.
            uint uRet = m_djStudio.DJ.WasapiDeviceGetDescDotNet(nDeviceIndex, (short)nDeviceType, m_djStudio.szBuffer, m_djStudio.szBuffer.Length);
            m_djStudio.m_errorLast = (enumErrorCodes)uRet;
            // Any nonzero result yields "", and by this point m_errorLast already holds that code.
            if (uRet != 0)
                return "";
            // BufferToString makes a string from the buffer, and Trim drops leading and trailing
            // whitespace.
            return AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer).Trim();
        }

        public bool DeviceIsFormatSupported(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, Int32 nFrequency, Int16 nChannels)
        {
            // Returns the bool as it comes and leaves m_errorLast unchanged.
            return m_djStudio.DJ.WasapiDeviceIsFormatSupported(nDeviceIndex, (short)nDeviceType, nFrequency, nChannels);
        }

        public enumErrorCodes DeviceSharedFormatGet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, ref Int32 nFrequency, ref Int16 nChannels)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiDeviceSharedFormatGet(nDeviceIndex, (short)nDeviceType, ref nFrequency, ref nChannels);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceLatencyGet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, ref Int32 nLatencyMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiDeviceLatencyGet(nDeviceIndex, (short)nDeviceType, ref nLatencyMs);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceChannelsGet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, ref Int32 nChannelsCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiDeviceChannelsGet(nDeviceIndex, (short)nDeviceType, ref nChannelsCount);
            return m_djStudio.m_errorLast;
        }

        public bool DeviceIsStarted(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType)
        {
            // Like DeviceIsFormatSupported, this returns the bool directly and does not write
            // m_errorLast.
            return m_djStudio.DJ.WasapiDeviceIsStarted(nDeviceIndex, (short)nDeviceType);
        }

        public enumErrorCodes DeviceVolumeGet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, enumVolumeScales nScaleType, ref Single fVolumeLevel)
        {
            // nScaleType is passed as a short and picks the scale in which fVolumeLevel is
            // expressed; DeviceVolumeSet takes the same scale values.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiDeviceVolumeGet(nDeviceIndex, (short)nDeviceType, (short)nScaleType, ref fVolumeLevel);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceVolumeSet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, enumVolumeScales nScaleType, Single fVolumeLevel)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiDeviceVolumeSet(nDeviceIndex, (short)nDeviceType, (short)nScaleType, fVolumeLevel);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceMuteGet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, ref bool bMute)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiDeviceMuteGet(nDeviceIndex, (short)nDeviceType, ref bMute);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceMuteSet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, bool bMute)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiDeviceMuteSet(nDeviceIndex, (short)nDeviceType, bMute);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceStartExclusive(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, Int32 nSampleRate, Int16 nChannels, Int32 nBufferLengthMs, Int32 nBufferUpdateTimeMs)
        {
            // Takes an explicit sample rate and channel count, the same kinds of values
            // DeviceIsFormatSupported checks. DeviceStartShared instead takes an
            // enumWasapiChannelModes value.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiDeviceStartExclusive(nDeviceIndex, (short)nDeviceType, nSampleRate, nChannels, nBufferLengthMs, nBufferUpdateTimeMs);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceStartShared(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, enumWasapiChannelModes nChannelMode, Int32 nBufferLengthMs, Int32 nBufferUpdateTimeMs)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiDeviceStartShared(nDeviceIndex, (short)nDeviceType, (short)nChannelMode, nBufferLengthMs, nBufferUpdateTimeMs);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes DeviceStop(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, bool bReset)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiDeviceStop(nDeviceIndex, (short)nDeviceType, bReset);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes AttachInputDeviceToPlayer(Int16 nPlayerIndex, Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType)
        {
            // Same operation under another name. It delegates, so both names share one code path
            // and the same m_errorLast handling.
            return InputDeviceAttachToPlayer(nPlayerIndex, nDeviceIndex, nDeviceType);
        }

        public enumErrorCodes InputDeviceAttachToPlayer(Int16 nPlayerIndex, Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType)
        {
            // Only the player index goes through GetInternalPlayerIndex; nDeviceIndex and
            // nDeviceType reach the call as given.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiInputDeviceAttachToPlayer(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nDeviceIndex, (short)nDeviceType);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes InputDeviceIsAttachedToPlayer(Int16 nPlayerIndex, ref bool bIsAttached)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiInputDeviceIsAttachedToPlayer(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bIsAttached);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes InputDeviceAttachedToPlayerTypeGet(Int16 nPlayerIndex, ref enumWasapiDeviceTypes nDeviceType)
        {
            // The call fills a short, and nType starts at 0 only so that it can be passed by ref.
            short nType = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiInputDeviceAttachedToPlayerTypeGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nType);
            // The caller's nDeviceType is assigned only on ERR_NOERROR, so on any failure it keeps
            // whatever value it had.
            if (m_djStudio.m_errorLast == enumErrorCodes.ERR_NOERROR)
                nDeviceType = (enumWasapiDeviceTypes)nType;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes InputDeviceAttachedToPlayerIndexGet(Int16 nPlayerIndex, ref Int32 nDeviceIndex)
        {
            // nDeviceIndex comes back without any mapping, whereas nPlayerIndex was mapped on the
            // way in.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.WasapiInputDeviceAttachedToPlayerIndexGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nDeviceIndex);
            return m_djStudio.m_errorLast;
        }
    }
}
