using System;

namespace TALMEFEN.CsharpHelper.Extensions
{
    /// <summary>
    /// Extension system types' conversion
    /// </summary>
    public static class SystemTypeConvertExtensions
    {
        /// <summary>
        /// To Int32
        /// I want to Extension info datatable.Rows[0]["TotalCounts"]
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static int ToInt32(this string s)
        {
            // Null gives 0, but empty or non-numeric text throws FormatException from Convert.
            if (s != null)
            {
                // Thousands commas and spaces are stripped, e.g. "1,234 567" becomes 1234567.
                return System.Convert.ToInt32(s.Replace(",", "").Replace(" ", ""));
            }
            return 0;
        }


        /// <summary>
        /// To Int32
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static int ToInt32(this double s)
        {
            // Rounds half to even, so 2.5 gives 2 and 3.5 gives 4, whatever the culture.
            return Convert.ToInt32(s);
        }

        /// <summary>
        /// To Int64
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static Int64 ToInt64(this string s)
        {
            if (s != null)
            {
                return System.Convert.ToInt64(s.Replace(",", "").Replace(" ", ""));
            }
            return 0;
        }

        /// <summary>
        /// Convert nullable string to nullable int
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int? ToNullableInt32(this string str)
        {
            // IsNullOrWhiteSpace already covers the null and empty cases.
            if (String.IsNullOrWhiteSpace(str) || String.IsNullOrEmpty(str))
            {
                return null;
            }

            Double value;
            // Parsed as double so "12.0" is accepted; culture decides the decimal mark, and commas
            // are stripped first.
            if (Double.TryParse(str.Replace(",", "").Replace(" ", ""), out value))
            {
                // Convert.ToInt32 rounds half to even, so "2.5" gives 2 and "3.5" gives 4; a value
                // beyond the Int32 range makes it throw OverflowException.
                return Convert.ToInt32(value);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Convert nullable string to nullable int64
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static Int64? ToNullableInt64(this string s)
        {
            if (String.IsNullOrWhiteSpace(s) || String.IsNullOrEmpty(s))
            {
                return null;
            }
            else
            {
                Double value;
                if (Double.TryParse(s.Replace(",", "").Replace(" ", ""), out value))
                {
                    // Rounds half to even; a double beyond the Int64 range makes Convert throw
                    // OverflowException.
                    return Convert.ToInt64(value);
                }
                return null;
            }
        }

        /// <summary>
        /// Convert nulable string to numbullable double 
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static double? ToNullableDouble(this string s)
        {
            if (String.IsNullOrWhiteSpace(s) || String.IsNullOrEmpty(s))
            {
                return null;
            }
            Double value;
            if (Double.TryParse(s.Replace(",", "").Replace(" ", ""), out value))
            {
                return value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// To double
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static double? ToPNullableDouble(this string s)
        {
            try
            {
                // Turns dots into commas before converting, so it expects a culture that uses the
                // comma as decimal mark; null or unparsable text gives null.
                return Convert.ToDouble(s.Replace(".", ","));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// convert string to double
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static double ToDouble(this string s)
        {
            // Unlike the nullable variants this throws on null or unparsable input.
            return System.Convert.ToDouble(s.Replace(",", "").Replace(" ", ""));
        }

        /// <summary>
        /// convert string to char
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static char? ToNullableChar(this string s)
        {
            try
            {
                // Only a string of exactly one character converts; anything else, including null,
                // gives null.
                return System.Convert.ToChar(s);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// convert string to long
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static long? ToNullableLong(this string s)
        {
            try
            {
                // No separator stripping here, so "1,000" gives null while ToNullableInt64 would
                // give 1000.
                return Convert.ToInt64(s);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Convert string to DateTime
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static DateTime ToDataTime(this string s)
        {
            // Expects yyyyMMdd in the first eight characters, e.g. "20240131"; a shorter string
            // throws.
            int year, month, day;
            year = s.Substring(0, 4).ToInt32();
            month = s.Substring(4, 2).ToInt32();
            day = s.Substring(6, 2).ToInt32();

            int hour = default(int), minutes = default(int), seconds = default(int), miliseconds = default(int);
            // Only the 21-character form carries a time; any other length gives midnight.
            if (s.Length == 21)
            {
                // Time fields are read at fixed offsets 9, 12, 15 and 18, e.g. "20240131
                // 08:05:09.123" gives 08:05:09.123.
                Analyse21DateTimeStr(s, out hour, out minutes, out seconds, out miliseconds);
            }
            return new DateTime(year, month, day, hour, minutes, seconds, miliseconds);
        }

        /// <summary>
        /// Only To Analyse 21DateTimeStr 
        /// </summary>
        /// <param name="str21"></param>
        /// <param name="hour"></param>
        /// <param name="minutes"></param>
        /// <param name="seconds"></param>
        /// <param name="miliseconds"></param>
        private static void Analyse21DateTimeStr(string str21, out int hour, out int minutes, out int seconds, out int miliseconds)
        {
            hour = Convert.ToInt32(str21.Substring(9, 2));
            minutes = Convert.ToInt32(str21.Substring(12, 2));
            seconds = Convert.ToInt32(str21.Substring(15, 2));
            miliseconds = Convert.ToInt32(str21.Substring(18, 3));
        }

        /// <summary>
        /// convert DateTime to string with year mounth day hour minute second milisecond
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string ToStr19(this DateTime dt)
        {
            // 8 date digits + 9 time digits + "00" gives 19 characters, e.g. 2024-01-31
            // 08:05:09.123 becomes "2024013108050912300"; ToDataTime does not read this form back.
            return dt.ToString("yyyyMMdd") + dt.ToString("HHmmssfff") + "00";
        }
    }

    public static class EmptyVerifyExtensions
    {
        /// <summary>
        /// Return true if T is null
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsNull<T>(this T s)
        {
            // For a value type T this is false unless T is a nullable without a value.
            if (s == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check whether 're tables in dataset s
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool HasTables(this System.Data.DataSet s)
        {
            if (s == null)
            {
                return false;
            }
            if (s.Tables == null || s.Tables.Count == 0)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Check whether 're Rows in dataset s
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool AnyRow(this System.Data.DataSet s)
        {
            if (s == null || s.Tables == null || s.Tables.Count == 0)
            {
                return false;
            }
            // True as soon as any table has a row, not only the first table.
            foreach (System.Data.DataTable dt in s.Tables)
            {
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Check whether 're Rows in datatable s
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool AnyRow(this System.Data.DataTable s)
        {
            if (s != null && s.Rows != null && s.Rows.Count > 0)
                return true;

            return false;
        }
    }
}
