/*
 * Gives the EzAdTrans tests reflection access, UI-thread calls, polling waits, config-file setup
 * and control of a Python script that plays the terminal on the far end of the serial cable. Get
 * and Call reach members by name, either on an instance or, when given a Type, on that type's
 * statics. WaitFor is the basis of FindForm and FindMessage, which poll Application.OpenForms for
 * visible forms. Terminal starts the script and keeps its output per process in a weak table,
 * which Said searches. Stop and KillStrays clear leftover processes so the cable is free for the
 * next test. MainWindow runs FormMain on its own UI thread and ends it through the menu.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EzAdTrans.Tests
{
    /// <summary>Shared helpers: private members, the UI thread, the config file, the terminal stand-in.</summary>
    static class H
    {
        /// <summary>
        /// Worked out once, when H is first used, by walking up from the test binaries to the
        /// folder that holds BHT900Tools.sln.
        /// </summary>
        public static readonly string Repo = FindRepo();
        public const string Port = "/dev/ttyUSB0";
        public const string ExplorerLog = "/tmp/bht-explorer.log";

        static string FindRepo()
        {
            // Path.GetDirectoryName returns null above the root. If no ancestor holds the solution
            // file, Path.Combine then throws instead of the loop running forever.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "BHT900Tools.sln"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static T Get<T>(object o, string name)
        {
            // Passing a Type reads a static field, with null as the target; any other object is
            // read as an instance of its runtime type. Private fields declared on a base class are
            // not found.
            Type t = o as Type ?? o.GetType();
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)f.GetValue(o is Type ? null : o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            // Overloads are told apart only by their parameter count. The first method with a
            // matching count wins, and First throws if none matches.
            MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            // Unwrapping TargetInvocationException lets tests assert on the exception the method
            // itself threw.
            try { return m.Invoke(o is Type ? null : o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Writes the program's config file.</summary>
        public static void WriteConfig(string path, string port, string rate, string startStatus = "0")
        {
            Config cfg = new Config();
            cfg.Path = path; cfg.ComPort = port; cfg.TransRate = rate; cfg.StartStatus = startStatus;
            // Writes to the file that FileAPI.GetConfigFileName names, which is the same file
            // ReadConfig loads.
            Assert.True(cfg.Save(FileAPI.GetConfigFileName()));
        }

        public static Config ReadConfig()
        {
            Config cfg = new Config();
            cfg.Load(FileAPI.GetConfigFileName());
            return cfg;
        }

        public static string NewFolder(string name)
        {
            // The folder sits at the root of the file system under the given name. An existing one
            // is removed through FileAPI.DeleteDirectory. The folder is not created here; tests
            // that need it create it themselves.
            string dir = "/" + name;
            if (Directory.Exists(dir)) FileAPI.DeleteDirectory(dir);
            return dir;
        }

        /// <summary>Waits until the condition holds, or fails after the timeout.</summary>
        public static void WaitFor(Func<bool> condition, int seconds, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition is tried before the deadline is checked, so it gets at least one try
            // even with zero seconds. After that it is polled every 50 ms.
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("waited for " + what);
                Thread.Sleep(50);
            }
        }

        /// <summary>An open form of the type, once it is shown.</summary>
        public static T FindForm<T>(Func<T, bool> match = null, int seconds = 20) where T : Form
        {
            T found = null;
            // found keeps the result of the last poll, so the form returned is the one the
            // condition matched.
            WaitFor(() => (found = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)))) != null, seconds, typeof(T).Name);
            return found;
        }

        /// <summary>The message window of MessageAPI that shows the text.</summary>
        public static Form FindMessage(string text, int seconds = 20)
        {
            // Matches the exact text of the labelMessage control, so callers pass the same
            // resource string the program shows.
            return FindForm<Form>(f => f.Controls.ContainsKey("labelMessage") && f.Controls["labelMessage"].Text == text, seconds);
        }

        public static void Answer(Form message, string button)
        {
            // Clicks the button on the message form's own thread. Controls[button] looks the
            // button up by its control name.
            message.Invoke(new MethodInvoker(((Button)message.Controls[button]).PerformClick));
        }

        public static void UI(Control c, Action a)
        {
            c.Invoke(new MethodInvoker(a));
        }

        /// <summary>Starts the terminal stand-in on the cable's other end.</summary>
        public static Process Terminal(string folder, bool auto = false)
        {
            KillStrays();
            ProcessStartInfo info = new ProcessStartInfo("python3",
                "-u \"" + Path.Combine(Repo, "stubs", "bht_terminal.py") + "\" " + (auto ? "--auto " : "") + "\"" + folder + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            // Removing LD_PRELOAD from the child's environment keeps any library preloaded into
            // the test process out of Python.
            info.EnvironmentVariables.Remove("LD_PRELOAD");
            Process p = Process.Start(info);
            // Lines are added on a thread-pool thread, under a lock on the process object; Said
            // takes the same lock.
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (p) { Output(p).Add(e.Data); } };
            p.BeginOutputReadLine();
            return p;
        }

        /// <summary>
        /// Keys each output list by its process without keeping the process alive. GetOrCreateValue
        /// makes an empty list the first time a process is seen.
        /// </summary>
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Process, System.Collections.Generic.List<string>> outputs =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Process, System.Collections.Generic.List<string>>();

        public static System.Collections.Generic.List<string> Output(Process p)
        {
            return outputs.GetOrCreateValue(p);
        }

        public static bool Said(Process p, string line)
        {
            lock (p) { return Output(p).Contains(line); }
        }

        public static void Stop(Process p)
        {
            // Kill throws InvalidOperationException when the process has already exited; that
            // exception is ignored here.
            try { if (!p.HasExited) p.Kill(); } catch (InvalidOperationException) { }
            p.WaitForExit(5000);
            // KillStrays runs again to end any rb or sb process left behind after the script is
            // gone.
            KillStrays();
        }

        /// <summary>Ends terminal stand-ins and their lrzsz transfers left on the cable by an earlier test.</summary>
        public static void KillStrays()
        {
            // pkill -f matches against the whole command line, so every process running the script
            // is ended. -x matches the exact process names rb and sb. Each pkill is waited for
            // before the next one starts.
            foreach (string args in new[] { "-f bht_terminal.py", "-x rb", "-x sb" })
                Process.Start(new ProcessStartInfo("pkill", args) { UseShellExecute = false }).WaitForExit();
        }
    }

    /// <summary>Runs FormMain as Program does, on a UI thread of its own.</summary>
    sealed class MainWindow : IDisposable
    {
        public FormMain Form;
        readonly Thread thread;

        public MainWindow()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                Form = new FormMain();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
                // EndFormMain runs on the UI thread after the message loop returns. Exited
                // observes this through the end of the thread.
                Form.EndFormMain();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // The wait also ends on a form that is created but not visible, because FormMain may
            // start without being shown and then Shown never fires.
            H.WaitFor(() => shown.WaitOne(0) || Form != null && Form.IsHandleCreated && !Form.Visible && Form.Created, 30, "FormMain");
        }

        public T Field<T>(string name) { return H.Get<T>(Form, name); }

        public void Click(string button)
        {
            Button b = Field<Button>(button);
            // Posted with BeginInvoke, so a click that opens a modal message does not block the
            // test, which can then find and answer that message.
            Form.BeginInvoke(new MethodInvoker(b.PerformClick));
        }

        public void Menu(string item)
        {
            ToolStripMenuItem m = Field<ToolStripMenuItem>(item);
            Form.BeginInvoke(new MethodInvoker(m.PerformClick));
        }

        /// <summary>
        /// True once the UI thread has ended within the given number of seconds.
        /// </summary>
        public bool Exited(int seconds) { return thread.Join(seconds * 1000); }

        public void Dispose()
        {
            if (thread.IsAlive)
            {
                // The menuEnd click is posted, so the join is what waits, for up to 30 seconds.
                Menu("menuEnd");
                thread.Join(30000);
            }
        }
    }
}
