/*
 * Answers read-only platform queries such as BIOS version, model name, serial number, memory size
 * and processor name from SMBIOS records. InitPropertyGetList first runs InitGet, which creates
 * the reader and one empty record per SMBIOS structure type, and then registers each query name
 * with the name of the private handler that answers it. Each handler reads its record from the
 * reader on first use only. It then picks the requested field by the exact query name and logs the
 * value. The records are static, so they are shared by every instance, and each run of InitGet
 * clears the cached state for all of them.
 */
namespace CaslSmBios
{
    #region Usings

    using hpCasl;
    using System;

    #endregion

    /// <summary>
    /// <description>Command class.</description>
    /// </summary>
    /// <remarks>Core elements</remarks>
    public class CommandInformation : hpCasl.Command
    {
        #region Variable Declaration

        /// <summary>
        /// Reader created in InitGet. Each handler's first fetch goes through it to fill the
        /// matching static record.
        /// </summary>
        private hpSMBIOS m_smBIOS;
        /// <summary>
        /// Stays Fail until InitPropertyGetList stores the result of InitGet here. Every handler
        /// starts from this code and only looks at the query name when it is Success. A handler
        /// called before initialisation therefore returns Fail, and one called after a failed
        /// initialisation returns Error, without setting any value.
        /// </summary>
        private hpCasl.enReturnCode m_eRetCodeInit = hpCasl.enReturnCode.Fail;
        /// <summary>
        /// Static, so this record and its bUseCachedData flag are shared by all instances of the
        /// class. The first handler call on any instance fills it, and later calls reuse it until
        /// InitGet runs again and replaces it.
        /// </summary>
        public static hpSMBIOS.BIOSINFO_TYPE_0 m_smBIOSInfoType0;
        public static hpSMBIOS.SYSTEMINFO_TYPE_1 m_smBIOSSystemInfoType1;
        public static hpSMBIOS.BASEBOARDINFO_TYPE_2 m_smBIOSBaseboardInfoType2;
        public static hpSMBIOS.SYSTEMENCLOSUREINFO_TYPE_3 m_smBIOSSystemClosureInfoType3;
        public static hpSMBIOS.PROCESSORINFO_TYPE_4 m_smBIOSProcessorInfoType4;
        public static hpSMBIOS.ONBOARD_DEVICES_INFO_TYPE_10 m_smBIOSOnBoardDevInfoType10_41;
        public static hpSMBIOS.MEMORYDEVICE_TYPE_17 m_smBIOSMemoryDeviceInfoType17;

        #endregion

        #region Methods

