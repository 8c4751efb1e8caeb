/*
 * Gives access to one settings object per encoder format through separate getters. FormatToUse is
 * an enumEncodingFormatsTracksBoard property that selects which format applies.
 */
using System;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("6FBF351D-82A0-4CD8-91FD-647140A28746")]
    public interface IEncodeFormatsMan
    {
        EncodeAAC AACGet();
        EncodeAACPlus AACPlusGet();
        EncodeFLAC FLACGet();
        enumEncodingFormatsTracksBoard FormatToUse { get; set; }
        EncodeMP3 MP3Get();
        EncodeOGG OGGGet();
        EncodeOPUS OPUSGet();
        EncodeWAV WAVGet();
        EncodeWMA WMAGet();
        EncodeW64 W64Get();
    }
}
