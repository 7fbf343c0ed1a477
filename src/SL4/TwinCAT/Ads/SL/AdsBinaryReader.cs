/*
 * Reads PLC values from an AdsStream with UTF-8 decoding: fixed-length strings cut at the first
 * NUL, and 32-bit DATE and TIME counts turned into DateTime and TimeSpan through the Internal DATE
 * and TIME types.
 */
namespace TwinCAT.Ads.SL
{
    using System;
    using System.IO;
    using System.Text;

    public class AdsBinaryReader : BinaryReader
    {
        #region Constructors
        public AdsBinaryReader(AdsStream stream) : base(stream, Encoding.UTF8)
        {
            
        }    
        #endregion

        public string ReadPlcString(int length)
        {
            string result  = new string(ReadChars(length));

            // Reuses length as the index of the first NUL; -1 means no terminator was found and
            // the whole string is kept.
            length = result.IndexOf((char)0x00);

            if (length != -1)
            {
                result = result.Substring(0, length);
            }

            return result;

        }

        public DateTime ReadPlcDATE()
        {
            // The four bytes are a count of seconds since 1970-01-01.
            return new Internal.DATE(ReadUInt32()).Date;

        }

        public TimeSpan ReadPlcTIME()
        {
            return new Internal.TIME(ReadUInt32()).Time;
        }


    }

}
