/*
 * Pins down the number conversion extensions, the fixed-width date forms, and the null and
 * emptiness checks for values, DataSets and DataTables. Cases whose result depends on the decimal
 * or group separator run inside InCulture.
 */
using System;
using System.Data;
using System.Globalization;
using TALMEFEN.CsharpHelper.Extensions;
using Xunit;

namespace TALMEFEN.CsharpHelper.Tests
{
    public class SystemTypeConvertExtensionsTests
    {
        /// <summary>
        /// Restores the previous culture in finally, even when an assertion fails. The name ""
        /// gives the invariant culture, where "." is the decimal point and "," the group separator.
        /// </summary>
        private static void InCulture(string name, Action action)
        {
            CultureInfo before = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo(name);
            try
            {
                action();
            }
            finally
            {
                CultureInfo.CurrentCulture = before;
            }
        }

        [Fact]
        public void ConversionsStripSeparators()
        {
            InCulture("", () =>
            {
                Assert.Equal(1234567, "1,234 567".ToInt32());
                Assert.Equal(3000000000L, "3,000,000,000".ToInt64());
                Assert.Equal(1234.5, "1,234.5".ToDouble());
                Assert.Equal(1234.5, "1 234.5".ToNullableDouble());
                Assert.Equal(1234, "1,234".ToNullableInt32());
                Assert.Equal(12, "12.0".ToNullableInt32());
                Assert.Equal(1000L, "1 000".ToNullableInt64());
                Assert.Equal(3, 3.0.ToInt32());
                Assert.Equal('x', "x".ToNullableChar());
                Assert.Equal(42L, "42".ToNullableLong());
            });
        }

        [Fact]
        public void NullEmptyOrBadTextAsEachMethodDoesIt()
        {
            // Null and empty text behave differently: null gives 0, "" throws FormatException, and
            // the Nullable forms return null instead of throwing.
            Assert.Equal(0, ((string)null).ToInt32());
            Assert.Equal(0L, ((string)null).ToInt64());
            Assert.Throws<FormatException>(() => "".ToInt32());
            Assert.Throws<FormatException>(() => "abc".ToDouble());
            Assert.Null(" ".ToNullableInt32());
            Assert.Null("abc".ToNullableInt32());
            Assert.Null("".ToNullableInt64());
            Assert.Null(((string)null).ToNullableDouble());
            Assert.Null("ab".ToNullableChar());
            // ToNullableInt64 strips separators, but ToNullableLong returns null for "1,000".
            Assert.Null("1,000".ToNullableLong());
            Assert.Null(((string)null).ToPNullableDouble());
            Assert.Null("abc".ToPNullableDouble());
        }

        [Fact]
        public void ConversionsRoundHalfToEvenAndRefuseOverflow()
        {
            InCulture("fr-FR", () =>
            {
                // Halves round to the even neighbour, not away from zero: 2.5 gives 2 and 3.5
                // gives 4.
                Assert.Equal(2, 2.5.ToInt32());
                Assert.Equal(4, 3.5.ToInt32());
                // Under fr-FR the decimal separator is a comma, yet "1.5" still reads as 1.5, so
                // ToPNullableDouble ignores the current culture.
                Assert.Equal(1.5, "1.5".ToPNullableDouble());
            });
            InCulture("", () =>
            {
                Assert.Equal(2, "2.5".ToNullableInt32());
                Assert.Equal(4, "3.5".ToNullableInt32());
            });
            Assert.Throws<OverflowException>(() => "3000000000".ToNullableInt32());
            Assert.Throws<OverflowException>(() => "1e19".ToNullableInt64());
        }

        [Fact]
        public void DatesReadAndWriteTheirFixedForms()
        {
            Assert.Equal(new DateTime(2024, 1, 31), "20240131".ToDataTime());
            Assert.Equal(new DateTime(2024, 1, 31, 8, 5, 9, 123), "20240131 08:05:09.123".ToDataTime());
            // The date and time down to the second make 14 digits, 20240131080509, followed by
            // five fraction digits, 12300.
            Assert.Equal("2024013108050912300", new DateTime(2024, 1, 31, 8, 5, 9, 123).ToStr19());
            Assert.Throws<ArgumentOutOfRangeException>(() => "2024013".ToDataTime());
        }
    }

    public class EmptyVerifyExtensionsTests
    {
        [Fact]
        public void IsNullHoldsForNullReferencesAndEmptyNullables()
        {
            Assert.True(((string)null).IsNull());
            Assert.True(((int?)null).IsNull());
            Assert.False("".IsNull());
            Assert.False(0.IsNull());
        }

        [Fact]
        public void TablesAndRowsAreFoundInAnyTable()
        {
            DataSet set = new DataSet();
            // Null and table-less sets report no tables. AnyRow turns true only after a row is
            // added to the second table, so it searches beyond the first table.
            Assert.False(((DataSet)null).HasTables());
            Assert.False(set.HasTables());
            Assert.False(set.AnyRow());

            DataTable first = set.Tables.Add();
            DataTable second = set.Tables.Add();
            second.Columns.Add("n");
            Assert.True(set.HasTables());
            Assert.False(set.AnyRow());
            Assert.False(first.AnyRow());
            Assert.False(((DataTable)null).AnyRow());

            second.Rows.Add("1");
            Assert.True(set.AnyRow());
            Assert.True(second.AnyRow());
        }
    }
}
