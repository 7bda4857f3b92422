/*
 * Parses a raw SMBIOS table file into structures, each holding its formatted bytes and its
 * strings, and serves field values from them. The constructor reads and splits the whole table
 * once. Each Get method then takes the first structure of its type and copies fields at fixed
 * offsets into the caller's struct. A missing structure, or a field past a structure's length,
 * reads as 0, Guid.Empty or string.Empty, so short tables give defaults rather than errors. The
 * Get methods leave bUseCachedData untouched.
 */
namespace CaslSmBios
{
    #region Usings

    using hpCasl;
    using System;
    using System.Buffers.Binary;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;

    #endregion

    /// <summary>
    /// <description>Reads the machine's raw SMBIOS structure table and fills the structures that the commands read.</description>
    /// </summary>
    public class hpSMBIOS
    {
        #region Structures

        public struct BIOSINFO_TYPE_0
        {
            public bool bUseCachedData;
            public string sVendor;
            public string sBIOSVersion;
            public string sReleaseDate;
            /// <summary>
            /// Filled from the dword at 0x0E, the upper four bytes of the eight-byte BIOS
            /// Characteristics field that starts at 0x0A.
            /// </summary>
            public uint uiCharacteristics2;
        }

        public struct SYSTEMINFO_TYPE_1
        {
            public bool bUseCachedData;
            public string sManufacturer;
            public string sProductName;
            public string sSerialNumber;
            public Guid guidUUID;
            public string sUUID;
            public string sSKUNumber;
            public string sFamily;
        }

        public struct BASEBOARDINFO_TYPE_2
        {
            public bool bUseCachedData;
            public string sProduct;
            public string sVersion;
        }

        public struct SYSTEMENCLOSUREINFO_TYPE_3
        {
            public bool bUseCachedData;
            public byte eEnclosureType;
            public string sAssetTag;
        }

        public struct PROCESSORINFO_TYPE_4
        {
            public bool bUseCachedData;
            public string sProcessorVersion;
        }

        public struct ONBOARD_DEVICES_INFO_TYPE_10
        {
            public bool bUseCachedData;
            public string usUMAVideoMemory;
            public uint unUmaVideoMemory;
        }

        public struct MEMORYDEVICE_TYPE_17
        {
            public bool bUseCachedData;
            public uint unTotalMemory;
        }

        /// <summary>
        /// <description>One structure of the table: its formatted area and its strings.</description>
        /// </summary>
        private class Structure
        {
            public readonly byte bType;
            /// <summary>
            /// The copy starts at the type byte, so offsets count from the structure's start, with
            /// the header at 0x00 to 0x03.
            /// </summary>
            private readonly byte[] m_abFormatted;
            /// <summary>
            /// Strings in table order; a string number n in the formatted area means entry n - 1.
            /// </summary>
            private readonly List<string> m_lstStrings;

            public Structure(byte bType, byte[] abFormatted, List<string> lstStrings)
            {
                this.bType = bType;
                m_abFormatted = abFormatted;
                m_lstStrings = lstStrings;
            }

            public int nLength
            {
                get { return m_abFormatted.Length; }
            }

            public byte GetByte(int nOffset)
            {
                // Each getter returns 0, or Guid.Empty, when the field would run past the
                // formatted area; e.g. GetWord(0x0C) on a 13-byte structure needs 0x0E <= 13 and
                // so gives 0.
                return nOffset < nLength ? m_abFormatted[nOffset] : (byte)0;
            }

            public ushort GetWord(int nOffset)
            {
                return nOffset + 2 <= nLength ? BinaryPrimitives.ReadUInt16LittleEndian(m_abFormatted.AsSpan(nOffset)) : (ushort)0;
            }

            public uint GetDWord(int nOffset)
            {
                return nOffset + 4 <= nLength ? BinaryPrimitives.ReadUInt32LittleEndian(m_abFormatted.AsSpan(nOffset)) : 0;
            }

            public Guid GetGuid(int nOffset)
            {
                // Guid's byte constructor reads the first three fields little-endian and the last
                // eight bytes as they stand.
                return nOffset + 16 <= nLength ? new Guid(m_abFormatted.AsSpan(nOffset, 16)) : Guid.Empty;
            }

            /// <summary>
            /// <description>The string whose 1-based number stands at nOffset; string.Empty for 0 or a missing one.</description>
            /// </summary>
            public string GetString(int nOffset)
            {
                // Example: a byte of 2 picks m_lstStrings[1], the second string.
                int nString = GetByte(nOffset);
                return nString >= 1 && nString <= m_lstStrings.Count ? m_lstStrings[nString - 1] : string.Empty;
            }
        }

