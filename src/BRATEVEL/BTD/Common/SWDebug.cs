#region Using Directives

using System;

#endregion

namespace BRATEVEL.BTD.Common
{

    /// <summary>
    /// Defines SW Debug Log Categories.
    /// </summary>
    internal class SwDebug
    {
        /// <summary>
        /// Defines SW Debug Log Categories.
        /// </summary>
        [Flags]
        public enum LogCategories
        {
            /// <summary>
            /// None
            /// </summary>
            None = 0x0000,    // No log
            /// <summary>
            /// General log category
            /// </summary>
            General = 0x0001,    // general debug
            /// <summary>
            /// Logging error
            /// </summary>
            LoggingError = 0x0002,    // logging error

            /// <summary>
            /// Command decode error
            /// </summary>
            CommandDecodeError = 0x0004,    // error in a command to the server

            /// <summary>
            /// Server IO error
            /// </summary>
            ServerIOError = 0x0008,    // error in server send/receives outside a command

            /// <summary>
            /// Server rx command
            /// </summary>
            ServerRx = 0x0010,   // received command from client
            /// <summary>
            /// Server tx command
            /// </summary>
            ServerTx = 0x0020,    // sent command to client
                                  /// <summary>
                                  /// Server information
                                  /// </summary>
            ServerInfo = 0x0040,    // server info from server object

            /// <summary>
            /// Server terminal data received
            /// </summary>
            ServerRxTerminal = 0x0080,    // terminal data from ui
            /// <summary>
            /// Server terminal data sent
            /// </summary>
            ServerTxTerminal = 0x0100,    // terminal data to ui

            /// <summary>
            /// Informational message
            /// </summary>
            Info = 0x0200,    // command info - Has local, information e.g. Causes a start or a stop
            /// <summary>
            /// Disk log of maintenance activity
            /// </summary>
            LoggingMaintenance = 0x0400,    // log maintenance
            /// <summary>
            /// Initialisation exception
            /// </summary>
            InitialisationError = 0x0800,    // Initialisation Exception
            /// <summary>
            /// Database error
            /// </summary>
            DBError = 0x1000,
            /// <summary>
            /// Unexpected error
            /// </summary>
            UnhandledError = 0x2000,

            /// <summary>
            /// All log types
            /// </summary>
            All = 0xFFFF,
            /// <summary>
            /// All but the logging error and the server terminal data
            /// </summary>
            AllButLogging = 0xFE7D,
         }
    }
}
