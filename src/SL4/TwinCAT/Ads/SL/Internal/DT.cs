/*
 * Represents a PLC DT value as seconds since 1970-01-01 held by DateBase, formatted and parsed as
 * year-month-day-hour:minute:second.
 */
namespace TwinCAT.Ads.SL.Internal
{
    using System;
    using System.Text.RegularExpressions;

    public class DT : DateBase
    {
        #region Constructor
        public DT() : base(){}

        public DT(String s) : base(s){}

        public DT(long dateValue) : base(dateValue){}

        public DT(DateTime date) : base(date){}
        #endregion

        #region ToString
        public override string ToString()
        {
            DateTime date = DateBase.ValueToDate(this.internalDateValue);

            // All fields but the year are padded to two digits, for example 2012-03-07-09:05:00.
            return String.Format("{0}-{1:D2}-{2:D2}-{3:D2}:{4:D2}:{5:D2}", 
                date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
        }
        #endregion

        #region Parsing
        protected override long Parse(String s)
        {
            // Years 1970 to 2999, hours 0 to 23, and minutes and seconds 0 to 59; each field but
            // the year may drop its leading zero.
            Regex r = new Regex(@"(?<year>(19[7-9]\d)|(2\d\d\d))-(?<month>(0?[1-9])|(1[0-2]))-(?<day>(0?[1-9])|([1-2]\d)|(3[0-1]))-(?<hour>([0-1]?\d)|(2[0-3])):(?<min>[0-5]?\d):(?<sec>[0-5]?\d)");

            Match m = r.Match(s);
            // Text the match does not fully cover yields 0 instead of an exception.
            if (m.Success && m.Length == s.Length) 
            {
                int year = 0;
                int month = 0;
                int day = 0;
                int hour = 0;
                int min = 0;
                int sec = 0;
                year = int.Parse(m.Groups["year"].Value);
                month = int.Parse(m.Groups["month"].Value);
                day = int.Parse(m.Groups["day"].Value);
                hour = int.Parse(m.Groups["hour"].Value);
                min = int.Parse(m.Groups["min"].Value);
                sec = int.Parse(m.Groups["sec"].Value);
	
                // For example, 1970-01-02-00:00:01 gives one day of 86400 seconds plus 1, which is
                // 86401.
                return DateToValue(new DateTime(year, month, day, hour, min, sec));
            }
            else
                return 0;
        }
        #endregion
    }
} /* TwinCAT.Ads.SL.Internal */