        #endregion

        #region Variable Declaration

        private const string s_sTablePath = "/sys/firmware/dmi/tables/DMI";
        private readonly List<Structure> m_lstStructures = new List<Structure>();

        #endregion

        #region Methods

        /// <summary>
        /// <description>Reads the table from CASL_SMBIOS_TABLE, else from the kernel's copy; throws when it can't be read.</description>
        /// </summary>
        public hpSMBIOS()
        {
            Global.log.TraceIn();
            string sPath = Environment.GetEnvironmentVariable("CASL_SMBIOS_TABLE");
            // File.ReadAllBytes throws when the file is missing or unreadable, so no instance
            // exists without a table.
            byte[] abTable = File.ReadAllBytes(string.IsNullOrEmpty(sPath) ? s_sTablePath : sPath);

            // Each structure: type, length, handle, formatted area, then strings ended by an empty one
            int nOffset = 0;
            // Type 127 ends the table and nothing after it is read; four bytes must remain for a
            // header.
            while (nOffset + 4 <= abTable.Length && abTable[nOffset] != 127)
            {
                // The length byte counts header plus formatted area; capping it at the bytes left
                // keeps a truncated table from overrunning the copy.
                int nLength = Math.Min(abTable[nOffset + 1], abTable.Length - nOffset);
                byte[] abFormatted = new byte[nLength];
                Array.Copy(abTable, nOffset, abFormatted, 0, nLength);
                List<string> lstStrings = new List<string>();
                int nString = nOffset + nLength;
                // A zero where a string would begin is the empty string that closes the set.
                while (nString < abTable.Length && abTable[nString] != 0)
                {
                    int nEnd = Array.IndexOf(abTable, (byte)0, nString);
                    // A last string with no NUL runs to the end of the table.
                    nEnd = nEnd < 0 ? abTable.Length : nEnd;
                    lstStrings.Add(Encoding.ASCII.GetString(abTable, nString, nEnd - nString));
                    nString = nEnd + 1;
                }

                m_lstStructures.Add(new Structure(abTable[nOffset], abFormatted, lstStrings));
                // With no strings the set is two zero bytes, so both are skipped; otherwise
                // nString sits on the closing zero. E.g. with strings A and B after a formatted
                // area ending at 100, nString goes 100, 102, 104, and the next structure starts at
                // 105. Either way nOffset grows.
                nOffset = lstStrings.Count == 0 ? nString + 2 : nString + 1;
            }

            Global.log.TraceOut("structures: {0}", m_lstStructures.Count);
        }

        /// <summary>
        /// <description>The first structure of a type, or an empty one when the table has none.</description>
        /// </summary>
        private Structure Find(byte bType)
        {
            // An empty structure stands in for an absent type, so every getter on it yields 0 or
            // string.Empty and callers need no null check.
            return m_lstStructures.Find(structure => structure.bType == bType) ?? new Structure(bType, new byte[0], new List<string>());
        }

        public void GetBIOSInfo(ref BIOSINFO_TYPE_0 biosInfo)
        {
            Global.log.TraceIn();
            Structure structure = Find(0);
            biosInfo.sVendor = structure.GetString(0x04);
            biosInfo.sBIOSVersion = structure.GetString(0x05);
            biosInfo.sReleaseDate = structure.GetString(0x08);
            biosInfo.uiCharacteristics2 = structure.GetDWord(0x0E);
            Global.log.TraceOut();
        }

        public void GetSystemInfo(ref SYSTEMINFO_TYPE_1 systemInfo)
        {
            Global.log.TraceIn();
            Structure structure = Find(1);
            systemInfo.sManufacturer = structure.GetString(0x04);
            systemInfo.sProductName = structure.GetString(0x05);
            systemInfo.sSerialNumber = structure.GetString(0x07);
            // 16 bytes at 0x08; a structure shorter than 0x18 bytes gives Guid.Empty.
            systemInfo.guidUUID = structure.GetGuid(0x08);
            // Example: 12345678-9abc-def0-0123-456789abcdef becomes
            // 12345678-9ABC-DEF0-0123-456789ABCDEF.
            systemInfo.sUUID = systemInfo.guidUUID.ToString().ToUpperInvariant();
            // These sit at 0x19 and 0x1A, so a structure shorter than 0x1B bytes leaves both
            // empty.
            systemInfo.sSKUNumber = structure.GetString(0x19);
            systemInfo.sFamily = structure.GetString(0x1A);
            Global.log.TraceOut();
        }