        /// <summary>
        /// Creates the reader and all seven records, with each record marked as not yet read.
        /// Returns Success only when all eight allocations succeed. Any exception is logged and
        /// turns the result into Error, but the remaining steps still run.
        /// </summary>
        private enReturnCode InitGet()
        {
            Global.log.TraceIn();
            enReturnCode eRetCode = enReturnCode.Success;

            // Each allocation has its own try block, so one failure does not leave the later
            // records unassigned. Only the combined result shows that something failed.
            try
            {
                m_smBIOS = new hpSMBIOS();
            }
            catch (Exception exc)
            {
                Global.log.Error(exc.Message);
                eRetCode = enReturnCode.Error;
            }

            try
            {
                m_smBIOSInfoType0 = new hpSMBIOS.BIOSINFO_TYPE_0();
                // A false flag makes the next InformationBios call read fresh data instead of
                // reusing what an earlier instance fetched into this shared field.
                m_smBIOSInfoType0.bUseCachedData = false;
            }
            catch (Exception exc)
            {
                Global.log.Error(exc.Message);
                eRetCode = enReturnCode.Error;
            }

            try
            {
                m_smBIOSSystemInfoType1 = new hpSMBIOS.SYSTEMINFO_TYPE_1();
                m_smBIOSSystemInfoType1.bUseCachedData = false;
            }
            catch (Exception exc)
            {
                Global.log.Error(exc.Message);
                eRetCode = enReturnCode.Error;
            }

            try
            {
                m_smBIOSBaseboardInfoType2 = new hpSMBIOS.BASEBOARDINFO_TYPE_2();
                m_smBIOSBaseboardInfoType2.bUseCachedData = false;
            }
            catch (Exception exc)
            {
                Global.log.Error(exc.Message);
                eRetCode = enReturnCode.Error;
            }

            try
            {
                m_smBIOSSystemClosureInfoType3 = new hpSMBIOS.SYSTEMENCLOSUREINFO_TYPE_3();
                m_smBIOSSystemClosureInfoType3.bUseCachedData = false;
            }
            catch (Exception exc)
            {
                Global.log.Error(exc.Message);
                eRetCode = enReturnCode.Error;
            }

            try
            {
                m_smBIOSProcessorInfoType4 = new hpSMBIOS.PROCESSORINFO_TYPE_4();
                m_smBIOSProcessorInfoType4.bUseCachedData = false;
            }
            catch (Exception exc)
            {
                Global.log.Error(exc.Message);
                eRetCode = enReturnCode.Error;
            }

            try
            {
                // The record type is ONBOARD_DEVICES_INFO_TYPE_10. InformationOnBoardDev fills it
                // through GetOnBoardDevicesInfo.
                m_smBIOSOnBoardDevInfoType10_41 = new hpSMBIOS.ONBOARD_DEVICES_INFO_TYPE_10();
                m_smBIOSOnBoardDevInfoType10_41.bUseCachedData = false;
            }
            catch (Exception exc)
            {
                Global.log.Error(exc.Message);
                eRetCode = enReturnCode.Error;
            }

            try
            {
                // Last of the eight steps. Whatever happened above, eRetCode now holds Success or
                // Error and is not overwritten afterwards.
                m_smBIOSMemoryDeviceInfoType17 = new hpSMBIOS.MEMORYDEVICE_TYPE_17();
                m_smBIOSMemoryDeviceInfoType17.bUseCachedData = false;
            }
            catch (Exception exc)
            {
                Global.log.Error(exc.Message);
                eRetCode = enReturnCode.Error;
            }

            // The returned code becomes m_eRetCodeInit, which gates every handler below.
            Global.log.TraceOut("eRetCode: {0}", eRetCode);
            return eRetCode;
        }

