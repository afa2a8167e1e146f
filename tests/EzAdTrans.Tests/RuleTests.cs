/*
 * Checks the building blocks the sync jobs use, each called directly without the main window. It
 * covers Config loading and saving, the FileProc list of files known on the terminal, FileAPI name
 * checks and copying, PacketAPI framing and parsing, and the message MessageAPI shows for each
 * error code. The packet tests work with frames made of STX, a four-digit decimal length and an
 * ASCII body. Packet builds input in that same frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace EzAdTrans.Tests
{
    /// <summary>The rules the jobs rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void ConfigDefaultsRoundTripAndBadFiles()
        {
            // The bht-config-test folder may not exist yet, and Save is still expected to succeed.
            string file = Path.Combine(Path.GetTempPath(), "bht-config-test", "EzAdTrans.config");
            if (File.Exists(file)) File.Delete(file);
            Config cfg = new Config();
            // A missing file makes Load return false and leaves the defaults that the asserts
            // below check.
            Assert.False(cfg.Load(file));
            Assert.Equal(@"C:\VirtualBHTFile\", cfg.Path);
            Assert.Equal("", cfg.ComPort);
            Assert.Equal("10", cfg.LogNum);
            Assert.Equal("0", cfg.StartStatus);

            cfg.Path = "/BHTX"; cfg.ComPort = "/dev/ttyUSB0"; cfg.TransRate = "460800"; cfg.LogNum = "3"; cfg.StartStatus = "1";
            // All five values must survive a save and a load unchanged.
            Assert.True(cfg.Save(file));
            Config back = new Config();
            Assert.True(back.Load(file));
            Assert.Equal(new[] { "/BHTX", "/dev/ttyUSB0", "460800", "3", "1" },
                new[] { back.Path, back.ComPort, back.TransRate, back.LogNum, back.StartStatus });

            File.WriteAllText(file, "<Other><Path>/X</Path></Other>");
            Config other = new Config();
            // A file whose root element is not Bundle_Tool fails to load and keeps the default
            // path. Truncated XML also makes Load return false rather than throw.
            Assert.False(other.Load(file));
            Assert.Equal(@"C:\VirtualBHTFile\", other.Path);
            File.WriteAllText(file, "<Bundle_Tool><Path>");
            Assert.False(new Config().Load(file));
        }

        [Fact]
        public void TerminalFileListMatchesByNameAndTimes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bht-list-test");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "DATA.TXT");
            File.WriteAllText(file, "x");
            DateTime t = new DateTime(2024, 5, 6, 7, 8, 9);
            File.SetLastWriteTime(file, t);
            FileInfo fi = new FileInfo(file);

            List<FileProc> list = new List<FileProc>();
            // The terminal reports the name in lower case; the entry is stored as DATA.TXT.
            FileProc.AddBHTFile(list, "data.txt", fi.CreationTime, fi.LastWriteTime);
            FileProc.AddBHTFile(list, "OTHER.TXT", t, t);
            Assert.Equal("DATA.TXT", list[0].szSourceName);
            // DeleteBHTFile removes the entry whose name and times match the local file. It
            // returns false once nothing matches.
            Assert.True(FileProc.DeleteBHTFile(list, file));
            Assert.Single(list);
            Assert.False(FileProc.DeleteBHTFile(list, file));

            FileProc.AddBHTFile(list, "DATA.TXT", fi.CreationTime, fi.LastWriteTime);
            File.SetLastWriteTime(file, t.AddMinutes(1));
            // A write time one minute off no longer matches, so the entry stays. RemoveBHTFile
            // goes by name alone and ignores case.
            Assert.False(FileProc.DeleteBHTFile(list, file));
            Assert.True(FileProc.RemoveBHTFile(list, "Data.Txt"));
            Assert.Equal(new[] { "OTHER.TXT" }, list.ConvertAll(p => p.szSourceName).ToArray());

            FileProc a = new FileProc { zType = FileProc.EnumType.Send, szSourceName = "/A/X.TXT", lastWriteTime = t };
            FileProc b = a.Clone();
            b.szSourceName = "/B/x.txt";
            // CheckSameProc compares only the file name, ignoring its folder and case, together
            // with the write time. A one-second difference makes it a different job.
            Assert.True(FileProc.CheckSameProc(a, b));
            b.lastWriteTime = t.AddSeconds(1);
            Assert.False(FileProc.CheckSameProc(a, b));
        }

        [Fact]
        public void FileNameChecks()
        {
            // 8.3 names allow at most eight characters, a dot and three more, all ASCII; a folder
            // in front is allowed.
            Assert.True(FileAPI.Check83AsciiFile(@"C:\DIR\ABCDEFGH.TXT"));
            Assert.False(FileAPI.Check83AsciiFile("ABCDEFGHI.TXT"));
            Assert.False(FileAPI.Check83AsciiFile("ABC.TEXT"));
            Assert.False(FileAPI.Check83AsciiFile("データ.TXT"));
            // TXT is accepted; Zip and FLD are refused.
            Assert.True(FileAPI.CheckExtension("A.TXT"));
            Assert.False(FileAPI.CheckExtension("A.Zip"));
            Assert.False(FileAPI.CheckExtension("A.FLD"));
        }

        [Fact]
        public void BufferCopyWithoutOverwriteFailsAtOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bht-copy-test"), src = Path.Combine(dir, "A.TXT"), dest = Path.Combine(dir, "SUB", "A.TXT");
            Directory.CreateDirectory(Path.GetDirectoryName(dest));
            File.WriteAllText(src, "new");
            File.WriteAllText(dest, "old");
            System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
            // Without overwrite, an existing destination gives CREATEFILE_ERROR within five
            // seconds and keeps its content. With overwrite the copy returns 0 and replaces the
            // content.
            Assert.Equal((int)ErrorCode.CREATEFILE_ERROR, FileAPI.FileCopy(src, dest, false));
            Assert.InRange(sw.ElapsedMilliseconds, 0, 5000);
            Assert.Equal("old", File.ReadAllText(dest));
            Assert.Equal(0, FileAPI.FileCopy(src, dest, true));
            Assert.Equal("new", File.ReadAllText(dest));
        }

        static string Frame(byte[] buf, int len) { return Encoding.ASCII.GetString(buf, 0, len); }

        static byte[] Packet(string body)
        {
            // 520 bytes, zero after the frame, the same size as the buffers given to the PacketAPI
            // builders.
            byte[] buf = new byte[520];
            // For the body 060000 this yields STX, 0006 and the body: eleven bytes in all.
            byte[] b = Encoding.ASCII.GetBytes("\u0002" + body.Length.ToString("D4") + body);
            Array.Copy(b, buf, b.Length);
            return buf;
        }

        [Fact]
        public void PacketsAreBuiltInTheTerminalsFrame()
        {
            byte[] buf = new byte[520];
            // Each builder returns the length of its frame. The body starts with a two-digit code;
            // for example 01 followed by 0003 gives the length 0006.
            Assert.Equal("\u0002000601" + "0003", Frame(buf, PacketAPI.MakeReturnPacket(buf, "0003")));
            // Only the name after the last slash or backslash is sent.
            Assert.Equal("\u0002001002DATA.TXT", Frame(buf, PacketAPI.MakeSendFilePacket(buf, @"/tmp/\X\DATA.TXT2024\DATA.TXT")));
            Assert.Equal("\u0002000703A.TXT", Frame(buf, PacketAPI.MakeDeleteFilePacket(buf, "/BHTSYNC/A.TXT")));
            // The old name is padded to twelve characters before the new one. A.TXT plus seven
            // spaces makes twelve, and with 04 and B.CSV the body is 19 long.
            Assert.Equal("\u0002001904A.TXT       B.CSV", Frame(buf, PacketAPI.MakeRenameFilePacket(buf, "/S/A.TXT", "/S/B.CSV")));
            Assert.Equal("\u0002000705A.TXT", Frame(buf, PacketAPI.MakeRequestFileTimePacket(buf, "A.TXT")));
            Assert.Equal("\u0002000206", Frame(buf, PacketAPI.MakeKeepAlivePacket(buf)));
            // A name that is not 8.3 ASCII gives a negative result instead of a frame.
            Assert.True(PacketAPI.MakeSendFilePacket(buf, "/S/LONGNAME9.TXT") < 0);
            Assert.True(PacketAPI.MakeRenameFilePacket(buf, "/S/A.TXT", "/S/ÄB.TXT") < 0);
        }

        [Fact]
        public void TerminalPacketsAreParsed()
        {
            int a, b;
            // The two values parsed from this body add up to 3; a body that starts with 06 is
            // rejected.
            Assert.Equal(0, PacketAPI.ParseStartPacket(Packet("0000020001"), out a, out b));
            Assert.Equal(3, a + b);
            Assert.NotEqual(0, PacketAPI.ParseStartPacket(Packet("06000201"), out a, out b));

            // A response body is a two-digit code followed by a four-digit status. Status 0000
            // under the expected code gives 0. A nonzero status gives -10000 minus that status
            // even when the code differs, so 0013 gives -10013. A wrong code with status 0000, or
            // a missing STX, gives -10012.
            Assert.Equal(0, PacketAPI.ParseResponcePacket(Packet("060000"), "06"));
            Assert.Equal(-10013, PacketAPI.ParseResponcePacket(Packet("000013"), "06"));
            Assert.Equal(-10022, PacketAPI.ParseResponcePacket(Packet("030022"), "03"));
            Assert.Equal(-10012, PacketAPI.ParseResponcePacket(Packet("020000"), "06"));
            byte[] broken = Packet("060000");
            broken[0] = 0x01;
            Assert.Equal(-10012, PacketAPI.ParseResponcePacket(broken, "06"));

            DateTime c = DateTime.MinValue, w = DateTime.MinValue;
            // After 05 and status 0000 come the creation time and then the write time, fourteen
            // digits each in the form yyyyMMddHHmmss. A nonzero status returns its error code, and
            // a time field that is too short gives -10012.
            Assert.Equal(0, PacketAPI.ParseTimePacket(Packet("050000" + "20240506070809" + "20250102030405"), ref c, ref w));
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), c);
            Assert.Equal(new DateTime(2025, 1, 2, 3, 4, 5), w);
            Assert.Equal(-10022, PacketAPI.ParseTimePacket(Packet("050022"), ref c, ref w));
            Assert.Equal(-10012, PacketAPI.ParseTimePacket(Packet("050000" + "2024050607"), ref c, ref w));
        }

        [Fact]
        public void ErrorMessagesFollowTheCode()
        {
            MessageAPI api = new MessageAPI();
            var cases = new[]
            {
                Tuple.Create(-10001, Resources.Resources.ERROR_SYNCPORTOPEN),
                Tuple.Create(-10011, Resources.Resources.ERROR_TIMEOUT),
                Tuple.Create(-20000 + 1, Resources.Resources.ERROR_YMODEM),
                Tuple.Create((int)ErrorCode.INTERNAL_ERROR, Resources.Resources.ERROR_AUTOPORT),
                Tuple.Create(-10005, Resources.Resources.ERROR_EXISTFILE),
                Tuple.Create(-10007, Resources.Resources.ERROR_PROGRAM),
            };
            foreach (var c in cases)
            {
                // Each message is shown, found by its text and closed; the wait allows for the
                // form to go away.
                api.ShowErrorMessage(c.Item1, true, false);
                H.FindMessage(c.Item2);
                api.CloseMessage();
                H.WaitFor(() => Application.OpenForms.Count == 0 || !HasMessage(c.Item2), 5, "closed");
            }
            // 同期フォルダにファイルがあるエラーは、ファイル都合のメッセージを出さない指定では表示しない
            api.ShowErrorMessage(-10005, false, false);
            // There is no form to wait for here, so a fixed half second gives a message time to
            // appear before the check that none did.
            System.Threading.Thread.Sleep(500);
            Assert.False(HasMessage(Resources.Resources.ERROR_EXISTFILE));
        }

        /// <summary>
        /// Uses the same match as H.FindMessage, but checks once and does not wait.
        /// </summary>
        static bool HasMessage(string text)
        {
            foreach (Form f in Application.OpenForms)
                if (f.Visible && f.Controls.ContainsKey("labelMessage") && f.Controls["labelMessage"].Text == text) return true;
            return false;
        }
    }
}
