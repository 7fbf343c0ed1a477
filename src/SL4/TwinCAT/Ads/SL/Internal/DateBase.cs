namespace TwinCAT.Ads.SL.Internal
{
    using System;

    /// <summary>
    /// Base for PLC date types. The value is seconds since 1-1-1970, and the setters keep it within
    /// 0..uint.MaxValue.
    /// </summary>
    public abstract class DateBase
    {
        #region Fields
        protected long internalDateValue;
        #endregion

        #region Abstract Methods
        protected abstract long Parse(string s);
        #endregion

        #region Constructor
        public DateBase() 
        {
            internalDateValue = 0; 
        }

        public DateBase(String s)
        {
            // Parse is virtual and runs from the base constructor, so it must not rely on anything
            // set in a derived constructor body.
            internalDateValue = Parse(s);
        }

        public DateBase(long dateValue)
        {
            if(dateValue < 0 || dateValue > uint.MaxValue)
                throw new ArgumentOutOfRangeException();

            internalDateValue = dateValue; 
        }

        public DateBase(DateTime date)
        {
            internalDateValue = DateToValue(date);
        }
        #endregion

        #region Properties
        public virtual DateTime Date 
        {
            get
            {
                return ValueToDate(internalDateValue);
            }
            set
            {
                internalDateValue = DateToValue(value); 
            }
        }

        public virtual long Value 
        {
            get 
            {
                return internalDateValue; 
            }
            set 
            { 
                if(value < 0 || value > uint.MaxValue)
                        throw new ArgumentOutOfRangeException();

                internalDateValue = value; 
            }
        }

        
        #endregion

        #region Static methods
        /// <summary>
        /// Counts a leap day for every fourth year from 1972 on. Milliseconds are dropped, and the
        /// sum is unchecked uint arithmetic, so it wraps rather than throws. Example: 2000-03-01
        /// gives 1 + 10950 + 7 leap days + 1 + 59 Jan/Feb - 1 = 11017 days, and 11017 * 86400 =
        /// 951868800.
        /// </summary>
        public static long DateToValue(DateTime date)
        {
            uint[] monthLength = {31,28,31,30,31,30,31,31,30,31,30,31};

            uint result = (uint)date.Day;

            // Add length of completed years since 1970
            result += (uint)(365 * (date.Year - 1970));
        
            // Add number of leap days
            result += (uint)(date.Year-1-1968)/4;
        
            // If current year is leap year and month > february add 1 day, because the actual year has not been completed yet 
            if ( ((date.Year % 4) == 0) && date.Month > 2 )
                result++;

            // Add day numbers of finished months of the current year
            for ( uint i=1; i < date.Month; i++) 
                result += monthLength[i-1];

            // last day was added already, substract 1 day
            result--;
            
            // result is amount of days since  1-1-1970 now - convert to seconds
            result *= 86400; 
        
            // add actual time in seconds of current day
            result += (uint)(date.Hour*3600);
            result += (uint)(date.Minute*60);
            result += (uint)date.Second;

            return result;
        }

        /// <summary>
        /// Inverse of DateToValue. Example: 951868800 is 11017 days, giving year 2000 with
        /// remainder 67. Subtracting 7 leap days leaves 60, which becomes 61 after the increment,
        /// and that falls past Feb 29 on March 1.
        /// </summary>
        public static DateTime ValueToDate(long dateValue)
        {
            if(dateValue < 0 || dateValue > uint.MaxValue)
                throw new ArgumentOutOfRangeException();

            uint[] monthLength = {31,28,31,30,31,30,31,31,30,31,30,31};
            uint year=0, month=0, day=0, hour=0, minute=0, second=0;
            bool leapYear=false;
            uint intermediateResult=0;
        
            // Getting count of Days since 1-1-1970
            day = (uint)dateValue/86400;

            // Getting count of Seconds of actual Day
            second = (uint)dateValue%86400;

            // Getting count of Hours of actual Day
            hour = second/3600;
            second %= 3600;

            // Getting count of Minutes of actual Hour
            minute = second/60;
            second %= 60;

            // Getting count of whole years
            year = day/365 + 1970;
            day = day%365;

            // Count LeapDays
            intermediateResult = (year-1-1968)/4;
        
            // Test for leapyear
            if((year%4) == 0) 
                leapYear = true;

            // check for LeapDay
            if(intermediateResult > day)
            {
                if(leapYear) 
                    intermediateResult--;
                year--;
                day = 365 - (intermediateResult - day);
            }
            else
                day -= intermediateResult;

            // Makes the day 1-based for the month search below.
            day++;

            // getting actual month and number of day within month
            uint previousResult = 0;

            for(uint i=1; i < 13; i++)
            {
                intermediateResult = previousResult;
                if(leapYear&&(i==2))
                    intermediateResult += 29;
                else
                    intermediateResult += monthLength[i-1];
                
                if(day <= intermediateResult)
                {
                    month = i;
                    day -= previousResult;
                    break;
                }
                else
                    previousResult = intermediateResult;
            }
            return new DateTime((int)year, (int)month, (int)day, (int)hour, (int)minute, (int)second);
        }
        #endregion
    }
} /* TwinCAT.Ads.SL.Internal */
