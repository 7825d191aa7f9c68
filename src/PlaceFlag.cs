using System;
using System.Collections.Generic;
using System.Linq;

namespace TALMEFEN.CsharpHelper
{
    /// <summary>
    /// 数据库存储时，PlaceName是英文，flag需要的是PlaceCodeName
    /// 分析数据库中去重后的PlaceCodeName，统计得到flags中不存在小图片时，统一使用国歌飘扬的图片，提示哪些国家缺少小图片缺少的统一用国歌图标
    /// Flags库帮助类
    /// </summary>
    public class PlaceFlag
    {
        /// <summary>
        /// (PlaceName , PlaceCodeName) convert to ( PlaceName , PlaceFlagUriStr)
        /// </summary>
        public static Dictionary<string, string> DicPlaceFlag = new Dictionary<string, string>();

        /// <summary>
        /// Initialize DicPlaceFlag string by string
        /// Client provides placesPays list
        /// </summary>
        /// <param name="placesPays"></param>
        public static void Initialize(Dictionary<string, string> placesPays)
        {
            // Keys are place names and values are three-letter codes; the code decides which flag
            // image is used.

            // Codes outside this list fall back to the _UN image, so every place still gets a
            // flag.
            List<string> existedFlagsName = InitExistedFlagsName();
            // DicPlaceFlag is static and never cleared; calling Initialize again replaces the flag
            // of a place already present.
            foreach (string place in placesPays.Keys)
            {
                if (existedFlagsName.Contains(placesPays[place]))
                {
                    // Pack URI into this assembly's resources, e.g. "FRA" gives
                    // /TALMEFEN.CsharpHelper;component/Assets/Flags/_FRA.png.
                    DicPlaceFlag[place] = @"/TALMEFEN.CsharpHelper;component/Assets/Flags/_" + placesPays[place] + ".png";
                }
                else
                {
                    DicPlaceFlag[place] = @"/TALMEFEN.CsharpHelper;component/Assets/Flags/_UN.png";
                }
            }
        }

        /// <summary>
        /// Initialize Existed Flags' CodeName
        /// I have had a look into existed items, so I provide this array
        /// </summary>
        /// <returns></returns>
        private static List<string> InitExistedFlagsName()
        {
            // Must match the _XXX.png files under Assets/Flags; a code added here without its
            // image yields a broken URI.
            return new List<string>()
            {
                "ARE",
                "AUS",
                "AUT",
                "BEL",
                "BHR",
                "BRA",
                "BWA",
                "CAN",
                "CHE",
                "CHL",
                "CHN",
                "CIS",
                "CIV",
                "COL",
                "CZE",
                "DEU",
                "DNK",
                "ESP",
                "EST",
                "FIN",
                "FRA",
                "GBR",
                "GHA",
                "GRC",
                "HRV",
                "IDN",
                "IND",
                "IRL",
                "ISL",
                "ITA",
                "JOR",
                "JPN",
                "KAZ",
                "KEN",
                "KOR",
                "KWT",
                "LBN",
                "LKA",
                "LTU",
                "LUX",
                "MEX",
                "MLT",
                "MUS",
                "MYS",
                "NAM",
                "NGA",
                "NLD",
                "NOR",
                "NZL",
                "OMN",
                "PAK",
                "PER",
                "PHL",
                "POL",
                "PRT",
                "QAT",
                "ROM",
                "RUS",
                "SAU",
                "SGP",
                "SWE",
                "THA",
                "TUN",
                "TUR",
                "TWN",
                "UKR",
                "UN",
                "USA",
                "VEN",
                "ZAF",
                "ZMB",
                "ZWE"
            };
        }
    }
}