        /// <summary>
        /// <description>Information.Bios Command Handler</description>
        /// <param name="sCommandName">Command name</param>
        /// <param name="dataOut">Data Out</param>
        /// <returns>enReturnCode</returns>"
        /// </summary>
        private enReturnCode InformationBios(string sCommandName, out object dataOut)
        {
            // Answers BIOS queries from the type 0 record. The base class reaches this method
            // through the handler name string "InformationBios" registered in InitPropertyGetList,
            // not through a direct call.
            Global.log.TraceIn();

            // Copies the initialisation result. Only Success lets the switch run. Any other code
            // is returned unchanged, and dataOut stays null.
            enReturnCode eRetCode = m_eRetCodeInit;
            dataOut = null;
            string sTemp;

            // Retriving BIOS information only once
            if (m_smBIOSInfoType0.bUseCachedData == false)
            {
                // The fetch happens before the status check, so it runs even when initialisation
                // did not succeed. The flag is set only after GetBIOSInfo returns. If that call
                // throws, nothing here catches it, the flag stays false, and the next call tries
                // again.
                m_smBIOS.GetBIOSInfo(ref m_smBIOSInfoType0);
                m_smBIOSInfoType0.bUseCachedData = true;
            }

            if (eRetCode == enReturnCode.Success)
            {
                sTemp = string.Empty;

                // The match is exact and case-sensitive. Any other name, including null, falls to
                // default and yields UnknownCommand with dataOut left null.
                switch (sCommandName)
                {
                    case "Platform.BIOSVersionLong":
                        dataOut = m_smBIOSInfoType0.sBIOSVersion;
                        break;
                    case "Platform.BIOSReleaseDate":
                        dataOut = m_smBIOSInfoType0.sReleaseDate;
                        break;
                    case "Platform.BIOSVendor":
                        dataOut = m_smBIOSInfoType0.sVendor;
                        break;
                    case "Platform.IsTablet":
                        // True when bit 0x80000 of uiCharacteristics2 is set. The result is boxed
                        // as a bool, matching the Boolean type registered for Platform.IsTablet.
                        dataOut = ((m_smBIOSInfoType0.uiCharacteristics2 & 0x80000) != 0);
                        break;
                    case "Platform.BIOSVersionShort":
                        {
                            // Keeps only the text after "Ver.". For "ABC Ver. 1.02", indVer is 4,
                            // so Substring(8) gives " 1.02", which trims to "1.02".
                            int indVer = m_smBIOSInfoType0.sBIOSVersion.IndexOf("Ver.");
                            // The test is > 0, not >= 0. A string that starts with "Ver." takes
                            // the space fallback instead. "Ver. 1.0" splits at the space at index
                            // 4 and still gives "1.0".
                            if (indVer > 0)
                            {
                                dataOut = m_smBIOSInfoType0.sBIOSVersion.Substring(indVer + 4).Trim();
                            }
                            else
                            {
                                // Fallback: returns everything after the first space, trimmed. For
                                // "XYZ 01.23" that is "01.23". With no space, the whole string is
                                // returned trimmed.
                                int indSpace = m_smBIOSInfoType0.sBIOSVersion.IndexOf(" ");
                                dataOut = (indSpace >= 0 ? m_smBIOSInfoType0.sBIOSVersion.Substring(indSpace) : m_smBIOSInfoType0.sBIOSVersion).Trim();
                            }
                        }
                        break;
                    default:
                        // Unknown names leave dataOut null and skip the log line below.
                        eRetCode = enReturnCode.UnknownCommand;
                        break;
                }

                // Write on Log if correct
                if (eRetCode != enReturnCode.UnknownCommand)
                {
                    // Builds the log line from the query name with dots replaced by spaces. For
                    // example, "Platform.BIOSVendor" with value V gives "Platform BIOSVendor value
                    // [ V ]".
                    sTemp = sCommandName.Replace(".", " ");
                    sTemp = sTemp + " value [ " + dataOut.ToString() + " ]";
                    Global.log.Verbose(sTemp);
                }
            }

            // Returns Success for a matched query, UnknownCommand for an unmatched one, or the
            // unchanged initialisation code.
            Global.log.TraceOut("eRetCode: {0}", eRetCode);
            return eRetCode;
        }

        /// <summary>
        /// <description>Information.SystemInfo Command Handler</description>
        /// <param name="sCommandName">Command name</param>
        /// <param name="dataOut">Data Out</param>
        /// <returns>enReturnCode</returns>"
        /// </summary>
        private enReturnCode InformationSystem(string sCommandName, out object dataOut)
        {
            // Answers system queries (manufacturer, model, serial, SKU, family, UUID) from the
            // type 1 record. It is registered under the handler name "InformationSystem".
            Global.log.TraceIn();

            // Same gate as in InformationBios: the switch runs only when InitGet returned Success.
            enReturnCode eRetCode = m_eRetCodeInit;
            dataOut = null;

            // Retriving SYSTEM information only once
            if (m_smBIOSSystemInfoType1.bUseCachedData == false)
            {
                // Reads the type 1 record on first use only. Later calls on any instance reuse the
                // shared static record until InitGet resets the flag.
                m_smBIOS.GetSystemInfo(ref m_smBIOSSystemInfoType1);
                m_smBIOSSystemInfoType1.bUseCachedData = true;
            }

            if (eRetCode == enReturnCode.Success)
            {
                string sTemp = string.Empty;

                // Exact, case-sensitive match. Each case copies one field of the type 1 record
                // into dataOut.
                switch (sCommandName)
                {
                    case "Platform.Manufacturer":
                        dataOut = m_smBIOSSystemInfoType1.sManufacturer;
                        break;
                    case "Platform.ModelName":
                        dataOut = m_smBIOSSystemInfoType1.sProductName;
                        break;
                    case "Platform.SerialNumber":
                        dataOut = m_smBIOSSystemInfoType1.sSerialNumber;
                        break;
                    case "Platform.SKUNumber":
                        dataOut = m_smBIOSSystemInfoType1.sSKUNumber;
                        break;
                    case "Platform.Family":
                        dataOut = m_smBIOSSystemInfoType1.sFamily;
                        break;
                    case "Platform.UUID":
                        // Two queries expose the UUID. "Platform.UUID" returns guidUUID and is
                        // registered as System.Guid. "Platform.sUUID" returns the sUUID field and
                        // is registered as System.String.
                        dataOut = m_smBIOSSystemInfoType1.guidUUID;
                        break;
                    case "Platform.sUUID":
                        dataOut = m_smBIOSSystemInfoType1.sUUID;
                        break;
                    default:
                        eRetCode = enReturnCode.UnknownCommand;
                        break;
                }

                // Write on Log if correct
                if (eRetCode != enReturnCode.UnknownCommand)
                {
                    // The same log format as the other handlers, so every successful query leaves
                    // one verbose line naming the query and its value.
                    sTemp = sCommandName.Replace(".", " ");
                    sTemp = sTemp + " value [ " + dataOut.ToString() + " ]";
                    Global.log.Verbose(sTemp);
                }
            }

            Global.log.TraceOut("eRetCode: {0}", eRetCode);
            return eRetCode;
        }

