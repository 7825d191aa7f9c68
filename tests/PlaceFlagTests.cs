/*
 * Checks that PlaceFlag.Initialize maps each place name to a pack URI of a flag PNG compiled into
 * the assembly's g.resources bundle, and that a later call replaces the earlier mapping.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using Xunit;

namespace TALMEFEN.CsharpHelper.Tests
{
    public class PlaceFlagTests
    {
        [Fact]
        public void InitializeGivesEachPlaceAFlagBuiltIntoTheAssembly()
        {
            PlaceFlag.Initialize(new Dictionary<string, string> { { "France", "FRA" }, { "Atlantis", "ATL" } });
            const string prefix = "/TALMEFEN.CsharpHelper;component/";
            Assert.Equal(prefix + "Assets/Flags/_FRA.png", PlaceFlag.DicPlaceFlag["France"]);
            // ATL gets the _UN image and not _ATL.
            Assert.Equal(prefix + "Assets/Flags/_UN.png", PlaceFlag.DicPlaceFlag["Atlantis"]);

            Assembly assembly = typeof(PlaceFlag).Assembly;
            HashSet<object> resources = new HashSet<object>();
            using (ResourceReader reader = new ResourceReader(assembly.GetManifestResourceStream("TALMEFEN.CsharpHelper.g.resources")))
            {
                foreach (DictionaryEntry entry in reader)
                {
                    resources.Add(entry.Key);
                }
            }
            foreach (string uri in PlaceFlag.DicPlaceFlag.Values)
            {
                // The resource keys in g.resources are lower case, so the part of the URI after
                // the component prefix is lowered before the lookup.
                Assert.Contains(uri.Substring(prefix.Length).ToLowerInvariant(), resources);
            }

            PlaceFlag.Initialize(new Dictionary<string, string> { { "France", "DEU" } });
            Assert.Equal(prefix + "Assets/Flags/_DEU.png", PlaceFlag.DicPlaceFlag["France"]);
        }
    }
}
