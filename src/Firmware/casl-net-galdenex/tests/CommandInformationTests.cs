/*
 * Runs CommandInformation against table files chosen through CASL_SMBIOS_TABLE: the DMI file
 * copied beside the test assembly, a path with no file, and tables built byte by byte. The helpers
 * point the variable at a file and build a command, then check that Get answers Success with
 * exactly the expected value.
 */
namespace CaslTests
{
    #region Usings

    using CaslSmBios;
    using hpCasl;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Xunit;

    #endregion

    /// <summary>
    /// <description>
    /// CommandInformation on the stand-in table (stubs/smbios/README.md lists its values) and on tables made here.
    /// Every test sets CASL_SMBIOS_TABLE, so all of them stay in this class and none runs beside another.
    /// </description>
    /// </summary>
    public class CommandInformationTests
    {
        #region Helpers

        private static CommandInformation OnTableFile(string sPath)
        {
            // The variable is process-wide and stays set after the call, so each test sets it
            // again before building.
            Environment.SetEnvironmentVariable("CASL_SMBIOS_TABLE", sPath);
            return new CommandInformation();
        }

        private static CommandInformation OnStandIn()
        {
            return OnTableFile(Path.Combine(AppContext.BaseDirectory, "DMI"));
        }

        private static CommandInformation OnMadeTable(params byte[][] aStructures)
        {
            // GetTempFileName creates an empty file with a unique name, which WriteAllBytes then
            // fills.
            string sPath = Path.GetTempFileName();
            try
            {
                // A type 127 structure is appended so that parsing stops there.
                File.WriteAllBytes(sPath, aStructures.SelectMany(abStructure => abStructure).Concat(Structure(127, new byte[0])).ToArray());
                return OnTableFile(sPath);
            }
            finally
            {
                // The file is gone once the command exists, so these tests rely on the table being
                // read during construction.
                File.Delete(sPath);
            }
        }

        /// <summary>
        /// <description>A structure: header, formatted area from offset 0x04, then its strings.</description>
        /// </summary>
        private static byte[] Structure(byte bType, byte[] abFormatted, params string[] asStrings)
        {
            // The length byte counts the four header bytes plus the formatted area, and the handle
            // is 0. E.g. Structure(0, {0, 1}, "F.21") gives 00 06 00 00 00 01, then the string
            // with its NUL and one closing NUL.
            List<byte> lstBytes = new List<byte> { bType, (byte)(4 + abFormatted.Length), 0, 0 };
            lstBytes.AddRange(abFormatted);
            foreach (string sString in asStrings)
            {
                lstBytes.AddRange(Encoding.ASCII.GetBytes(sString + "\0"));
            }

            // With no strings the set is closed by two NULs, which is the form the parser expects.
            lstBytes.AddRange(asStrings.Length == 0 ? new byte[] { 0, 0 } : new byte[] { 0 });
            return lstBytes.ToArray();
        }

        private static void AssertAnswers(CommandInformation command, string sPropertyName, object expected)
        {
            Assert.Equal(enReturnCode.Success, command.Get(sPropertyName, out object dataOut));
            // Assert.Equal compares with Equals, so the expected value must have the answer's
            // exact boxed type, e.g. 512u for a uint.
            Assert.Equal(expected, dataOut);
        }

        #endregion

        #region Jobs on the stand-in table

        [Fact]
        public void Bios()
        {
            CommandInformation command = OnStandIn();
            AssertAnswers(command, "Platform.BIOSVersionLong", "Q78 Ver. 01.09.01");
            AssertAnswers(command, "Platform.BIOSReleaseDate", "11/09/2021");
            AssertAnswers(command, "Platform.BIOSVendor", "HP");
            AssertAnswers(command, "Platform.BIOSVersionShort", "01.09.01");
            AssertAnswers(command, "Platform.IsTablet", true);
        }