        /// <summary>
        /// <description>Information.BaseboardInfo Command Handler</description>
        /// <param name="sCommandName">Command name</param>
        /// <param name="dataOut">Data Out</param>
        /// <returns>enReturnCode</returns>"
        /// </summary>
        private enReturnCode InformationBaseboard(string sCommandName, out object dataOut)
        {
            // Answers baseboard queries from the type 2 record. "Platform.KBCVersion" reads the
            // board's sVersion, and "Platform.MachineID" reads sProduct.
            Global.log.TraceIn();
            enReturnCode eRetCode = m_eRetCodeInit;
            dataOut = null;

            // Retriving BASEBOARD information only once
            if (m_smBIOSBaseboardInfoType2.bUseCachedData == false)
            {
                // Fetched once and cached in the shared static record. The flag is set only after
                // GetBaseBoardInfo returns.
                m_smBIOS.GetBaseBoardInfo(ref m_smBIOSBaseboardInfoType2);
                m_smBIOSBaseboardInfoType2.bUseCachedData = true;
            }

            if (eRetCode == enReturnCode.Success)
            {
                string sTemp = string.Empty;
                // Only two names are handled here. Any other name returns UnknownCommand even when
                // it is registered for a different handler.
                switch (sCommandName)
                {
                    case "Platform.KBCVersion":
                        dataOut = m_smBIOSBaseboardInfoType2.sVersion;
                        break;
                    case "Platform.MachineID":
                        dataOut = m_smBIOSBaseboardInfoType2.sProduct;
                        break;
                    default:
                        eRetCode = enReturnCode.UnknownCommand;
                        break;
                }

                // Write on Log if correct
                if (eRetCode != enReturnCode.UnknownCommand)
                {
                    sTemp = sCommandName.Replace(".", " ");
                    sTemp = sTemp + " value [ " + dataOut.ToString() + " ]";
                    Global.log.Verbose(sTemp);
                }
            }

            Global.log.TraceOut("eRetCode: {0}", eRetCode);
            return eRetCode;
        }

