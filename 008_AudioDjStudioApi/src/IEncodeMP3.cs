/*
 * Declares the MP3 encoder settings: an ABR or CBR value, an encode mode and a preset. It also
 * provides bitrate tables that can be looked up either by input device and format index or by a
 * plain sample frequency.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("01D3EBAA-1F88-4CA1-BBB3-88A8D96CF79B")]
    public interface IEncodeMP3
    {
        int ABR { get; set; }
        int CBR { get; set; }
        /// <summary>
        /// EditorBrowsableState.Never only hides CustomString and Downmix from IntelliSense; code
        /// can still read and set them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        string CustomString { get; set; }
        [EditorBrowsable(EditorBrowsableState.Never)]
        bool Downmix { get; set; }
        enumMp3EncodeModes EncodeMode { get; set; }
        string GetEncodeModeDesc(Int16 nEncodeModeIndex);
        Int16 GetEncodeModesCount();
        /// <summary>
        /// Get the count for the same device and format first, then ask for each bitrate index
        /// below that count. The Ex variants follow the same pattern keyed by frequency.
        /// </summary>
        int GetLameEncodingBitrate(Int16 nInputDevice, Int16 nFormatIndex, Int16 nBitrateIndex);
        int GetLameEncodingBitrateEx(int nFrequency, Int16 nBitrateIndex);
        Int16 GetLameEncodingBitratesCount(Int16 nInputDevice, Int16 nFormatIndex);
        Int16 GetLameEncodingBitratesCountEx(int nFrequency);
        enumMp3EncodePresets Preset { get; set; }
    }
}
