/*
 * Starts MainForm on a single-threaded-apartment thread of its own, running its own message loop,
 * and lets tests drive it from the test thread. Test parallelization is switched off for the
 * assembly, so only one window runs at a time. Node, Select, Click, Call and Save reach the form
 * through Invoke, so controls are touched only on the UI thread. Answer instead posts its action,
 * then polls for the message box it opens, reads that box's text and dismisses it. Dispose posts
 * Close and waits for the UI thread to end.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BHT_900_Easy_Pack_Ad_Setting_Tool.Tests
{
    /// <summary>MainForm as Program starts it, on a UI thread of its own, with helpers to drive it.</summary>
    sealed class Window : IDisposable
    {
        /// <summary>
        /// Assigned inside the thread body, so it is null until the UI thread has run that far.
        /// </summary>
        public MainForm Form;
        readonly Thread thread;
        public static readonly Encoding SJIS = Encoding.GetEncoding("Shift_JIS");

        public Window()
        {
            // Set from Shown, so the constructor waits until the form is on screen and not merely
            // constructed.
            ManualResetEvent shown = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                Form = new MainForm();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            // Windows Forms needs a single-threaded apartment for its UI thread.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread, so a window left running does not keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
            // Fails the test if the form has not been shown within 30 seconds.
            Assert.True(shown.WaitOne(30000));
        }

        /// <summary>
        /// Invoke blocks until the action has run on the UI thread, so its effects are visible when
        /// it returns. An exception thrown inside the action comes back to the caller.
        /// </summary>
        public void UI(Action a) { Form.Invoke(new MethodInvoker(a)); }

        public TreeNode Node(params int[] path)
        {
            TreeNode node = null;
            UI(() =>
            {
                TreeNodeCollection nodes = Form.treeView.Nodes;
                // Each index picks a child of the level before it; for the path (0, 2) this is the
                // third child of the first root node. An index out of range throws inside Invoke.
                foreach (int i in path) { node = nodes[i]; nodes = node.Nodes; }
            });
            return node;
        }

        /// <summary>Selects the node at the path, as a click does.</summary>
        public void Select(params int[] path)
        {
            TreeNode node = Node(path);
            UI(() => Form.treeView.SelectedNode = node);
        }

        public void Click(Button b) { UI(() => b.PerformClick()); }

        public object Call(string name, params object[] args)
        {
            object result = null;
            // Only non-public instance methods are found. An overloaded name makes GetMethod throw
            // AmbiguousMatchException. The lookup runs on the test thread and only the call itself
            // runs on the UI thread.
            MethodInfo m = typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            UI(() => result = m.Invoke(Form, args));
            return result;
        }

        public T Field<T>(string name)
        {
            // Reads the field on the test thread without Invoke. A name that matches no field
            // gives null from GetField, and the next call on it throws.
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        /// <summary>Saves through MainForm's own save and returns the file's lines.</summary>
        public string[] Save(string name = "SAVE.04D")
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            // Deleting first means the lines read back come from this save and not from an earlier
            // run. File.Delete does nothing when the file is absent.
            File.Delete(path);
            Assert.True((bool)Call("SaveSetting", path));
            return File.ReadAllLines(path, SJIS);
        }

        /// <summary>Runs a call that shows a message box, and answers it; returns the message's text.</summary>
        public string Answer(Action a, DialogResult answer)
        {
            // The action may not return until its box is answered, so it is posted rather than
            // invoked. A blocking Invoke would wait for an answer that this method has not yet
            // given.
            Form.BeginInvoke(new MethodInvoker(a));
            Form box = null;
            DateTime end = DateTime.Now.AddSeconds(20);
            // Polls Application.OpenForms every 50 ms for a visible form whose type is named
            // MessageBoxForm. It gives up after 20 seconds.
            while ((box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)) == null)
            {
                if (DateTime.Now > end) throw new TimeoutException("message box");
                Thread.Sleep(50);
            }
            // The text comes from the box's private field msgbox_text.
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            string message = (string)text.GetValue(box);
            // Setting DialogResult on a modal form closes it, which lets the posted action carry
            // on.
            box.Invoke(new MethodInvoker(() => { box.DialogResult = answer; }));
            while (box.Visible) Thread.Sleep(50);
            // An empty Invoke returns only once the UI thread is back in its message loop, so the
            // rest of the posted action has run before the message is returned.
            UI(() => { });
            return message;
        }

        public void Dispose()
        {
            if (thread.IsAlive)
            {
                // Close is posted, because only the UI thread may touch the form. Application.Run
                // returns when its main form closes, which ends the thread; the join allows it 10
                // seconds.
                Form.BeginInvoke(new MethodInvoker(Form.Close));
                thread.Join(10000);
            }
        }
    }
}
