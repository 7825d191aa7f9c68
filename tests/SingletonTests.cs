/*
 * Checks that Singleton hands out one shared instance built through a private constructor, and
 * throws SingletonException for types whose constructor is public or internal.
 */
using Xunit;

namespace TALMEFEN.CsharpHelper.Tests
{
    public class SingletonTests
    {
        public class Lone
        {
            private Lone()
            {
            }
        }

        public class Open
        {
            public Open()
            {
            }
        }

        public class Internal
        {
            internal Internal()
            {
            }
        }

        [Fact]
        public void InstanceIsBuiltOnceFromThePrivateConstructor()
        {
            Lone first = Singleton<Lone>.Instance;
            Assert.NotNull(first);
            // The second read returns the same reference, so the instance is built once and then
            // reused.
            Assert.Same(first, Singleton<Lone>.Instance);
        }

        [Fact]
        public void PublicOrInternalConstructorIsRefused()
        {
            Assert.Throws<SingletonException>(() => Singleton<Open>.Instance);
            Assert.Throws<SingletonException>(() => Singleton<Internal>.Instance);
        }
    }
}
