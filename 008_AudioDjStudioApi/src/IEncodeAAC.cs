/*
 * Declares the AAC encoder settings exposed by IEncodeFormatsMan: an encode mode, a quality value,
 * a custom string and an MP4 wrapping flag. Mode descriptions are read by Int16 index, up to
 * GetEncodeModesCount.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("4D143CF3-C335-471D-B954-7603D646DD63")]
    public interface IEncodeAAC
    {
        string CustomString { get; set; }
        enumAacEncodeModes EncodeMode { get; set; }
        string GetEncodeModeDesc(Int16 nEncodeModeIndex);
        Int16 GetEncodeModesCount();
        Single Quality { get; set; }
        bool WrapInMP4 { get; set; }
    }
}
