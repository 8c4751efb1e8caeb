/*
 * Declares the FLAC encoder setting, a single encode mode, plus indexed descriptions of the
 * available modes up to GetEncodeModesCount.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("23405CD4-805E-4C5B-B06B-71FEE2153251")]
    public interface IEncodeFLAC
    {
        enumFLACEncodeModes EncodeMode { get; set; }
        string GetEncodeModeDesc(Int16 nEncodeModeIndex);
        Int16 GetEncodeModesCount();
    }
}
