/*
 * Declares the AAC+ encoder settings: a CBR value, a custom string and an encode mode, with
 * descriptions of the modes read by index. The interface has no access modifier, so it is internal
 * to the assembly even though it is marked ComVisible.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("C0E1E4ED-0EA7-4aba-A553-166D2407B655")]
    interface IEncodeAACPlus
    {
        int CBR { get; set; }
        string CustomString { get; set; }
        enumAacPlusEncodeModes EncodeMode { get; set; }
        string GetEncodeModeDesc(Int16 nEncodeModeIndex);
        Int16 GetEncodeModesCount();
    }
}
