using AudioDjStudioApi;
using Xunit;

// The form tests and these share the engine stand-in's players: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VideoFrameGrabber.Tests
{
    // The rules of the library's video player that the programs' jobs rest on.
    public class VideoPlayerTests
    {
        [Fact]
        public void PlayerIndexesAreOffsetsFromTheObjectsFirstPlayer()
        {
            AudioDjStudioApiObj first = new AudioDjStudioApiObj(), second = new AudioDjStudioApiObj();
            try
            {
                first.InitSoundSystem(1, 0, 0, 0, 0);
                second.InitSoundSystem(2, 0, 0, 0, 0);
                Assert.Equal(enumErrorCodes.ERR_NOERROR, second.DisplayVideoPlayer.Load(1, Avi.Write("second", 32, 16, 10, 30)));
                double duration = 0;
                Assert.Equal(enumErrorCodes.ERR_NOERROR, second.DisplayVideoPlayer.DurationGet(1, ref duration, false));
                Assert.Equal(3000, duration);
                Assert.False(second.DisplayVideoPlayer.IsVideoStreamAvailable(0));
                Assert.False(first.DisplayVideoPlayer.IsVideoStreamAvailable(0));
                Assert.NotEqual(enumErrorCodes.ERR_NOERROR, first.DisplayVideoPlayer.DurationGet(0, ref duration, false));
            }
            finally
            {
                first.Dispose();
                second.Dispose();
            }
        }
    }
}