        public void GetBaseBoardInfo(ref BASEBOARDINFO_TYPE_2 baseboardInfo)
        {
            Global.log.TraceIn();
            Structure structure = Find(2);
            baseboardInfo.sProduct = structure.GetString(0x05);
            baseboardInfo.sVersion = structure.GetString(0x06);
            Global.log.TraceOut();
        }

        public void GetSystemEnclosureInfo(ref SYSTEMENCLOSUREINFO_TYPE_3 enclosureInfo)
        {
            Global.log.TraceIn();
            Structure structure = Find(3);
            enclosureInfo.eEnclosureType = (byte)(structure.GetByte(0x05) & 0x7F);   // bit 7 is the chassis lock
            enclosureInfo.sAssetTag = structure.GetString(0x08);
            Global.log.TraceOut();
        }

        public void GetProcessorInfo(ref PROCESSORINFO_TYPE_4 processorInfo)
        {
            Global.log.TraceIn();
            processorInfo.sProcessorVersion = Find(4).GetString(0x10);
            Global.log.TraceOut();
        }

        /// <summary>
        /// <description>The first onboard video device of the type 10 and type 41 structures, and the MB its text names.</description>
        /// </summary>
        public void GetOnBoardDevicesInfo(ref ONBOARD_DEVICES_INFO_TYPE_10 onBoardInfo)
        {
            Global.log.TraceIn();
            string sVideo = null;
            // Structures are scanned in table order, and the first video device found in either
            // type wins.
            foreach (Structure structure in m_lstStructures)
            {
                if (structure.bType == 10)
                {
                    // Pairs of device type and description string
                    for (int nOffset = 0x04; nOffset + 2 <= structure.nLength && sVideo == null; nOffset += 2)
                    {
                        // Each pair is a device type byte, with bit 7 masked off, and a
                        // description string number; type 3 is video. E.g. bytes 85 01 83 02 skip
                        // the type 5 pair and take string 2.
                        if ((structure.GetByte(nOffset) & 0x7F) == 3)
                        {
                            sVideo = structure.GetString(nOffset + 1);
                        }
                    }
                }
                else if (structure.bType == 41 && (structure.GetByte(0x05) & 0x7F) == 3)
                {
                    // In type 41, 0x05 is the device type and 0x04 the string number of its
                    // reference designation.
                    sVideo = structure.GetString(0x04);
                }

                if (sVideo != null)
                {
                    break;
                }
            }

            onBoardInfo.usUMAVideoMemory = sVideo ?? string.Empty;
            // Takes the first number followed by MB, spaces allowed: "Video 256 MB" gives 256 and
            // "Video 512MB" gives 512; text with no such number gives 0.
            Match match = Regex.Match(onBoardInfo.usUMAVideoMemory, @"(\d+)\s*MB");
            onBoardInfo.unUmaVideoMemory = match.Success ? uint.Parse(match.Groups[1].Value) : 0;
            Global.log.TraceOut();
        }

        /// <summary>
        /// <description>The sum in MB of the sizes of all memory devices.</description>
        /// </summary>
        public void GetPhysicalMemoryInfo(ref MEMORYDEVICE_TYPE_17 memoryInfo)
        {
            Global.log.TraceIn();
            // Summing in KB as ulong keeps KB-sized devices exact and avoids overflow before the
            // final division.
            ulong unTotalKB = 0;
            foreach (Structure structure in m_lstStructures.FindAll(structure => structure.bType == 17))
            {
                // A size of 0 adds nothing, 0xFFFF means unknown and is skipped, and 0x7FFF defers
                // to the extended size at 0x1C.
                ushort unSize = structure.GetWord(0x0C);
                if (unSize == 0x7FFF)
                {
                    unTotalKB += structure.GetDWord(0x1C) * 1024UL;   // Extended Size, in MB
                }
                else if (unSize != 0xFFFF)
                {
                    // E.g. 0x0400 adds 1048576 KB and 0x8800 adds 2048 KB.
                    unTotalKB += (unSize & 0x8000) != 0 ? (ulong)(unSize & 0x7FFF) : unSize * 1024UL;   // bit 15: in KB
                }
            }

            // Truncates to whole MB: 1050624 KB gives 1026.
            memoryInfo.unTotalMemory = (uint)(unTotalKB / 1024);
            Global.log.TraceOut();
        }

        #endregion
    }
}
