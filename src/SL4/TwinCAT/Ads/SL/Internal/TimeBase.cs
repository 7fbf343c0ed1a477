/*
 * Holds a duration as a millisecond count for TIME and TOD, which supply the text parsing and
 * formatting. Values come in through the constructors or the Value and Time setters and go out
 * through Value or Time. TimeToValue and ValueToTime convert between the count and a TimeSpan.
 */
namespace TwinCAT.Ads.SL.Internal
{
    using System;

    public abstract class TimeBase
    {
        #region Fields
        /// <summary>
        /// The long constructor and the Value setter check that this stays within 0 to
        /// uint.MaxValue, and TimeToValue casts to uint.
        /// </summary>
        protected long internalTimeValue;
        #endregion

        #region Abstract Methods
        protected abstract long Parse(string s);
        #endregion
        #region Constructor

        public TimeBase() 
        {
            internalTimeValue = 0; 
        }

        public TimeBase(string s)
        {
            // This calls the overridden Parse before the subclass constructor body has run, so an
            // override must rely only on its argument.
            internalTimeValue = Parse(s);
        }

        public TimeBase(long timeValue)
        {
            if(timeValue < 0 || timeValue > uint.MaxValue)
                throw new ArgumentOutOfRangeException();

            internalTimeValue = timeValue; 
        }

        public TimeBase(TimeSpan time)
        {
            // Goes through the virtual Time setter, so a subclass override of Time takes effect
            // here.
            Time = time;
        }
        #endregion

        #region Properties
        public virtual TimeSpan Time 
        {
            get
            {
                return ValueToTime(internalTimeValue);
            }
            set
            {
                internalTimeValue = TimeToValue(value); 
            }
        }
        
        public virtual long Value 
        {
            get 
            { 
                return internalTimeValue; 
            }
            set 
            { 
                if(value < 0 || value > uint.MaxValue)
                    throw new ArgumentOutOfRangeException();

                internalTimeValue = value; 
            }
        }
        #endregion

        #region Static methods
        public static long TimeToValue(TimeSpan time)
        {
            // Computed in int and then cast to uint; for example, 1 day and 2 hours gives 86400000
            // + 7200000 = 93600000.
            return (uint)(time.Days*24*60*60*1000 +
                       time.Hours*60*60*1000+
                       time.Minutes*60*1000 +
                       time.Seconds*1000+
                       time.Milliseconds);
        }

        public static TimeSpan ValueToTime(long timeValue)
        {
            // Checked before the uint casts below so that an out-of-range count cannot wrap.
            if(timeValue < 0 || timeValue > uint.MaxValue)
                throw new ArgumentOutOfRangeException();

            uint days = 0, hours = 0, minutes = 0, seconds = 0;

            // Successive division splits the count; for example, 93784005 ms gives 1 day, 2 h, 3
            // min, 4 s and 5 ms.
            days = (uint)timeValue / (24 * 60 * 60 * 1000);
            uint milliseconds = (uint)timeValue % (24 * 60 * 60 * 1000);
            
            hours = milliseconds / (60 * 60 * 1000);
            milliseconds %= (60 * 60 * 1000);

            minutes = milliseconds / (60 * 1000);
            milliseconds %= (60 * 1000);

            seconds = milliseconds / 1000;
            milliseconds %= 1000;

            // Even uint.MaxValue milliseconds is only about 49 days, so every part fits in an int.
            return new TimeSpan((int)days, (int)hours, (int)minutes, (int)seconds, (int)milliseconds);
        }
        #endregion
    }
}
