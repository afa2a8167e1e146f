/*
 * These tests run MainWindow and Program.Main against a terminal process that serves a temp folder
 * over the configured port. Each sync test first builds a terminal folder holding three files.
 * StartSynced then opens the window and waits until the local folder mirrors that folder. After
 * that the test edits the local folder and waits for the terminal side to follow, calling Settle
 * between steps. Config and the explorer log are files shared by every test, so each test writes
 * config before it starts the window or Main.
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
    /// <summary>The sync with the terminal stand-in on the cable, as the program joins FormMain, FileSync and AutoPort.</summary>
    public class SyncTests
    {
        /// <summary>
        /// Recreates the folder from scratch so leftovers from an earlier run cannot break the
        /// exact count of three that StartSynced waits for.
        /// </summary>
        static string TerminalFolder(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), name);
            if (Directory.Exists(dir)) FileAPI.DeleteDirectory(dir);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "A.TXT"), "alpha");
            File.WriteAllText(Path.Combine(dir, "B.CSV"), "bravo");
            File.WriteAllText(Path.Combine(dir, "SET.04D"), new string('x', 3000));
            File.SetLastWriteTime(Path.Combine(dir, "A.TXT"), new DateTime(2024, 5, 6, 7, 8, 9));
            return dir;
        }

        static string[] Names(string dir)
        {
            // Names are sorted so the tests can compare arrays without depending on directory
            // enumeration order.
            return Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// The explorer log is deleted first so its reappearance marks this run. The terminal is
        /// launched only once buttonStart is disabled. The window is then returned after all three
        /// files and the log exist, and the terminal has said "answer: 0000".
        /// </summary>
        static MainWindow StartSynced(string folder, string terminal, out Process bht)
        {
            File.Delete(H.ExplorerLog);
            H.WriteConfig(folder, H.Port, "115200");
            MainWindow w = new MainWindow();
            H.WaitFor(() => !w.Field<Button>("buttonStart").Enabled, 10, "sync thread started");
            bht = H.Terminal(terminal);
            Process p = bht;
            H.WaitFor(() => Directory.Exists(folder) && Names(folder).Length == 3 && File.Exists(H.ExplorerLog), 90, "files received");
            Assert.True(H.Said(p, "answer: 0000"));
            return w;
        }

        [Fact]
        public void SyncStartAndInStepThenStop()
        {
            string folder = H.NewFolder("BHTSYNCT"), terminal = TerminalFolder("bht-term-a");
            Process bht;
            using (MainWindow w = StartSynced(folder, terminal, out bht))
            {
                Assert.Equal(new[] { "A.TXT", "B.CSV", "SET.04D" }, Names(folder));
                Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), File.GetLastWriteTime(Path.Combine(folder, "A.TXT")));
                Assert.Equal(File.ReadAllText(Path.Combine(terminal, "SET.04D")), File.ReadAllText(Path.Combine(folder, "SET.04D")));
                Assert.Equal(folder, File.ReadAllText(H.ExplorerLog).Trim());
                // Icons are compared by a single pixel through Color, since Icon objects are not
                // compared by content.
                H.WaitFor(() => Color(w.Field<NotifyIcon>("taskIcon").Icon) == Color(Resources.Resources.taskR), 5, "sync icon");

                // 受信確認(-M)は受信したファイルを見つけ、メッセージを出さない
                Assert.Equal(-10008, (int)H.Call(typeof(Program), "Main", new object[] { new[] { "-M" } }));

                File.WriteAllText(Path.Combine(folder, "NEW.TXT"), "new file");
                // The expected line embeds Stamp of the terminal's copy, so the wait only succeeds
                // once the file has been written there with its time.
                H.WaitFor(() => File.Exists(Path.Combine(terminal, "NEW.TXT")) && H.Said(bht, ">> 050000" + Stamp(terminal, "NEW.TXT")), 30, "NEW.TXT sent");
                Assert.Equal("new file", File.ReadAllText(Path.Combine(terminal, "NEW.TXT")));
                // The local file's time must then be changed to the terminal's time, not left at
                // the local write time.
                H.WaitFor(() => File.GetLastWriteTime(Path.Combine(folder, "NEW.TXT")) == File.GetLastWriteTime(Path.Combine(terminal, "NEW.TXT")), 10, "terminal's time");
                Settle(bht);

                File.Delete(Path.Combine(folder, "B.CSV"));
                H.WaitFor(() => !File.Exists(Path.Combine(terminal, "B.CSV")), 30, "B.CSV deleted");
                File.Move(Path.Combine(folder, "SET.04D"), Path.Combine(folder, "REN.04D"));
                H.WaitFor(() => File.Exists(Path.Combine(terminal, "REN.04D")) && !File.Exists(Path.Combine(terminal, "SET.04D")), 30, "renamed");
                Settle(bht);

                // 送信中に名前を変えても同期は続き、端末には新しい名前だけが残る
                File.WriteAllText(Path.Combine(folder, "NEW1.TXT"), "one");
                // Waiting for the send to begin makes the rename below happen while NEW1.TXT is in
                // transit.
                H.WaitFor(() => H.Said(bht, "<< 02NEW1.TXT"), 30, "NEW1.TXT on its way");
                File.Move(Path.Combine(folder, "NEW1.TXT"), Path.Combine(folder, "NEW2.TXT"));
                H.WaitFor(() => File.Exists(Path.Combine(terminal, "NEW2.TXT")) && !File.Exists(Path.Combine(terminal, "NEW1.TXT")), 60, "NEW2.TXT on the terminal");
                Settle(bht);
                // Once transfers are quiet, a "<< 06" line must still appear.
                H.WaitFor(() => H.Said(bht, "<< 06"), 60, "keep-alive");

                // 送信中に停止: 端末と一致するファイルは消え、端末にないファイルは残る
                File.WriteAllText(Path.Combine(folder, "LAST.TXT"), "last");
                H.WaitFor(() => H.Said(bht, "<< 02LAST.TXT"), 30, "LAST.TXT on its way");
                w.Menu("menuStop");
                H.WaitFor(() => w.Field<Button>("buttonStart").Enabled, 100, "stopped");
                // Before the stop, the folder held A.TXT, NEW.TXT, REN.04D, NEW2.TXT and LAST.TXT.
                // Only LAST.TXT was not yet on the terminal, so it is the one name left.
                Assert.Equal(new[] { "LAST.TXT" }, Names(folder));
                H.Stop(bht);
            }
        }

        /// <summary>
        /// Mono の inotify は書き込みや時刻の設定1回に変更イベントを複数上げ、ファイルが何度か送られる。
        /// 次の操作の前に端末とのやりとりが静まるのを待つ。
        /// </summary>
        static void Settle(Process bht)
        {
            // Counts output lines other than the "<< 06" / ">> 060000" exchange, so a steady
            // keep-alive does not keep Settle waiting. The count is taken under a lock on the
            // process object.
            Func<int> transfers = () => { lock (bht) return H.Output(bht).Count(l => l != "<< 06" && l != ">> 060000"); };
            DateTime end = DateTime.Now.AddSeconds(120);
            int count;
            do
            {
                count = transfers();
                // Each pass sleeps 7 s, so Settle costs at least that much. It stops when the
                // count is the same after the sleep, for example 15 then 15, or when 120 s have
                // passed.
                Thread.Sleep(7000);
            } while (count != transfers() && DateTime.Now < end);
        }

        static int Color(System.Drawing.Icon icon)
        {
            // The ARGB value of pixel (8, 8) serves as the icon's fingerprint.
            using (System.Drawing.Bitmap b = icon.ToBitmap()) return b.GetPixel(8, 8).ToArgb();
        }

        static string Stamp(string dir, string name)
        {
            DateTime t = File.GetLastWriteTime(Path.Combine(dir, name));
            // The write time is written twice in 14-digit form. For 2024-05-06 07:08:09 that gives
            // "2024050607080920240506070809".
            return t.ToString("yyyyMMddHHmmss") + t.ToString("yyyyMMddHHmmss");
        }

        [Fact]
        public void SilentTerminalEndsTheSyncAndAFolderWithFilesIsRefused()
        {
            string folder = H.NewFolder("BHTSYNCU"), terminal = TerminalFolder("bht-term-b");
            Process bht;
            using (MainWindow w = StartSynced(folder, terminal, out bht))
            {
                // With the terminal gone, the sync must time out within 60 s. By then the three
                // synced files have been removed and only the new LOCAL.TXT remains.
                H.Stop(bht);
                File.WriteAllText(Path.Combine(folder, "LOCAL.TXT"), "local");
                Form message = H.FindMessage(Resources.Resources.ERROR_TIMEOUT, 60);
                Assert.Equal(new[] { "LOCAL.TXT" }, Names(folder));
                H.Answer(message, "buttonOK");

                // 次の開始パケットを待つ: フォルダにファイルがあるので拒否し、フォルダを開く
                File.Delete(H.ExplorerLog);
                // A fresh terminal must now be turned away because the folder is not empty. It
                // exits with code 1, and the folder path is written to the explorer log.
                bht = H.Terminal(terminal);
                H.WaitFor(() => bht.HasExited, 30, "refused");
                Assert.Equal(1, bht.ExitCode);
                Assert.True(H.Said(bht, "answer: 0001"));
                H.WaitFor(() => File.Exists(H.ExplorerLog), 10, "explorer");
                Assert.Equal(folder, File.ReadAllText(H.ExplorerLog).Trim());
            }
        }

        [Fact]
        public void AutoPortButtonFindsTheTerminalOrShowsItsError()
        {
            // Port and rate are left empty so the auto-port search must fill them in.
            H.WriteConfig(H.NewFolder("BHTAUTO"), "", "", "1");
            using (MainWindow w = new MainWindow())
            {
                Process bht = H.Terminal(TerminalFolder("bht-term-c"), auto: true);
                w.Click("buttonAutoPort");
                H.WaitFor(() => bht.HasExited, 30, "terminal answered");
                Assert.True(H.Said(bht, "answer: 0002"));
                H.WaitFor(() => !w.Field<Button>("buttonStart").Enabled, 10, "started on the found port");
                // The found port and the rate 115200 are saved to config before the sync starts.
                Assert.Equal(H.Port, H.ReadConfig().ComPort);
                Assert.Equal("115200", H.ReadConfig().TransRate);
                w.Click("buttonStop");
                H.WaitFor(() => w.Field<Button>("buttonStart").Enabled, 30, "stopped");

                // With no terminal running, the search is cancelled after half a second, and the
                // auto-port error message must then be shown.
                w.Click("buttonAutoPort");
                ProgressForm progress = H.FindForm<ProgressForm>();
                Thread.Sleep(500);
                H.UI(progress, () => H.Get<Button>(progress, "buttonCancel").PerformClick());
                H.Answer(H.FindMessage(Resources.Resources.ERROR_AUTOPORT), "buttonOK");
            }
        }

        [Fact]
        public void AutoPortCommandLineSavesThePortOrFailsAfterItsTimeout()
        {
            H.WriteConfig(H.NewFolder("BHTAUTO"), "", "", "1");
            Process bht = H.Terminal(TerminalFolder("bht-term-d"), auto: true);
            // With a terminal waiting, "-A30" must return 0 and save its port.
            Assert.Equal(0, (int)H.Call(typeof(Program), "Main", new object[] { new[] { "-A30" } }));
            H.WaitFor(() => bht.HasExited, 10, "terminal answered");
            Assert.True(H.Said(bht, "answer: 0003"));
            Assert.Equal(H.Port, H.ReadConfig().ComPort);

            H.WriteConfig("/BHTAUTO", "", "", "1");
            Stopwatch sw = Stopwatch.StartNew();
            Assert.NotEqual(0, (int)H.Call(typeof(Program), "Main", new object[] { new[] { "-A2" } }));
            // The 1500–6000 ms range brackets two seconds, the 2 in "-A2", which the test's name
            // calls its timeout. The failed search leaves ComPort empty.
            Assert.InRange(sw.ElapsedMilliseconds, 1500, 6000);
            Assert.Equal("", H.ReadConfig().ComPort);
        }

        [Fact]
        public void ExitArgumentWhileACopyRuns()
        {
            H.WriteConfig(H.NewFolder("BHTMAIN"), H.Port, "115200", "1");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EzAdTrans.exe");
            Process running = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false });
            // The first copy gets 3 s to start before the "-E" copy is launched.
            Thread.Sleep(3000);
            Process exit = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" -E") { UseShellExecute = false });
            Assert.True(exit.WaitForExit(10000));
            Assert.Equal(0, exit.ExitCode);
            Thread.Sleep(1000);
            // The "-E" copy must exit with 0 within 10 s, while the copy already running is still
            // alive a second later.
            Assert.False(running.HasExited);
            H.Stop(running);
        }
    }
}
