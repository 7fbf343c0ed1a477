namespace TwinCAT.Ads.SL
{
    using System;
    using System.IO;
    using System.Text;


    public class AdsBinaryWriter : BinaryWriter
    {

        #region Constructors
        public AdsBinaryWriter(AdsStream stream) : base(stream, Encoding.UTF8)
        {
        }
        #endregion Constructors

        /// <summary>
        /// At most length chars are written. A shorter value gets one NUL after it, so the number
        /// of chars written varies with the value. With UTF-8 a non-ASCII char takes more than one
        /// byte.
        /// </summary>
        public void WritePlcString(string value, int length)
        {
            // Strings are stored with a trailing NULL byte.
            // If the string fills the complete buffer, no NULL byte is written.
            if (value.Length >= length)
            {
                Write(value.ToCharArray(), 0, length);
            }
            else 
            {
                Write(value.ToCharArray(), 0, value.Length);
                Write((char)0);
            }
        }

        public void WritePlcType(DateTime value)
        {
            // Written as 32-bit seconds since 1-1-1970, the layout ReadPlcDATE reads.
            Write((uint)(new TwinCAT.Ads.SL.Internal.DATE(value).Value));
        }

        public void WritePlcType(TimeSpan value)
        {
            // Written as 32-bit milliseconds, the layout ReadPlcTIME reads.
            Write((uint)(new TwinCAT.Ads.SL.Internal.TIME(value).Value));
        }
    }
}
