using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.Server;
using BRATEVEL.Common;
using BRATEVEL.XMLClient300Settings;
using LW_Client300;

/// <summary>
/// The program's main window as Program.Main starts it, with its own data folder holding the shipped
/// language database, optionally against the server stand-in on loopback. Message boxes and modal
/// dialogs are answered from a timer, as a user would, and recorded.
/// </summary>
public sealed class RunningClient : IDisposable
{
    static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    public readonly LWClient300 Form;
    public readonly string DataFolder;
    /// <summary>"caption: text" of every message box shown.</summary>
    public readonly List<string> Messages = new List<string>();
    /// <summary>Answers a modal dialog or message box; returns false to leave it to the default (first button).</summary>
    public Func<Form, bool> DialogHandler;
    readonly HashSet<Form> handled = new HashSet<Form>();
    readonly System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer { Interval = 50 };
    Process server;

    static RunningClient()
    {
        // The program's server handler is a pool task that runs until the process ends; each test
        // leaves one behind, so the pool gets its threads up front instead of one by one.
        ThreadPool.SetMinThreads(200, 200);
        // Mono's file dialog falls back to the desktop when the folder it last showed (a finished
        // test's) is gone, and a missing desktop stops it with a message no dialog timer can answer.
        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
        // Run as `mono LW_Client300.exe`, the program is the entry assembly (the About box reads its
        // file version from it): Program.Main starts it once, and its window closes when idle.
        string suffix, folder = NewDataFolder(out suffix);
        EventHandler close = null;
        close = (s, e) => { Application.Idle -= close; Application.OpenForms[0].Close(); };
        Application.Idle += close;
        AppDomain.CurrentDomain.ExecuteAssembly(typeof(LWClient300).Assembly.Location, new[] { suffix });
        Application.ThreadException -= LWClient300.LWClient300_UIThreadException;
        try { Directory.Delete(folder, true); } catch (IOException) { }
    }

    public RunningClient(string serverArgs = null, Action<RunningClient> beforeStart = null)
    {
        string suffix;
        DataFolder = NewDataFolder(out suffix);
        // The stand-in and the program get free loopback ports of their own: the settings XML
        // the program reads at start holds them, and the INI points map downloads at the stand-in.
        BroadcastPort = FreePort();
        ConnectionPort = FreePort();
        HttpPort = FreePort();
        if (serverArgs != null)
            StartServer(string.Format("--port {0} --broadcast-port {1} --http-port {2} ", ConnectionPort, BroadcastPort, HttpPort) + serverArgs);
        dialogTimer.Tick += (s, e) => AnswerDialogs();
        dialogTimer.Start();
        Form = new LWClient300(suffix);
        Call("DBSetPaths");
        Call("SetDefaultClientUserSettings");
        new XMLClient300Settings(DataFolder, BitConverter.GetBytes((uint)Call("HardwareIDUint"))).Write(Get<Client300UserSettings>("client300Configuration"),
            new ClientNetworkSettings { _broadcastPort = BroadcastPort, _connectionPort = ConnectionPort, _specifiedServerAddress = "", _networkUserName = "", _networkPasswordHash = "" },
            new List<GoodHost>());
        new IniFile(IniPath).WriteString("Mapping", "GoogleServerURL", "http://127.0.0.1:" + HttpPort);
        beforeStart?.Invoke(this);
        Form.Show();
        Pump(() => Get<object>("_messageHandling") != null, 20000);
    }

    public readonly int BroadcastPort, ConnectionPort, HttpPort;

