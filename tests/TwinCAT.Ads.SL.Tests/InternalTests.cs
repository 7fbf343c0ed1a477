/*
 * Checks the text and numeric forms of the DATE, DT, TIME and TOD helpers and the DateBase and
 * TimeBase conversions. Malformed text is expected to give Value 0 instead of throwing, while
 * out-of-range numbers must throw ArgumentOutOfRangeException.
 */
namespace TwinCAT.Ads.SL.Tests
{
    using System;
    using TwinCAT.Ads.SL.Internal;
    using Xunit;

    public class InternalTests
    {
        [Fact]
        public void DateTextToValueAndBack()
        {
            // Midnight of 2010-05-12 is 1273622400 s, and the DT test below adds 13:45:10 = 49510
            // s to reach 1273671910.
            Assert.Equal(1273622400, new DATE("2010-05-12").Value);
            // One-digit month and day are accepted, and ToString pads them to two digits.
            Assert.Equal("2010-05-03", new DATE("2010-5-3").ToString());
            Assert.Equal(0, new DATE("2010-05-32").Value);
            Assert.Equal(0, new DATE("12.05.2010").Value);
        }

        [Fact]
        public void DtTextToValueAndBack()
        {
            Assert.Equal(1273671910, new DT("2010-05-12-13:45:10").Value);
            Assert.Equal("2010-05-12-13:45:10", new DT(1273671910).ToString());
            Assert.Equal("1999-12-31-23:59:59", new DT("1999-12-31-23:59:59").ToString());
            Assert.Equal(0, new DT("2010-05-12").Value);
        }

        [Fact]
        public void TimeTextToMillisecondsAndBack()
        {
            // 3600000 + 120000 + 3000 + 4 = 3723004 ms, and a fractional count such as 1.5m scales
            // to 90000.
            Assert.Equal(3723004, new TIME("1h2m3s4ms").Value);
            Assert.Equal(90000, new TIME("1.5m").Value);
            // 86523004 ms is 1442 min 3 s 4 ms, and the expected text keeps the minutes whole.
            Assert.Equal("1442m3s4ms", new TIME(86523004).ToString());
            Assert.Equal(0, new TIME("1x").Value);
        }

        [Fact]
        public void TimeReadsMsAsMillisecondsAndLoneMAsMinutes()
        {
            // "ms" must be read as one unit, not as minutes followed by "s".
            Assert.Equal(5, new TIME("5ms").Value);
            Assert.Equal(3600005, new TIME("1h5ms").Value);
            Assert.Equal(120000, new TIME("2m").Value);
        }

        [Fact]
        public void TodTextToMillisecondsSinceMidnightAndBack()
        {
            // 43200000 + 1800000 + 15000 + 250 = 45015250 ms since midnight.
            Assert.Equal(45015250, new TOD("12:30:15.250").Value);
            Assert.Equal("12:30:15.250", new TOD(45015250).ToString());
            Assert.Equal(0, new TOD("12-30").Value);
        }

        [Fact]
        public void DateValuesCountLeapDays()
        {
            // The dates cross the 1972 and 2000 leap days and end one second past the signed
            // 32-bit seconds limit, so the expected values come from DateTime arithmetic.
            DateTime[] dates = { new DateTime(1970, 1, 1), new DateTime(1972, 2, 29), new DateTime(1979, 12, 31, 23, 59, 59), new DateTime(2000, 3, 1), new DateTime(2038, 1, 19, 3, 14, 8) };
            foreach (DateTime date in dates)
            {
                long seconds = (long)(date - new DateTime(1970, 1, 1)).TotalSeconds;
                Assert.Equal(seconds, DateBase.DateToValue(date));
                Assert.Equal(date, DateBase.ValueToDate(seconds));
            }
        }

        [Fact]
        public void TimeValuesUpToUIntMax()
        {
            // The whole uint range of milliseconds must round-trip exactly.
            TimeSpan longest = TimeSpan.FromMilliseconds(uint.MaxValue);
            Assert.Equal(uint.MaxValue, TimeBase.TimeToValue(longest));
            Assert.Equal(longest, TimeBase.ValueToTime(uint.MaxValue));
        }

        [Fact]
        public void ValuesOutsideUIntThrow()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => DateBase.ValueToDate(-1));
            Assert.Throws<ArgumentOutOfRangeException>(() => TimeBase.ValueToTime((long)uint.MaxValue + 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => new DATE(-1));
            // The Value setter checks its range just as the constructors do.
            Assert.Throws<ArgumentOutOfRangeException>(() => new TIME(0).Value = -1);
        }
    }
}