        /// <summary>
        /// <description>Information.SystemEnclosureInfo Command Handler</description>
        /// <param name="sCommandName">Command name</param>
        /// <param name="dataOut">Data Out</param>
        /// <returns>enReturnCode</returns>"
        /// </summary>
        private enReturnCode InformationSystemEnclosure(string sCommandName, out object dataOut)
        {
            // Answers enclosure queries from the type 3 record, under the handler name
            // "InformationSystemEnclosure".
            Global.log.TraceIn();
            enReturnCode eRetCode = m_eRetCodeInit;
            dataOut = null;

            // Retriving System Enclosure information only once
            if (m_smBIOSSystemClosureInfoType3.bUseCachedData == false)
            {
                // Fills the type 3 record on the first enclosure query and marks it cached for all
                // instances.
                m_smBIOS.GetSystemEnclosureInfo(ref m_smBIOSSystemClosureInfoType3);
                m_smBIOSSystemClosureInfoType3.bUseCachedData = true;
            }

            if (eRetCode == enReturnCode.Success)
            {
                string sTemp = string.Empty;

                switch (sCommandName)
                {
                    case "Platform.IsPortable":
                        // True only when eEnclosureType equals exactly 10. Any other enclosure
                        // value gives false, boxed as a bool to match the Boolean registered for
                        // Platform.IsPortable.
                        dataOut = (m_smBIOSSystemClosureInfoType3.eEnclosureType == 10);
                        break;

                    case "Platform.AssetTag":
                        // Returns the asset tag text unchanged, with no trimming, unlike the short
                        // BIOS version.
                        dataOut = m_smBIOSSystemClosureInfoType3.sAssetTag;
                        break;

                    default:
                        eRetCode = enReturnCode.UnknownCommand;
                        break;
                }

                // Write on Log if correct
                if (eRetCode != enReturnCode.UnknownCommand)
                {
                    sTemp = sCommandName.Replace(".", " ");
                    sTemp = sTemp + " value [ " + dataOut.ToString() + " ]";
                    Global.log.Verbose(sTemp);
                }
            }

            Global.log.TraceOut("eRetCode: {0}", eRetCode);
            return eRetCode;
        }

        /// <summary>
        /// <description>Information.ProcessorInfo Command Handler</description>
        /// <param name="sCommandName">Command name</param>
        /// <param name="dataOut">Data Out</param>
        /// <returns>enReturnCode</returns>"
        /// </summary>
        private enReturnCode InformationProcessor(string sCommandName, out object dataOut)
        {
            // Answers the single processor query from the type 4 record, under the handler name
            // "InformationProcessor".
            Global.log.TraceIn();
            enReturnCode eRetCode = m_eRetCodeInit;
            dataOut = null;

            // Retriving Processor information only once
            if (m_smBIOSProcessorInfoType4.bUseCachedData == false)
            {
                // Fetched on the first processor query. Later calls reuse the cached record until
                // InitGet runs again.
                m_smBIOS.GetProcessorInfo(ref m_smBIOSProcessorInfoType4);
                m_smBIOSProcessorInfoType4.bUseCachedData = true;
            }

            if (eRetCode == enReturnCode.Success)
            {
                string sTemp = string.Empty;

                switch (sCommandName)
                {
                    case "Platform.ProcessorName":
                        // The processor name comes from the record's sProcessorVersion field.
                        dataOut = m_smBIOSProcessorInfoType4.sProcessorVersion;
                        break;

                    default:
                        eRetCode = enReturnCode.UnknownCommand;
                        break;
                }

                // Write on Log if correct
                if (eRetCode != enReturnCode.UnknownCommand)
                {
                    sTemp = sCommandName.Replace(".", " ");
                    sTemp = sTemp + " value [ " + dataOut.ToString() + " ]";
                    Global.log.Verbose(sTemp);
                }
            }

            Global.log.TraceOut("eRetCode: {0}", eRetCode);
            return eRetCode;
        }

