/*
 * Represents a PLC DATE as seconds since 1970-01-01, held and converted by DateBase, and formats
 * and parses it as year-month-day.
 */
namespace TwinCAT.Ads.SL.Internal
{
    using System;
    using System.Text.RegularExpressions;

    public class DATE : DateBase
    {
        #region Constructor
        public DATE() : base(){}

        public DATE(String s) : base(s){}

        public DATE(long dateValue) : base(dateValue){}

        public DATE(DateTime date) : base(date){}
        #endregion

        #region ToString
        public override string ToString()
        {
            DateTime date = DateBase.ValueToDate(this.internalDateValue);

            return String.Format("{0}-{1:D2}-{2:D2}", 
                date.Year, date.Month, date.Day);
        }
        #endregion

        #region Parsing
        protected override long Parse(String s)
        {
            // Accepts years 1970 to 2999, months 1 to 12 and days 1 to 31, with an optional
            // leading zero on month and day.
            Regex r = new Regex(@"(?<year>(19[7-9]\d)|(2\d\d\d))-(?<month>(0?[1-9])|(1[0-2]))-(?<day>([1-2]\d)|(3[0-1])|(0?[1-9]))");

            Match m = r.Match(s);
            // The match must cover all of s; otherwise 0, the value of 1970-01-01, is stored.
            if (m.Success && m.Length == s.Length) 
            {
                int year = 0;
                int month = 0;
                int day = 0;
                year = int.Parse(m.Groups["year"].Value);
                month = int.Parse(m.Groups["month"].Value);
                day = int.Parse(m.Groups["day"].Value);
	
                // A day the regex allows but the month lacks, such as 2011-02-30, makes the
                // DateTime constructor throw.
                return DateToValue(new DateTime(year, month, day));
            }
            else
                return 0;
        }
        #endregion
    }
} /* TwinCAT.Ads.SL.Internal */
