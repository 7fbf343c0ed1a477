namespace PlcValues
{
    using System;
    using TwinCAT.Ads.SL;
    using TwinCAT.Ads.SL.Internal;

    // Usage: PlcValues <text> <YYYY-MM-DD> <TIME, e.g. 1h2m3s4ms>
    // Writes a STRING(80), a DATE and a TIME into one AdsStream and reads them back.
    public class Program
    {
        public static void Main(string[] args)
        {
            // 81 bytes hold the STRING(80) plus its terminating NUL; DATE and TIME take 4 bytes
            // each.
            AdsStream stream = new AdsStream(81 + 4 + 4);
            AdsBinaryWriter writer = new AdsBinaryWriter(stream);

            writer.WritePlcString(args[0], 80);
            // WritePlcString writes exactly 80 bytes, so skip the terminator byte to reach the
            // DATE at offset 81.
            stream.Position = 81;
            writer.WritePlcType(new DATE(args[1]).Date);
            writer.WritePlcType(new TIME(args[2]).Time);

            Console.WriteLine(BitConverter.ToString(stream.ToArray()));

            stream.Position = 0;
            AdsBinaryReader reader = new AdsBinaryReader(stream);
            // Reading 81 bytes leaves the reader at the DATE.
            Console.WriteLine(reader.ReadPlcString(81));
            Console.WriteLine(new DATE(reader.ReadPlcDATE()));
            Console.WriteLine(new TIME(reader.ReadPlcTIME()));
        }
    }
}
