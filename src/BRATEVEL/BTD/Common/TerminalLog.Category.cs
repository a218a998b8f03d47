#region Using Directives

using System;

#endregion

namespace BRATEVEL.BTD.Common
{

    /// <summary>
    /// Defines Terminal Log Categories.
    /// </summary>
    public class TerminalLog
    {

        /// <summary>
        /// Defines Terminal Log Categories.
        /// </summary>
        [Flags]
        public enum LogCategories
        {
            /// <summary>
            /// None
            /// </summary>
            None = 0x00,
            /// <summary>
            /// General log category
            /// </summary>
            General = 0x01,
            /// <summary>
            /// Logging error
            /// </summary>
            LoggingError = 0x02,

            /// <summary>
            /// Tx Command
            /// </summary>
            TxCommand = 0x0004,
            /// <summary>
            /// RX Command
            /// </summary>
            RxCommand = 0x0008,
            /// <summary>
            /// Terminal Command
            /// </summary>
            TerminalCommand = 0x0010,
            /// <summary>
            /// Terminal Response
            /// </summary> 
            TerminalResponse = 0x0020,
            /// <summary>
            /// Terminal other
            /// </summary>
            TerminalOther = 0x0040,

            /// <summary>
            /// Local command
            /// </summary>
            LocalCommand = 0x0080,

            /// <summary>
            /// All log types
            /// </summary>
            All = 0xFFFF,
            /// <summary>
            /// All but logging
            /// </summary>
            AllButLogging = 0xFFFD
        }
    }
}
