using System;
using System.Windows.Forms;

namespace BRATEVEL.BTD.Common
{
    /// <summary>
    /// Module Information class
    ///     contains the module information fields
    /// </summary>
    public class ModuleInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Version"></param>
        /// <param name="SerialNumber"></param>
        /// <param name="BuildDate"></param>
        /// <param name="PartNumber"></param>
        public ModuleInfo(string Version, string SerialNumber, string BuildDate, string PartNumber)
        {
            // The fields are public and not readonly, so the entries of the shared static
            // ModuleInfos array can be changed in place even though the array reference itself is
            // readonly.
            this.Version = Version;
            this.SerialNumber = SerialNumber;
            this.BuildDate = BuildDate;
            this.PartNumber = PartNumber;
        }

        /// <summary>
        /// The Version string
        /// </summary>
        public string Version;
        /// <summary>
        /// The Serial Number string
        /// </summary>
        public string SerialNumber;
        /// <summary>
        /// The Build Date string
        /// </summary>
        public string BuildDate;
        /// <summary>
        /// The Part Number string
        /// </summary>
        public string PartNumber;

        /// <summary>
        /// to decrypt flags
        /// </summary>
        public const string ModInfoNotApplicable = "N/A";
        /// <summary>
        /// to decrypt flags
        /// </summary>
        public const string ModInfoNotPresent = "N/P";
        /// <summary>
        /// to decrypt flags
        /// </summary>
        public const string ModInfoClientNotCollected = "CN/C";
        /// <summary>
        /// to decrypt flags
        /// </summary>
        public const string ModInfoServerNotCollected = "SN/C";
        /// <summary>
        /// to decrypt flags
        /// </summary>
        public const string ModInfoBSNotCollected = "BN/C";

        /// <summary>
        /// Checks if the returned value is waiting for info to be collected over comms
        /// </summary>
        /// <param name="ReturnedVal"></param>
        /// <returns></returns>
        public static bool ModuleInfoWaiting(string ReturnedVal)
        {
            // Only the three "not collected" markers (client, server and base station) count as
            // waiting. N/A, N/P, a real value, an empty string and null all give false; a null
            // string switch falls to default.
            bool ret;

            switch (ReturnedVal)
            {
                case ModInfoNotApplicable:
                    ret = false;
                    break;
                case ModInfoNotPresent:
                    ret = false;
                    break;
                // The client, server and base station "not collected" markers all mean the value
                // is still to come over comms.
                case ModInfoClientNotCollected:
                    ret = true;
                    break;
                case ModInfoServerNotCollected:
                    ret = true;
                    break;
                case ModInfoBSNotCollected:
                    ret = true;
                    break;
                default:
                    ret = false;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Module infos
        /// </summary>
        public static readonly ModuleInfo[] ModuleInfos =
        {
            new ModuleInfo("", "", "", ""),                // Base Station   // Ser from BS by comms on termial
            new ModuleInfo("", "N/A", "", ""),             // UI and Comms
            new ModuleInfo("", "", "", ""),             // BCB from Base Station via comms on terminal
            new ModuleInfo("", "", "", ""),             // WA from Base Station via comms on terminal
            new ModuleInfo("", "N/A", "N/A", "N/A"),       // DF
            new ModuleInfo("N/A", "N/A", "N/A", "N/A"),    // RM N/A - fitted by assembled Base SW
            new ModuleInfo("", "N/A", "", ""),             // FPGA   from Base Station via comms on terminal - Serial Number not applicable
            new ModuleInfo("N/A", "N/A", "", ""),           // DFPIC1 N/A - fitted by assembled Base SW - build date from Base Station comms by comms on terminal
        };

        /// <summary>
        /// Module IDs
        /// </summary>
        public enum InfoModuleIDs
        {
            /// <summary>
            /// Base Station
            /// </summary>
            BS = 0,
            /// <summary>
            /// Client
            /// </summary>
            UICS = 1,
            /// <summary>
            /// BCB
            /// </summary>
            BCB = 2,
            /// <summary>
            /// WA
            /// </summary>
            WAS = 3,
            /// <summary>
            /// DF
            /// </summary>
            DF = 4,
            /// <summary>
            /// RM
            /// </summary>
            RM = 5,
            /// <summary>
            /// FPGA
            /// </summary>
            FPGA = 6,
            /// <summary>
            /// DFPIC1
            /// </summary>
            DFPIC1 = 7,
            /// <summary>
            /// RF sample data, the last module ID
            /// </summary>
            RFSampledata = 8
        }

        /// <summary>
        /// Base station modules
        /// </summary>
        public enum BSModules
        {
            /// <summary>
            /// Base station main module, whose serial number the activation code is for
            /// </summary>
            BSMain = (int)InfoModuleIDs.BS
        }
    }

    /// <summary>
    /// The modules the About dialog shows, as indexes into ModuleInfo.ModuleInfos
    /// </summary>
    public enum ModuleIndex
    {
        /// <summary>
        /// These must equal the InfoModuleIDs values because they index ModuleInfos: 0 is the base
        /// station entry and 1 the UI and comms entry. ModuleInfos holds eight entries (0 to 7), so
        /// RFSampledata (8) has no entry there.
        /// </summary>
        miBTD = (int)ModuleInfo.InfoModuleIDs.BS,
        miServer = (int)ModuleInfo.InfoModuleIDs.UICS
    }
}