        [Fact]
        public void System()
        {
            CommandInformation command = OnStandIn();
            AssertAnswers(command, "Platform.Manufacturer", "HP");
            AssertAnswers(command, "Platform.ModelName", "HP Stand-in Notebook PC");
            AssertAnswers(command, "Platform.SerialNumber", "STANDIN0001");
            AssertAnswers(command, "Platform.SKUNumber", "1A2B3C#ABA");
            AssertAnswers(command, "Platform.Family", "HP Stand-in Family");
            // The Guid and its upper-case text must agree, because GetSystemInfo builds one from
            // the other.
            AssertAnswers(command, "Platform.UUID", new Guid("12345678-9abc-def0-0123-456789abcdef"));
            AssertAnswers(command, "Platform.sUUID", "12345678-9ABC-DEF0-0123-456789ABCDEF");
        }

        [Fact]
        public void Baseboard()
        {
            CommandInformation command = OnStandIn();
            AssertAnswers(command, "Platform.KBCVersion", "KBC Version 33.3A.00");
            AssertAnswers(command, "Platform.MachineID", "880D");
        }

        [Fact]
        public void Enclosure()
        {
            CommandInformation command = OnStandIn();
            AssertAnswers(command, "Platform.IsPortable", true);
            AssertAnswers(command, "Platform.AssetTag", "ASSET-0042");
        }

        [Fact]
        public void Processor()
        {
            AssertAnswers(OnStandIn(), "Platform.ProcessorName", "Stand-in Processor @ 2.60GHz");
        }

        [Fact]
        public void OnboardDevices()
        {
            CommandInformation command = OnStandIn();
            AssertAnswers(command, "Platform.UMAMemory", 512u);
            AssertAnswers(command, "Platform.UMAMemoryStr", "Onboard UMA Video 512MB");
        }

        [Fact]
        public void PhysicalMemory()
        {
            AssertAnswers(OnStandIn(), "Platform.TotalMemory", 40960u);
        }

        #endregion

        #region Errors and rules the stand-in does not reach

        [Fact]
        public void UnknownNameAndUnreadableTableAnswerCodes()
        {
            // A name in no property list answers UnknownCommand and leaves dataOut null.
            Assert.Equal(enReturnCode.UnknownCommand, OnStandIn().Get("Platform.NoSuchThing", out object dataOut));
            Assert.Null(dataOut);

            // Building on a path with no file is expected not to throw; the failure shows up only
            // as Error from Get, with no data.
            CommandInformation command = OnTableFile(Path.Combine(AppContext.BaseDirectory, "no-such-table"));
            Assert.Equal(enReturnCode.Error, command.Get("Platform.BIOSVendor", out dataOut));
            Assert.Null(dataOut);
        }

        [Theory]
        [InlineData("Q78 01.09.01", "01.09.01")]
        [InlineData("F.21", "F.21")]
        public void BiosVersionShortWithoutVer(string sVersion, string sShort)
        {
            // Formatted bytes 0 and 1 leave the vendor empty and make string 1 the version; both
            // cases expect the last space-separated word, or the whole string when it has no
            // space.
            AssertAnswers(OnMadeTable(Structure(0, new byte[] { 0, 1 }, sVersion)), "Platform.BIOSVersionShort", sShort);
        }

        [Fact]
        public void Type10VideoMemorySizesInKBOrUnknownAndMissingStructure()
        {
            CommandInformation command = OnMadeTable(
                Structure(10, new byte[] { 0x85, 1, 0x83, 2 }, "LAN", "Video 256 MB"),
                Structure(17, new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 0x00, 0x04 }),   // 1024 MB
                Structure(17, new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 0x00, 0x88 }),   // bit 15: 2048 KB
                Structure(17, new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 0xFF, 0xFF }));  // unknown
            // The first pair is type 5 (0x85 with bit 7 cleared), so the second pair, type 3,
            // supplies string 2.
            AssertAnswers(command, "Platform.UMAMemoryStr", "Video 256 MB");
            AssertAnswers(command, "Platform.UMAMemory", 256u);
            // 1048576 KB plus 2048 KB, with the 0xFFFF device skipped, makes 1050624 KB, or 1026
            // MB.
            AssertAnswers(command, "Platform.TotalMemory", 1026u);
            // The table has no type 0 structure, so the vendor is read from an empty structure as
            // string.Empty.
            AssertAnswers(command, "Platform.BIOSVendor", string.Empty);
        }

        #endregion
    }
}
