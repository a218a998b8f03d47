using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.RawCommands;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BRATEVEL.BTD.AnyClient
{
    /// <summary>
    /// Sends a queue of terminal lines to the sensor one at a time. Either each line waits for its
    /// reply (a terminal response or other message, reported by the form) up to a timeout checked
    /// by the form's one-second timer, or the lines are paced by a fixed delay on a timer of its
    /// own, since the delay may be under a second. One object runs one script.
    /// </summary>
    public class BTDScript
    {
        public enum ErrorCodes
        {
            NoError,
            Error
        }

        private TerminalCommands _terminalCommands;                 //The lines go out through here.
        private GenericLogFile _swDebugLogFile;                     //Logging for DEBUGGING purposes.
        private GenericLogFile _terminalLogFile;                    //The terminal view and its log file.
        private Action<ErrorCodes, string> _operationComplete;      //Called once, at the end or on a timeout.
        private Action _step;                                       //Called once per line done.
        private StreamWriter _scriptLog;                            //Only set between OpenScriptLog and CloseScriptLog.

        private Queue<string> _commands;
        private bool _waitForEachResponse;
        private int _responseTimeoutms;
        private Timer _delayTimer;                                  //Paces the sends when not waiting for responses.
        private string _lastCommand;
        private int _lineNo;
        private bool _waitingForResponse;
        private bool _finished;
        private string _notStartedReason = "The script was not started.";
        /// <summary>
        /// UTC, so local clock changes do not affect the timeout.
        /// </summary>
        private DateTime _lastCommandTime;

        public BTDScript(TerminalCommands terminalCommands, GenericLogFile swDebugLogFile, GenericLogFile terminalLogFile,
            Action<ErrorCodes, string> operationComplete, Action step)
        {
            _terminalCommands = terminalCommands;
            _swDebugLogFile = swDebugLogFile;
            _terminalLogFile = terminalLogFile;
            _operationComplete = operationComplete;
            _step = step;
        }

        public bool OpenScriptLog(string logFilePath)
        {
            try
            {
                _scriptLog = new StreamWriter(logFilePath, false) { AutoFlush = true };
                return true;
            }
            catch (Exception ex)
            {
                _swDebugLogFile.Write("Unable to open script log file " + logFilePath, ex);
                _notStartedReason = "Unable to open log file " + logFilePath;
                return false;
            }
        }

        // The form logs every Tx and Rx line here, also for scripts run without a log file.
        public void WriteScriptLog(string text)
        {
            _scriptLog?.WriteLine(text);
        }

        public void CloseScriptLog()
        {
            _scriptLog?.Close();
            _scriptLog = null;
        }

        /// <summary>
        /// Sends the first line at once and returns; the rest follow from the replies or the delay
        /// timer. Completion is never reported from inside this call, because the callers go on
        /// using the script object after it returns.
        /// </summary>
        public bool SendCommands(Queue<string> commands, bool waitForEachResponse, int responseTimeoutms, int delayBetweenSendsms, out string errorMessage)
        {
            if (commands == null || commands.Count == 0)
            {
                errorMessage = "The command file holds no commands.";
                _notStartedReason = errorMessage;
                return false;
            }
            errorMessage = "";
            _commands = commands;
            _waitForEachResponse = waitForEachResponse;
            _responseTimeoutms = responseTimeoutms;
            if (!waitForEachResponse)
            {
                // A Windows Forms timer ticks on the UI thread, as the replies and the callbacks do.
                _delayTimer = new Timer { Interval = Math.Max(1, delayBetweenSendsms) };
                _delayTimer.Tick += DelayTimer_Tick;
                _delayTimer.Start();
            }
            SendNext();
            return true;
        }

        // Called for a terminal response.
        public void CheckSendCommandsResponse()
        {
            if (!_waitingForResponse)
            {
                return;
            }
            _waitingForResponse = false;
            StepAndSendNext();
        }

        // Any other terminal message also ends the wait for the line sent, as it does for a
        // single command.
        public void CheckSendCommandsOther()
        {
            CheckSendCommandsResponse();
        }

        #region Timeouts
        //Polled once a second by the form. A script that never started ends here, since its
        //callers only learn of the end through the completion callback.
        public void CheckTimeOuts()
        {
            if (_commands == null && !_finished)
            {
                Complete(ErrorCodes.Error, _notStartedReason);
            }
            else if (_waitingForResponse && (DateTime.UtcNow - _lastCommandTime).TotalMilliseconds >= _responseTimeoutms)
            {
                _waitingForResponse = false;
                Complete(ErrorCodes.Error, string.Format("No response to line {0}: {1}", _lineNo, _lastCommand));
            }
        }
        #endregion

        // Each tick finishes the line sent before it, so the last line also gets its delay for the
        // reply before the script completes.
        private void DelayTimer_Tick(object sender, EventArgs e)
        {
            if (_finished)
            {
                return;
            }
            StepAndSendNext();
        }

        private void StepAndSendNext()
        {
            _step();
            if (_commands.Count == 0)
            {
                Complete(ErrorCodes.NoError, "");
            }
            else
            {
                SendNext();
            }
        }

        private void SendNext()
        {
            _lineNo++;
            _lastCommand = _commands.Dequeue();
            _lastCommandTime = DateTime.UtcNow;
            _waitingForResponse = _waitForEachResponse;
            _terminalCommands.ExecuteTerminalCommand(_lastCommand, _lineNo);
        }

        private void Complete(ErrorCodes errorCode, string detail)
        {
            _finished = true;
            if (_delayTimer != null)
            {
                _delayTimer.Dispose();
                _delayTimer = null;
            }
            if (errorCode != ErrorCodes.NoError)
            {
                _swDebugLogFile.Write("Script: " + detail);
                _terminalLogFile.Write(detail, (ushort)TerminalLog.LogCategories.TerminalOther);
                WriteScriptLog(detail);
            }
            _operationComplete(errorCode, detail);
        }
    }
}
