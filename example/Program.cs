/*
 * Prints sample results from the helper library: number and date conversions, the tracking
 * wrappers that either rethrow with a step name or turn a failure into null, and the flag map that
 * PlaceFlag builds from place names.
 */
using System;
using System.Collections.Generic;
using TALMEFEN.CsharpHelper;
using TALMEFEN.CsharpHelper.Extensions;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine("\"1,234 567\".ToInt32() = " + "1,234 567".ToInt32());
            Console.WriteLine("\"abc\".ToNullableInt32() is null: " + "abc".ToNullableInt32().IsNull());
            Console.WriteLine("\"20240131 08:05:09.123\".ToDataTime() = " + "20240131 08:05:09.123".ToDataTime().ToString("yyyy-MM-dd HH:mm:ss.fff"));
            Console.WriteLine("ToStr19() = " + new DateTime(2024, 1, 31, 8, 5, 9, 123).ToStr19());
            Console.WriteLine("\"x\".NullSTrack(int.Parse) is null: " + "x".NullSTrack(int.Parse).IsNull());

            try
            {
                "x".Track(s => int.Parse(s), "parse order id");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Track: " + ex.Message);
            }

            PlaceFlag.Initialize(new Dictionary<string, string> { { "France", "FRA" }, { "Atlantis", "ATL" } });
            foreach (KeyValuePair<string, string> flag in PlaceFlag.DicPlaceFlag)
            {
                Console.WriteLine("flag of " + flag.Key + ": " + flag.Value);
            }
        }
    }
}
