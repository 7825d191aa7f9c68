/*
 * Checks the tracking wrappers ExceptionAction, ExceptionFunc and the Track extension, which pass
 * values and results through on success and on failure throw a plain Exception naming the step.
 * The Null*Track extensions instead return null when the wrapped call fails.
 */
using System;
using TALMEFEN.CsharpHelper.Extensions;
using Xunit;

namespace TALMEFEN.CsharpHelper.Tests
{
    public class ExceptionTrackTests
    {
        private static void AssertTracked(Action track)
        {
            // Assert.Throws matches the exact type, so the wrapper must throw Exception itself and
            // not a subtype, keeping the original InvalidOperationException as the inner
            // exception.
            Exception ex = Assert.Throws<Exception>(track);
            Assert.Equal("step : bad", ex.Message);
            Assert.IsType<InvalidOperationException>(ex.InnerException);
        }

        private static int Fail(int x)
        {
            throw new InvalidOperationException("bad");
        }

        [Fact]
        public void TrackNamesTheFailingStepAndPassesResultsThrough()
        {
            int seen = 0;
            ExceptionAction<int>.Track(x => seen = x, 7, "step");
            Assert.Equal(7, seen);
            Assert.Equal(8, ExceptionFunc<int, int>.Track(x => x + 1, 7, "step"));
            Assert.Equal(14, 7.Track(x => x * 2, "step"));

            AssertTracked(() => ExceptionAction<int>.Track(x => Fail(x), 7, "step"));
            AssertTracked(() => ExceptionFunc<int, int>.Track(Fail, 7, "step"));
            AssertTracked(() => 7.Track(x => { Fail(x); }, "step"));
            AssertTracked(() => 7.Track<int, int>(Fail, "step"));
        }

        [Fact]
        public void NullTracksTurnAFailureIntoNull()
        {
            Assert.Equal("ABC", "abc".NullCTrack(s => s.ToUpper()));
            Assert.Null(7.NullCTrack<int, string>(x => throw new InvalidOperationException()));
            Assert.Equal(12, "12".NullSTrack(int.Parse));
            Assert.Null("x".NullSTrack(int.Parse));
            Assert.Equal(12, "12".Null2STrack(s => s.ToNullableInt32()));
            // 3000000000 does not fit in an Int32, so ToNullableInt32 throws OverflowException,
            // and Null2STrack turns that into null.
            Assert.Null("3000000000".Null2STrack(s => s.ToNullableInt32()));
        }
    }
}
