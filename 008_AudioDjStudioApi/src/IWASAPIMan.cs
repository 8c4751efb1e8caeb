/*
 * Declares the COM contract for WASAPI devices. Every device call names its device by an Int32
 * index together with enumWasapiDeviceTypes, so the same number can refer to different devices
 * under different types. Methods cover counting and describing devices, format, latency and
 * channel queries, volume and mute, starting and stopping, and attaching an input device to a
 * player. Queries report through ref parameters alongside the status code.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;



namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("A7229373-0F8C-4BE6-9CB5-9E7FACD1E556")]
    public interface IWASAPIMan
    {
		enumErrorCodes DeviceGetCount(enumWasapiDeviceTypes nDeviceType, ref Int32 nDevicesCount);
        /// <summary>
        /// Translates the index-plus-type pair into an index reported through nIndexCoreAudio.
        /// </summary>
        enumErrorCodes DeviceCoreAudioIndexGet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, ref Int32 nIndexCoreAudio);
		String  DeviceGetDesc(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType);

		/// <summary>
		/// Takes the same frequency and channel pair that DeviceStartExclusive requires, while
		/// DeviceSharedFormatGet reports a frequency and channel pair through ref.
		/// </summary>
		bool    DeviceIsFormatSupported(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, Int32 nFrequency, Int16 nChannels);
		enumErrorCodes DeviceSharedFormatGet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, ref Int32 nFrequency, ref Int16 nChannels);
		enumErrorCodes DeviceLatencyGet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, ref Int32 nLatencyMs);
		enumErrorCodes DeviceChannelsGet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType,ref Int32 nChannelsCount);

		bool    DeviceIsStarted(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType);
		enumErrorCodes DeviceVolumeGet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, enumVolumeScales nScaleType, ref Single fVolumeLevel);
		enumErrorCodes DeviceVolumeSet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, enumVolumeScales nScaleType, Single fVolumeLevel);
		enumErrorCodes DeviceMuteGet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, ref bool bMute);
		enumErrorCodes DeviceMuteSet(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, bool bMute);

		/// <summary>
		/// Exclusive start names an explicit sample rate and channel count, whereas shared start
		/// takes only an enumWasapiChannelModes. Both take a buffer length and an update time as
		/// Int32.
		/// </summary>
		enumErrorCodes DeviceStartExclusive(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, Int32 nSampleRate, Int16 nChannels, Int32 nBufferLengthMs, Int32 nBufferUpdateTimeMs);
		enumErrorCodes DeviceStartShared(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType, enumWasapiChannelModes nChannelMode, Int32 nBufferLengthMs, Int32 nBufferUpdateTimeMs);
		enumErrorCodes DeviceStop(Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType,bool bReset);
		
		/// <summary>
		/// Has the same parameter list as InputDeviceAttachToPlayer.
		/// </summary>
		enumErrorCodes AttachInputDeviceToPlayer(Int16 nPlayerIndex, Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType);

		enumErrorCodes InputDeviceAttachToPlayer(Int16 nPlayerIndex, Int32 nDeviceIndex, enumWasapiDeviceTypes nDeviceType);
		/// <summary>
		/// These three queries report attachment state, device type and device index per player,
		/// each through a ref parameter.
		/// </summary>
		enumErrorCodes InputDeviceIsAttachedToPlayer(Int16 nPlayerIndex,ref bool bIsAttached);
		enumErrorCodes InputDeviceAttachedToPlayerTypeGet(Int16 nPlayerIndex, ref enumWasapiDeviceTypes nDeviceType);
        enumErrorCodes InputDeviceAttachedToPlayerIndexGet(Int16 nPlayerIndex, ref Int32 nDeviceIndex);
    }
}
