using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using System.Windows.Forms;

namespace LW_Client300
{
	public partial class LWClient300 : Form, IFormAlignment, IMessageActions
	{
		/// <summary>
		/// The state of the connection to the server.
		/// </summary>
		public enum AppStates
		{
			DISCONNECTED,
			CONNECTING,
			CONNECTED
		}

		/// <summary>
		/// How the window is restored when it jumps to the front; read from the INI as an int.
		/// </summary>
		private enum BringToFrontStates
		{
			Previous,
			Maximized,
			Normal
		}

		/// <summary>
		/// Which script the administrator tab runs: the diagnostics or the parameters file.
		/// </summary>
		private enum BTDAdminCommandsType
		{
			Diagnostics,
			Parameters
		}

		/// <summary>
		/// The language name, as the culture's native name, whose flash count caption is built
		/// from separate words.
		/// </summary>
		private const string LanguageChinese = "中文";

		/// <summary>
		/// Appended to the caption and the data folder, so several instances can run side by side.
		/// </summary>
		public string InstanceSuffix { get; private set; }

		private static bool AutoLineAdjust;
	}

	/// <summary>
	/// The states of the BTD command sequences.
	/// </summary>
	internal enum RawCommandStates
	{
		Idle,
		WaitingForConfigAfterGetConfig,
		WaitingForConfigAfterSetBTDTime,
		WaitingForConfigAfterSetSCF,
		WaitingForConfigAfterResetFactoryTime,
		WaitingForConfigAfterSetConfig,
		WaitingForConfigAfterResetBTD,
		WaitingForConfigAfterClearBTDWarningAndAlert,
		WaitingForConfigNoAction,
		WaitingForDFOffsetAfterGetDFOffset,
		WaitingForDFOKAfterSetDFOffset,
		WaitingForUserEnteredDFOffset,
		WaitingForDateAndTimeAfterSetBTDTime,
		WaitingForDateAndTimeAfterResetBTDTime,
		WaitingForSelftestAfterGetSelftest,
		WaitingForFinalAckAfterComand,
		EEPromResetWaitingForConfigAfterResetEEPromToFactoryDefaults,
		EEPromResetDelayingAfterResetEEPromToFactoryDefaultsConfig,
		EEPromResetWaitingForConfigAfterRequestConfig,
		FactorySettingsWaitingForConfigAfterSetConfig,
		FactorySettingsWaitingForConfigAfterSetSCF,
		FactorySettingsWaitingForDFOKAfterSetDFOffset,
		FTUWaitingForConfigAfterStopSampling,
		FTUWaitingForConfigAfterSetSCF,
		FTUWaitingForConfigAfterSetConfig,
		FTUWaitingForConfigAfterStartSampling,
		SiteCharWaitingForConfigAfterStopSampling,
		SiteCharWaitingForConfigAfterStartSampling,
		SiteCharWaitingForSiteAfterStartSampling3,
		SiteCharWaitingForConfigAfterRestartSampling
	}

	/// <summary>
	/// Called on the UI thread with one message from the server.
	/// </summary>
	public delegate void MessageHandlerDelegate(string message);

	/// <summary>
	/// SW debug log category of the form's own error reports.
	/// </summary>
	internal static class DebugLog
	{
		internal static class CellCategories
		{
			public const ushort Error = (ushort)SwDebug.LogCategories.CommandDecodeError;
		}
	}

	/// <summary>
	/// SW debug log category of the BTD's command acknowledgements.
	/// </summary>
	internal static class DebugLogFileWriter
	{
		internal static class Streams
		{
			public const ushort BratevelDebugDF = (ushort)SwDebug.LogCategories.ServerInfo;
		}
	}
}
