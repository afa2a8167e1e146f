/*
 * Tests FileSync and FileWatcher by calling their private steps through H.Call. FileSync talks
 * over H.Port, while Peer opens /tmp/ttyBHT on the other end of the cable and plays the terminal.
 * Peer waits for STX, reads a four-digit length and the body, records the body, and sends the next
 * scripted reply. The watcher test builds file events by hand and passes them straight to the
 * handlers. It supplies a queue for the jobs and a list of the program's own changes, which the
 * handlers consult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using Xunit;

namespace EzAdTrans.Tests
{
    /// <summary>FileSync's resend and file-not-found rules on the cable, and FileWatcher's queue.</summary>
    public class SyncRuleTests
    {
        /// <summary>A peer on the terminal's end of the cable that answers each packet with the next reply.</summary>
        static Thread Peer(List<string> heard, params string[] replies)
        {
            // Leftover script processes are ended first, so nothing else is reading the peer's
            // port.
            H.KillStrays();
            Thread t = new Thread(() =>
            {
                using (SerialPort s = new SerialPort("/tmp/ttyBHT", 115200))
                {
                    s.Open();
                    foreach (string reply in replies)
                    {
                        // Bytes before STX are skipped.
                        while (s.ReadByte() != 0x02) { }
                        int len = int.Parse(Read(s, 4));
                        lock (heard) heard.Add(Read(s, len));
                        // Replies use the same frame: STX, the length in four digits, then the
                        // body.
                        s.Write("\u0002" + reply.Length.ToString("D4") + reply);
                    }
                }
            });
            t.IsBackground = true;
            t.Start();
            // Gives the port time to open before the test sends its first packet.
            Thread.Sleep(300);
            return t;
        }

        static string Read(SerialPort s, int count)
        {
            byte[] b = new byte[count];
            // SerialPort.Read may return fewer bytes than asked for, so it loops until count bytes
            // have arrived.
            for (int n = 0; n < count; ) n += s.Read(b, n, count - n);
            return Encoding.ASCII.GetString(b);
        }

        static FileSync Sync(SerialPort port, string folder)
        {
            FileSync fs = new FileSync(new MessageAPI(), null, new YmodemAPI());
            // StartFileSync takes the open port and the folder; the private steps called
            // afterwards work with them.
            fs.StartFileSync(port, folder);
            return fs;
        }

        [Fact]
        public void ResendRequestIsAnsweredWithTheSamePacket()
        {
            List<string> heard = new List<string>();
            using (SerialPort port = new SerialPort(H.Port, 115200))
            {
                port.Open();
                FileSync fs = Sync(port, "/BHTRULE");
                // The first reply asks for a resend. The peer must hear the same 06 packet twice,
                // and the call still returns 0.
                Thread peer = Peer(heard, "000013", "060000");
                Assert.Equal(0, (int)H.Call(fs, "_execKeepAlive"));
                Assert.True(peer.Join(5000));
                Assert.Equal(new[] { "06", "06" }, heard.ToArray());
            }
        }

        [Fact]
        public void RenameOfAFileTheTerminalLacksIsNoFailure()
        {
            string folder = H.NewFolder("BHTRULE");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "NEW.TXT"), "x");
            List<string> heard = new List<string>();
            using (SerialPort port = new SerialPort(H.Port, 115200))
            {
                port.Open();
                FileSync fs = Sync(port, folder);
                // Sets up the terminal list holding OLD.TXT and one queued rename from OLD.TXT to
                // NEW.TXT, as the watcher would have queued it.
                FileProc.AddBHTFile(H.Get<List<FileProc>>(fs, "m_zBhtFileList"), "OLD.TXT", DateTime.Now, DateTime.Now);
                H.Get<Queue<FileProc>>(fs, "m_zProcQueue").Enqueue(new FileProc
                {
                    zType = FileProc.EnumType.Rename, szSourceName = folder + "/OLD.TXT", szDestName = folder + "/NEW.TXT"
                });
                // The terminal answers the rename with status 0022, yet ExecProc returns 0. The
                // list entry takes the new name and the local file stays.
                Thread peer = Peer(heard, "040022");
                Assert.Equal(0, (int)H.Call(fs, "ExecProc"));
                Assert.True(peer.Join(5000));
                // Names are padded to twelve characters: OLD.TXT plus five spaces.
                Assert.Equal(new[] { "04OLD.TXT     NEW.TXT" }, heard.ToArray());
                Assert.Equal(new[] { "NEW.TXT" }, H.Get<List<FileProc>>(fs, "m_zBhtFileList").ConvertAll(p => p.szSourceName).ToArray());
                Assert.True(File.Exists(Path.Combine(folder, "NEW.TXT")));
            }
        }

        [Fact]
        public void TerminalTimeIsSetUnderAThaiCulture()
        {
            string folder = H.NewFolder("BHTTIME"), file = Path.Combine(folder, "A.TXT");
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, "a");
            FileSync fs = new FileSync(new MessageAPI(), null, new YmodemAPI());
            DateTime t = new DateTime(2024, 2, 29, 10, 11, 12);
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // 仏暦の年でも、うるう日でも、端末の時刻がそのままファイルの時刻になる
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("th-TH");
                // th-TH uses the Thai Buddhist calendar by default, so any date text that depends
                // on culture would come out with a different year. 29 February also checks the
                // leap day.
                Assert.Equal(0, (int)H.Call(fs, "ChangeFileTime", file, t, t));
            }
            finally
            {
                // The culture is restored even when the call throws, so later tests run under the
                // original culture.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(t, File.GetLastWriteTime(file));
        }

        [Fact]
        public void WatcherQueuesChangesAndSkipsTheProgramsOwn()
        {
            string folder = H.NewFolder("BHTWATCH"), temp = Path.Combine(Path.GetTempPath(), "bht-watch-temp");
            Directory.CreateDirectory(folder);
            Queue<FileProc> queue = new Queue<FileProc>();
            List<FileProc> own = new List<FileProc>();
            // Created files are copied into this temp folder, under a subfolder named from the
            // file name and its write time.
            FileWatcher fw = new FileWatcher(queue, own, new object(), temp);
            string a = Path.Combine(folder, "A.TXT");
            File.WriteAllText(a, "a");
            // Events are built by hand and passed to the private handlers, instead of waiting for
            // the file system to raise them.
            FileSystemEventArgs created = new FileSystemEventArgs(WatcherChangeTypes.Created, folder, "A.TXT");
            FileSystemEventArgs changed = new FileSystemEventArgs(WatcherChangeTypes.Changed, folder, "A.TXT");

            H.Call(fw, "Action_WatcherCreated", fw, created);
            FileProc sent = queue.Dequeue();
            Assert.Equal(FileProc.EnumType.Send, sent.zType);
            Assert.Equal(a, sent.szSourceName);
            Assert.True(File.Exists(temp + "/A.TXT" + FileAPI.GetTimeDirName(sent.lastWriteTime) + "/A.TXT"));
            // A Changed event right after Created, with the same times, queues nothing.
            H.Call(fw, "Action_WatcherChanged", fw, changed);
            Assert.Empty(queue);

            // プログラム自身の時刻変更は1回だけ送らない
            DateTime t = new DateTime(2024, 1, 2, 3, 4, 5);
            File.SetLastWriteTime(a, t);
            FileInfo fi = new FileInfo(a);
            // An entry in own that matches the file's current times marks the change as the
            // program's own. The next Changed event queues nothing and removes the entry, and a
            // later change is queued with its new time.
            own.Add(new FileProc { zType = FileProc.EnumType.Send, szSourceName = a, creationTime = fi.CreationTime, lastWriteTime = t });
            H.Call(fw, "Action_WatcherChanged", fw, changed);
            Assert.Empty(queue);
            Assert.Empty(own);
            File.SetLastWriteTime(a, t.AddHours(1));
            H.Call(fw, "Action_WatcherChanged", fw, changed);
            Assert.Equal(t.AddHours(1), queue.Dequeue().lastWriteTime);

            // A rename the program made itself is skipped once. The next rename, from B.TXT to
            // C.TXT, is queued with both full paths.
            own.Add(new FileProc { zType = FileProc.EnumType.Rename, szSourceName = a, szDestName = folder + "/B.TXT" });
            H.Call(fw, "Action_WatcherRenamed", fw, new RenamedEventArgs(WatcherChangeTypes.Renamed, folder, "B.TXT", "A.TXT"));
            Assert.Empty(queue);
            H.Call(fw, "Action_WatcherRenamed", fw, new RenamedEventArgs(WatcherChangeTypes.Renamed, folder, "C.TXT", "B.TXT"));
            FileProc renamed = queue.Dequeue();
            Assert.Equal(new object[] { FileProc.EnumType.Rename, folder + "/B.TXT", folder + "/C.TXT" }, new object[] { renamed.zType, renamed.szSourceName, renamed.szDestName });

            // A delete queues a Delete job carrying the full path.
            H.Call(fw, "Action_WatcherDeleted", fw, new FileSystemEventArgs(WatcherChangeTypes.Deleted, folder, "C.TXT"));
            FileProc deleted = queue.Dequeue();
            Assert.Equal(FileProc.EnumType.Delete, deleted.zType);
            Assert.Equal(folder + "/C.TXT", deleted.szSourceName);
        }
    }
}