        /// <summary>
        /// <description>Information.OnBoard Devices Command Handler</description>
        /// <param name="sCommandName">Command name</param>
        /// <param name="dataOut">Data Out</param>
        /// <returns>enReturnCode</returns>"
        /// </summary>
        private enReturnCode InformationOnBoardDev(string sCommandName, out object dataOut)
        {
            // Answers the two UMA video memory queries from the record filled by
            // GetOnBoardDevicesInfo.
            Global.log.TraceIn();
            enReturnCode eRetCode = m_eRetCodeInit;
            dataOut = null;

            // Retriving OnBoard information only once
            if (m_smBIOSOnBoardDevInfoType10_41.bUseCachedData == false)
            {
                // Fills the onboard device record once. Both UMA queries then read the same cached
                // data.
                m_smBIOS.GetOnBoardDevicesInfo(ref m_smBIOSOnBoardDevInfoType10_41);
                m_smBIOSOnBoardDevInfoType10_41.bUseCachedData = true;
            }

            if (eRetCode == enReturnCode.Success)
            {
                string sTemp = string.Empty;

                switch (sCommandName)
                {
                    case "Platform.UMAMemory":
                        // "Platform.UMAMemory" returns unUmaVideoMemory and is registered as
                        // UInt32. "Platform.UMAMemoryStr" below returns usUMAVideoMemory and is
                        // registered as String.
                        dataOut = m_smBIOSOnBoardDevInfoType10_41.unUmaVideoMemory;
                        break;

                    case "Platform.UMAMemoryStr":
                        dataOut = m_smBIOSOnBoardDevInfoType10_41.usUMAVideoMemory;
                        break;

                    default:
                        eRetCode = enReturnCode.UnknownCommand;
                        break;
                }

                // Write on Log if correct
                if (eRetCode != enReturnCode.UnknownCommand)
                {
                    sTemp = sCommandName.Replace(".", " ");
                    sTemp = sTemp + " value [ " + dataOut.ToString() + " ]";
                    Global.log.Verbose(sTemp);
                }
            }

            Global.log.TraceOut("eRetCode: {0}", eRetCode);
            return eRetCode;
        }

        /// <summary>
        /// <description>Information.Physical Memory Command Handler</description>
        /// <param name="sCommandName">Command name</param>
        /// <param name="dataOut">Data Out</param>
        /// <returns>enReturnCode</returns>"
        /// </summary>
        private enReturnCode InformationMemory(string sCommandName, out object dataOut)
        {
            // Answers the total memory query from the type 17 record filled by
            // GetPhysicalMemoryInfo.
            Global.log.TraceIn();
            enReturnCode eRetCode = m_eRetCodeInit;
            dataOut = null;

            // Retriving Memory information only once
            if (m_smBIOSMemoryDeviceInfoType17.bUseCachedData == false)
            {
                // Read on the first memory query only. The flag is set after the call returns, so
                // a throwing call leaves it false.
                m_smBIOS.GetPhysicalMemoryInfo(ref m_smBIOSMemoryDeviceInfoType17);
                m_smBIOSMemoryDeviceInfoType17.bUseCachedData = true;
            }

            if (eRetCode == enReturnCode.Success)
            {
                string sTemp = string.Empty;

                switch (sCommandName)
                {
                    case "Platform.TotalMemory":
                        // Returns unTotalMemory. Platform.TotalMemory is registered as
                        // System.UInt32.
                        dataOut = m_smBIOSMemoryDeviceInfoType17.unTotalMemory;
                        break;

                    default:
                        eRetCode = enReturnCode.UnknownCommand;
                        break;
                }

                // Write on Log if correct
                if (eRetCode != enReturnCode.UnknownCommand)
                {
                    sTemp = sCommandName.Replace(".", " ");
                    sTemp = sTemp + " value [ " + dataOut.ToString() + " ]";
                    Global.log.Verbose(sTemp);
                }
            }

            Global.log.TraceOut("eRetCode: {0}", eRetCode);
            return eRetCode;
        }