    /// <summary>A new instance suffix and its data folder, named as the program names it, with the shipped language database.</summary>
    static string NewDataFolder(out string suffix)
    {
        suffix = "test" + Guid.NewGuid().ToString("N").Substring(0, 8);
        Assembly program = typeof(LWClient300).Assembly;
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            program.GetCustomAttribute<AssemblyCompanyAttribute>().Company, program.GetCustomAttribute<AssemblyProductAttribute>().Product + "-" + suffix);
        Directory.CreateDirectory(folder);
        File.Copy(Path.Combine(Bin, "languages.db"), Path.Combine(folder, "languages.db"));
        return folder;
    }

    /// <summary>The program's INI file, named after the running executable.</summary>
    public string IniPath { get { return Path.Combine(DataFolder, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".ini"); } }

    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public static string Bin { get { return Path.GetDirectoryName(typeof(RunningClient).Assembly.Location); } }

    public void StartServer(string serverArgs)
    {
        server = Process.Start(new ProcessStartInfo("mono", "LWServerStub.exe " + serverArgs) { WorkingDirectory = Bin, UseShellExecute = false, RedirectStandardOutput = true });
        server.OutputDataReceived += (s, e) => { lock (ServerOutput) ServerOutput.Add(e.Data); };
        server.BeginOutputReadLine();
    }

    public readonly List<string> ServerOutput = new List<string>();

    public void StopServer()
    {
        if (server != null && !server.HasExited)
            server.Kill();
        server?.WaitForExit();
        server = null;
    }

    /// <summary>
    /// Connects through the program's own UDP discovery and waits for the configuration and the base
    /// station's module info, whose serial sets the licence state anew.
    /// </summary>
    public void WaitConnected()
    {
        Assert(Pump(() => Form.AppState == LWClient300.AppStates.CONNECTED && Get<bool>("_btdConnected") && Get<int>("_nextModuleInfoToGet") > 0, 30000), "not connected");
    }

    public void Licence(bool activated) { Set("LicenceActivated", activated); }

    /// <summary>Started against the stand-in, connected and licensed.</summary>
    public static RunningClient Licensed(string serverArgs = "", Action<RunningClient> beforeStart = null)
    {
        var client = new RunningClient(serverArgs, beforeStart);
        try
        {
            client.WaitConnected();
        }
        catch
        {
            client.Dispose();
            throw;
        }
        client.Licence(true);
        return client;
    }

    /// <summary>For beforeStart: the INI setting that shows the hidden Bratevel and Terminal tabs (J37).</summary>
    public static void ShowBratevelTabs(RunningClient client) { new IniFile(client.IniPath).WriteBool("Debug", "ShowBratevelTabPage", true); }

    /// <summary>Brings the named page of the main tab control to the front.</summary>
    public void ShowTab(string page) { Get<TabControl>("MainTabControl").SelectedTab = Get<TabPage>(page); }

    /// <summary>Selects the Administrator tab as a user does and answers its login dialog with the password.</summary>
    public void SelectAdministratorTab(string password)
    {
        DialogHandler = f =>
        {
            if (!(f is UserLogin))
                return false;
            ((TextBox)Member(f, "PasswordTextBox")).Text = password;
            return Click(f, "OK");
        };
        ShowTab("AdministratorTabPage");
    }

    public bool Pump(Func<bool> until, int timeoutMs = 10000)
    {
        var sw = Stopwatch.StartNew();
        while (!until())
        {
            if (sw.ElapsedMilliseconds > timeoutMs)
                return false;
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return true;
    }

    public void Wait(int ms) { Pump(() => false, ms); }

    void AnswerDialogs()
    {
        foreach (Form f in new List<Form>(ToList(Application.OpenForms)))
        {
            if (!f.Modal || handled.Contains(f))
                continue;
            handled.Add(f);
            FieldInfo text = f.GetType().GetField("msgbox_text", Any);
            if (text != null)
                lock (Messages) Messages.Add(f.Text + ": " + text.GetValue(f));
            if (DialogHandler != null && DialogHandler(f))
                continue;
            Click(f, null);
        }
    }

    static IEnumerable<Form> ToList(FormCollection forms) { foreach (Form f in forms) yield return f; }

    /// <summary>
    /// Answers an Open or Save As dialog (Mono's own file dialog form) with the path; false for any
    /// other form.
    /// </summary>
    public static bool AnswerFileDialog(Form form, string path)
    {
        var dialog = form.GetType().GetField("owner", Any)?.GetValue(form) as FileDialog;
        if (dialog == null)
            return false;
        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = path;
        ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog)).PerformClick();
        return true;
    }

    /// <summary>Clicks the button with the given text, or the first button when text is null; true, for a DialogHandler.</summary>
    public static bool Click(Control parent, string text)
    {
        foreach (Button b in Buttons(parent))
            if (text == null || b.Text == text)
            {
                b.PerformClick();
                return true;
            }
        throw new InvalidOperationException("no button " + text);
    }

    /// <summary>Clicks the main window's button of the given field name.</summary>
    public void Click(string button) { Get<Button>(button).PerformClick(); }

    static IEnumerable<Button> Buttons(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            if (c is Button)
                yield return (Button)c;
            foreach (Button b in Buttons(c))
                yield return b;
        }
    }

    public object Call(string method, params object[] args)
    {
        return Form.GetType().GetMethod(method, Any).Invoke(Form, args);
    }

    /// <summary>Runs a control's event handler as a click or change does.</summary>
    public void Handler(string method) { Call(method, null, EventArgs.Empty); }

    public T Get<T>(string name) { return (T)Member(Form, name); }

    public void Set(string name, object value)
    {
        FieldInfo f = Form.GetType().GetField(name, Any);
        if (f != null) f.SetValue(Form, value);
        else Form.GetType().GetProperty(name, Any).SetValue(Form, value);
    }

    public static object Member(object o, string name)
    {
        FieldInfo f = o.GetType().GetField(name, Any);
        return f != null ? f.GetValue(o) : o.GetType().GetProperty(name, Any).GetValue(o);
    }

    public bool SawMessage(string part)
    {
        lock (Messages) return Messages.Exists(m => m.Contains(part));
    }

    public bool ServerSaw(string part)
    {
        lock (ServerOutput) return ServerOutput.Exists(m => m != null && m.Contains(part));
    }

    static void Assert(bool ok, string what) { if (!ok) throw new Exception(what); }

    public void Dispose()
    {
        if (!Form.IsDisposed)
        {
            Form.Close();
            Pump(() => Form.IsDisposed || !Form.Visible, 5000);
            Form.Dispose();
        }
        // As closing does, in case a test's window could not close: no reconnects after the test.
        Get<LWServer>("_lWServer").AllowConnect = false;
        dialogTimer.Stop();
        StopServer();
        try { Directory.Delete(DataFolder, true); } catch (IOException) { }
    }
}
