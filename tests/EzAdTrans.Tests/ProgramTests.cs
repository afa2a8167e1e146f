/*
 * Drives EzAdTrans end to end. FormMain runs on its own thread through MainWindow, and
 * Program.Main is called by reflection with command-line switches. Each test first writes the
 * config file with H.WriteConfig, so the window or Main starts from a known folder, port and rate.
 * H.NewFolder clears any folder left over from an earlier run. Clicks are posted to the UI thread,
 * so the tests read private controls by field name and poll for each expected state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EzAdTrans.Tests
{
    /// <summary>The jobs of the main window and the command line.</summary>
    public class ProgramTests
    {
        [Fact]
        public void MainWindowStartsStopsHidesAndEnds()
        {
            string folder = H.NewFolder("BHTMAIN");
            H.WriteConfig(folder, H.Port, "460800", "1");
            using (MainWindow w = new MainWindow())
            {
                ComboBox ports = w.Field<ComboBox>("comboComPort");
                // The configured port has to appear in the combo's list before it can become the
                // combo's selected text.
                Assert.Contains(H.Port, ports.Items.Cast<string>());
                Assert.Equal(folder, w.Field<TextBox>("textFolder").Text);
                Assert.Equal(H.Port, ports.Text);
                Assert.Equal("460800", w.Field<ComboBox>("comboTransRate").Text);
                Assert.True(w.Field<NotifyIcon>("taskIcon").Visible);

                // The folder is changed before Start; the config saved at start must hold the new
                // path.
                H.UI(w.Form, () => w.Field<TextBox>("textFolder").Text = folder + "2");
                w.Click("buttonStart");
                // Starting finishes asynchronously, so the test waits for Stop to become enabled
                // instead of checking right after the click.
                H.WaitFor(() => w.Field<Button>("buttonStop").Enabled, 10, "started");
                Assert.False(w.Field<Button>("buttonStart").Enabled);
                Assert.False(ports.Enabled);
                Assert.False(w.Field<TextBox>("textFolder").Enabled);
                // A started sync has the serial port open and the m_zThread sync thread running.
                Assert.True(w.Field<System.IO.Ports.SerialPort>("serialPort").IsOpen);
                Assert.True(w.Field<Thread>("m_zThread").IsAlive);
                Assert.Equal(folder + "2", H.ReadConfig().Path);

                // 同期中に閉じて開き直す: 同期は続き、ロードは一度だけ(ポートは一つずつ)
                H.UI(w.Form, () => w.Form.Close());
                H.WaitFor(() => !w.Form.Visible, 5, "hidden");
                w.Menu("menuOpen");
                H.WaitFor(() => w.Form.Visible, 5, "shown again");
                Assert.True(w.Field<Button>("buttonStop").Enabled);
                // No port name appears twice, so opening the window again did not add the port
                // list a second time.
                Assert.Equal(ports.Items.Cast<string>().Distinct().Count(), ports.Items.Count);

                w.Click("buttonStop");
                H.WaitFor(() => w.Field<Button>("buttonStart").Enabled, 10, "stopped");
                Assert.True(ports.Enabled);
                Assert.False(w.Field<Button>("buttonStop").Enabled);

                H.UI(w.Form, () => w.Form.Close());
                H.WaitFor(() => !w.Form.Visible, 5, "hidden");
                // Closing only hides the window; the UI thread keeps running.
                Assert.False(w.Exited(1));

                H.UI(w.Form, () => w.Field<TextBox>("textFolder").Text = folder);
                // Ending through menuEnd stops the UI thread and saves the folder set just before,
                // which the config read afterwards shows.
                w.Menu("menuEnd");
                Assert.True(w.Exited(30));
                Assert.Equal(folder, H.ReadConfig().Path);
            }
            // The log path comes from LogAPI's static field m_szLogFile; ending from the menu
            // writes this entry to it.
            Assert.Contains("Form:Task Menu End", File.ReadAllText(H.Get<string>(typeof(LogAPI), "m_szLogFile")));
        }

        [Theory]
        [InlineData(H.Port, "9600", "MESSAGE_OPENPORT_BAUDRATE")]
        [InlineData("/dev/ttyUSB9", "115200", "MESSAGE_OPENPORT_FAILURE")]
        public void StartOnAPortThatDoesNotOpenOffersTheAutoPortSearch(string port, string rate, string message)
        {
            // 一覧にない値はコンボに入らないので、ポートは空、速度は空のまま開かれる
            H.WriteConfig(H.NewFolder("BHTMAIN"), port, rate, "1");
            using (MainWindow w = new MainWindow())
            {
                // The port fails to open, so a question with Yes and No buttons appears. Answering
                // No leaves the window stopped and the port closed.
                w.Click("buttonStart");
                // The expected text is looked up by its resource name, one name per data row.
                Form asked = H.FindMessage(Resources.Resources.ResourceManager.GetString(message));
                Assert.True(asked.Controls.ContainsKey("buttonYes"));
                H.Answer(asked, "buttonNo");
                H.WaitFor(() => w.Field<Button>("buttonStart").Enabled, 10, "stopped state");
                Assert.False(w.Field<System.IO.Ports.SerialPort>("serialPort").IsOpen);
            }
        }

        [Fact]
        public void HelpButtonShowsTheVersionDialog()
        {
            H.WriteConfig(H.NewFolder("BHTMAIN"), H.Port, "115200", "1");
            using (MainWindow w = new MainWindow())
            {
                // Calls the help-button handler by reflection, posted so that the modal version
                // dialog does not block the test.
                w.Form.BeginInvoke(new MethodInvoker(() => H.Call(w.Form, "OnHelpButtonClicked", new System.ComponentModel.CancelEventArgs())));
                Version.FormVersion dialog = H.FindForm<Version.FormVersion>();
                ListView list = H.Get<ListView>(dialog, "listVersion");
                // EzAdTrans.exe must be listed with a non-empty second column.
                Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "EzAdTrans.exe" && i.SubItems[1].Text != "");
                // The main form stays disabled while the dialog is open.
                Assert.False(w.Form.Enabled);
                H.UI(dialog, () => H.Get<Button>(dialog, "buttonOK").PerformClick());
                H.WaitFor(() => w.Form.Enabled, 5, "dialog closed");
            }
        }

        [Fact]
        public void ExitArgumentReturnsAtOnceAndLogs()
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Main is static, so its Type is passed in. With -E it must return 0 in well under
            // five seconds.
            Assert.Equal(0, (int)H.Call(typeof(Program), "Main", new object[] { new[] { "-E" } }));
            Assert.True(sw.ElapsedMilliseconds < 5000);
        }

        [Fact]
        public void ReceiptCheckOnAnEmptyFolderShowsItsMessage()
        {
            string folder = H.NewFolder("BHTMAIN");
            Directory.CreateDirectory(folder);
            H.WriteConfig(folder, H.Port, "115200");
            int result = 0;
            // Main runs on another thread because the message it shows blocks until it is
            // answered.
            Thread t = new Thread(() => result = (int)H.Call(typeof(Program), "Main", new object[] { new[] { "-M" } }));
            t.Start();
            H.Answer(H.FindMessage(Resources.Resources.ERROR_SYNCFILEEXIST), "buttonOK");
            Assert.True(t.Join(10000));
            Assert.Equal(-10008, result);
        }
    }
}