        /// <summary>
        /// <description>
        /// Initialize base class property list.  The property list contains all the command supported by
        /// the class.
        /// </description>
        /// </summary>
        protected override void InitPropertyGetList()
        {
            // Builds the list of readable queries. Each entry pairs a query name and its result
            // type with the name of the handler above that answers it.
            Global.log.TraceIn();

            // InitGet runs first and its result gates every handler, because each handler copies
            // m_eRetCodeInit as its starting status. The registrations below happen whether or not
            // it succeeded.
            m_eRetCodeInit = InitGet();

            // The handler is given by name as a string, so renaming a handler method also requires
            // changing every matching string here. The compiler does not check these strings.
            m_propertyGetList.Add(new Property("Platform.BIOSVersionLong",               //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationBios",       //sHandlerName
                                                        false));                        //blIO

            m_propertyGetList.Add(new Property("Platform.BIOSReleaseDate",               //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationBios",       //sHandlerName
                                                        false));                        //blIO

            m_propertyGetList.Add(new Property("Platform.BIOSVendor",                    //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationBios",       //sHandlerName
                                                        false));                        //blIO

            m_propertyGetList.Add(new Property("Platform.Manufacturer",                  //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationSystem",       //sHandlerName
                                                        false));                        //blIO

            m_propertyGetList.Add(new Property("Platform.ModelName",                     //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationSystem",       //sHandlerName
                                                        false));                        //blIO

            m_propertyGetList.Add(new Property("Platform.SKUNumber",                     //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationSystem",       //sHandlerName
                                                        false));                        //blIO

            m_propertyGetList.Add(new Property("Platform.Family",                        //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationSystem",       //sHandlerName
                                                        false));                        //blIO

            m_propertyGetList.Add(new Property("Platform.SerialNumber",                  //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationSystem",       //sHandlerName
                                                        false));                        //blIO

            // Registered separately from the other BIOS strings but served by the same handler,
            // which derives it from sBIOSVersion.
            m_propertyGetList.Add(new Property("Platform.BIOSVersionShort",              //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationBios",       //sHandlerName
                                                        false));                        //blIO

            m_propertyGetList.Add(new Property("Platform.MachineID",                     //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationBaseboard",  //sHandlerName
                                                        false));                        //blIO

            m_propertyGetList.Add(new Property("Platform.KBCVersion",                    //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationBaseboard",  //sHandlerName
                                                        false));                        //blIO

            // A Boolean query served by InformationBios through a bit test on the type 0 record.
            m_propertyGetList.Add(new Property("Platform.IsTablet",                      //sPropertyName
                                                        typeof(System.Boolean),         //tPropertyType
                                                        "InformationBios",       //sHandlerName
                                                        false));                        //blIO

            // A Boolean query served by InformationSystemEnclosure through the enclosure type
            // comparison.
            m_propertyGetList.Add(new Property("Platform.IsPortable",                    //sPropertyName
                                                        typeof(System.Boolean),         //tPropertyType
                                                        "InformationSystemEnclosure",   //sHandlerName
                                                        false));                        //blIO

            // A UInt32 query. InformationMemory returns unTotalMemory for it.
            m_propertyGetList.Add(new Property("Platform.TotalMemory",                   //sPropertyName
                                                        typeof(System.UInt32),          //tPropertyType
                                                        "InformationMemory",     //sHandlerName
                                                        false));                        //blIO

            // Numeric form of the UMA memory. The string form follows as a separate query on the
            // same handler.
            m_propertyGetList.Add(new Property("Platform.UMAMemory",                     //sPropertyName
                                                        typeof(System.UInt32),          //tPropertyType
                                                        "InformationOnBoardDev", //sHandlerName
                                                        false));                        //blIO

            m_propertyGetList.Add(new Property("Platform.UMAMemoryStr",                  //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationOnBoardDev", //sHandlerName
                                                        false));                        //blIO

            // Processor name, served from the type 4 record.
            m_propertyGetList.Add(new Property("Platform.ProcessorName",                 //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationProcessor",  //sHandlerName
                                                        false));                        //blIO

            m_propertyGetList.Add(new Property("Platform.AssetTag",                      //sPropertyName
                                                        typeof(System.String),          //tPropertyType
                                                        "InformationSystemEnclosure",   //sHandlerName
                                                        false));                        //blIO

            // Registered with System.Guid as its type, while the next entry exposes the same
            // identity as System.String.
            m_propertyGetList.Add(new Property("Platform.UUID",                         //sPropertyName
                                                        typeof(System.Guid),            //tPropertyType
                                                        "InformationSystem",       //sHandlerName
                                                        false));                        //blIO
            m_propertyGetList.Add(new Property("Platform.sUUID",                         //sPropertyName
                                                        typeof(System.String),            //tPropertyType
                                                        "InformationSystem",       //sHandlerName
                                                        false));                        //blIO
            // Every name registered above has a case in the handler it names, so none of them
            // should reach that handler's UnknownCommand branch.
            Global.log.TraceOut();
        }

        /// <summary>
        /// <description>
        /// Initialize base class property list.  The property list contains all the command supported by
        /// the class.
        /// </description>
        /// </summary>
        protected override void InitPropertySetList()
        {
        }

        #endregion
    }
}
