/*
 * Represents a PLC TOD as a millisecond count kept by TimeBase, formatted as
 * hours:minutes:seconds.milliseconds and parsed from the same colon-separated form.
 */
namespace TwinCAT.Ads.SL.Internal
{
    using System;
    using System.Text.RegularExpressions;

    public class TOD : TimeBase
    {
        #region Constructor
        public TOD() : base(){}
        public TOD(String s) : base(s){}
        public TOD(long time) : base(time){}
        public TOD(TimeSpan timeSpan) : base(timeSpan){}
        #endregion

        #region ToString
        public override string ToString()
        {
            TimeSpan time = TimeBase.ValueToTime(this.internalTimeValue);

            // Hours include whole days, and milliseconds are not padded, so 5 ms past 08:00:00
            // prints as 8:00:00.5.
            return String.Format("{0}:{1:D2}:{2:D2}.{3}", 
                time.Days * 24 + time.Hours, time.Minutes, time.Seconds, time.Milliseconds);
        }
        #endregion

        #region Parsing
		protected override long Parse(string s)
		{
			// Each later part needs the earlier ones: hour, then :min, then :sec, then .msec. A
			// dot with no digits after it is also accepted.
			Regex r = new Regex(@"(?<hour>\d+)?(:(?<min>\d+)(:(?<sec>\d+)(\.(?<msec>\d+)?)?)?)?");
	        Match m = r.Match(s);
			// Input the pattern does not fully cover yields 0, and so does an empty string.
			if(m.Success && m.Length == s.Length)
			{
				double hour = 0, min = 0, sec = 0, msec = 0;

                if (m.Groups["hour"].Length > 0)
                    hour = double.Parse(m.Groups["hour"].Value);
                if (m.Groups["min"].Length > 0)
                    min = double.Parse(m.Groups["min"].Value);
                if (m.Groups["sec"].Length > 0)
                    sec = double.Parse(m.Groups["sec"].Value);
                if (m.Groups["msec"].Length > 0)
                    msec = double.Parse(m.Groups["msec"].Value);

                // The msec digits count as whole milliseconds, not a fraction; for example,
                // 1:02:03.4 gives 3600000 + 120000 + 3000 + 4 = 3723004.
                return (uint)(hour * 60 * 60 * 1000 + min * 60 * 1000 + sec * 1000 + msec);
			}

			return 0;
		}
		#endregion
    }
}
