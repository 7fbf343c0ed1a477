/*
 * Checks how AdsBinaryWriter and AdsBinaryReader lay PLC values out in an AdsStream. A stream over
 * part of an array writes only into that part, and STRING values are NUL-padded or cut to their
 * length. DATE is four bytes of seconds since 1970 and TIME is four bytes of milliseconds.
 */
namespace TwinCAT.Ads.SL.Tests
{
    using System;
    using Xunit;

    public class AdsStreamTests
    {
        [Fact]
        public void WriterWritesIntoTheRegionOfTheCallersArray()
        {
            byte[] buffer = new byte[8];
            // The stream covers only bytes 2 to 5 of the caller's array.
            AdsBinaryWriter writer = new AdsBinaryWriter(new AdsStream(buffer, 2, 4));

            // 0x04030201 ms is written as bytes 1, 2, 3, 4 in little-endian order at offset 2,
            // while bytes 0–1 and 6–7 stay zero.
            writer.WritePlcType(TimeSpan.FromMilliseconds(0x04030201));

            Assert.Equal(new byte[] { 0, 0, 1, 2, 3, 4, 0, 0 }, buffer);
        }

        [Fact]
        public void PlcStringIsNulTerminatedUnlessItFillsTheLength()
        {
            AdsStream stream = new AdsStream(10);
            AdsBinaryWriter writer = new AdsBinaryWriter(stream);

            writer.WritePlcString("ab", 5);
            // The position is set by hand so that the second string starts at byte 5.
            stream.Position = 5;
            // Six characters written into length 5 keep only "cdefg", with no terminating NUL.
            writer.WritePlcString("cdefgh", 5);

            Assert.Equal(new byte[] { 97, 98, 0, 0, 0, 99, 100, 101, 102, 103 }, stream.ToArray());
            stream.Position = 0;
            AdsBinaryReader reader = new AdsBinaryReader(stream);
            Assert.Equal("ab", reader.ReadPlcString(5));
            Assert.Equal("cdefg", reader.ReadPlcString(5));
        }

        [Fact]
        public void PlcDateIsFourBytesOfSecondsSince1970()
        {
            byte[] buffer = new byte[4];
            new AdsBinaryWriter(new AdsStream(buffer)).WritePlcType(new DateTime(2010, 5, 12, 13, 45, 10));

            Assert.Equal(BitConverter.GetBytes(1273671910u), buffer);
            Assert.Equal(new DateTime(2010, 5, 12, 13, 45, 10), new AdsBinaryReader(new AdsStream(buffer)).ReadPlcDATE());
        }

        [Fact]
        public void PlcTimeIsFourBytesOfMilliseconds()
        {
            byte[] buffer = new byte[4];
            new AdsBinaryWriter(new AdsStream(buffer)).WritePlcType(new TimeSpan(1, 2, 3, 4, 5));

            // 1 day 2 h 3 min 4 s 5 ms = 86400000 + 7200000 + 180000 + 4000 + 5 = 93784005 ms.
            Assert.Equal(BitConverter.GetBytes(93784005u), buffer);
            Assert.Equal(new TimeSpan(1, 2, 3, 4, 5), new AdsBinaryReader(new AdsStream(buffer)).ReadPlcTIME());
        }
    }
}
