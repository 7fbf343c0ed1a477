/*
 * Represents a PLC TIME duration as a millisecond count kept by TimeBase, formatted as total
 * minutes, seconds and milliseconds and parsed from unit-suffixed text such as 1h_30m or 2.5s.
 */
namespace TwinCAT.Ads.SL.Internal
{
    using System;
    using System.Text.RegularExpressions;

    public class TIME : TimeBase
    {
        #region Constructor
        public TIME() : base(){}

        public TIME(String s) : base(s){}

        public TIME(long timeValue) : base(timeValue){}

        public TIME(TimeSpan time) : base(time){}
        #endregion

        #region ToString
        public override string ToString()
        {
            TimeSpan time = TimeBase.ValueToTime(this.internalTimeValue);

            // Days and hours are folded into the minute count, so two hours prints as 120m0s0ms.
            return String.Format("{0}m{1}s{2}ms", 
                (time.Days * 24 + time.Hours) * 60 + time.Minutes, time.Seconds, time.Milliseconds);
        }
        #endregion

        #region Parsing
		protected override long Parse(string s)
		{
			// The parts d, h, m, s and ms are each optional but must come in that order; each may
			// have a fraction and a trailing underscore.
			Regex r = new Regex(@"((?<day>\d+(\.\d*)?)d_?)?((?<hour>\d+(\.\d*)?)h_?)?((?<min>\d+(\.\d*)?)m_?)?((?<sec>\d+(\.\d*)?)s_?)?((?<msec>\d+(\.\d*)?)ms_?)?$");
	        Match m = r.Match(s);
			// An empty string matches with every group empty and yields 0.
			if(m.Success && m.Length == s.Length)
			{
				double day=0, hour = 0, min = 0, sec = 0, msec = 0;

				if(m.Groups["day"].Length > 0)
					day = double.Parse(m.Groups["day"].Value);
                if (m.Groups["hour"].Length > 0)
                    hour = double.Parse(m.Groups["hour"].Value);
                if (m.Groups["min"].Length > 0)
                    min = double.Parse(m.Groups["min"].Value);
                if (m.Groups["sec"].Length > 0)
                    sec = double.Parse(m.Groups["sec"].Value);
                if (m.Groups["msec"].Length > 0)
                    msec = double.Parse(m.Groups["msec"].Value);

                // The parts are summed as double milliseconds and truncated to uint; for example,
                // 1h_30m gives 3600000 + 1800000 = 5400000.
                return (uint)(day * 24 * 60 * 60 * 1000 + hour * 60 * 60 * 1000 + min * 60 * 1000 + sec * 1000 + msec);
			}

			return 0;
		}
		#endregion
    }
}
