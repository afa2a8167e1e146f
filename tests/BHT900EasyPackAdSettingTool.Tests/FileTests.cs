/*
 * Exercises WriteFile, ReadFile and CheckString without the main window. Settings are either built
 * as a CommonData plus an ArrayList of WorkData and then written and read back, or hand-written as
 * Shift-JIS lines containing faults. The tests then check which values were kept, which were
 * replaced, and which warnings ReadFile put into a WarnForm. ReadSetting reports success even for
 * faulty files, so the warnings are the only sign of a fault.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BHT_900_Easy_Pack_Ad_Setting_Tool.Properties;
using Xunit;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool.Tests
{
    /// <summary>WriteFile and ReadFile on their own, and CheckString's rules.</summary>
    public class FileTests
    {
        static string Write(params string[] lines)
        {
            // Every call overwrites the same temporary file.
            string path = Path.Combine(Path.GetTempPath(), "READ.04D");
            File.WriteAllLines(path, lines, Window.SJIS);
            return path;
        }

        /// <summary>Reads the file; returns the warnings ReadFile shows ("" when none).</summary>
        static string Read(string path, out CommonData cd, out ArrayList al)
        {
            cd = new CommonData();
            al = new ArrayList();
            // ReadSetting returns true for every file used here, faulty or not.
            Assert.True(new ReadFile(cd, al).ReadSetting(path));
            // Warnings are shown in a WarnForm that is left open. Closing and disposing it here
            // keeps the next Read from finding an old one.
            WarnForm warn = Application.OpenForms.OfType<WarnForm>().FirstOrDefault();
            if (warn == null) return "";
            string text = warn.textError.Text;
            warn.Close();
            warn.Dispose();
            return text;
        }

        static ItemData Item(string barcode, int addOn, int check, int start, int stop)
        {
            ItemData id = new ItemData("品番");
            // Input way 4 with a barcode kind, so the item's barcode fields are written.
            id.InputWay = 4;
            id.Barcode = int.Parse(barcode);
            id.AddOn = addOn; id.CheckDigit = check; id.StartChar = start; id.StopChar = stop;
            return id;
        }

        [Fact]
        public void WrittenSettingsReadBackTheSame()
        {
            CommonData cd = new CommonData();
            cd.InitCommonData();
            // 32767 is kept on reading. BuzzVol and LCDBright are left at the values
            // InitCommonData gives them and read back as -1.
            cd.AutoPowerOff = 32767; cd.BuzzVib = 3; cd.LCDPowerSave = 25;
            ArrayList al = new ArrayList();
            WorkData collect = new WorkData(0, "回収", "OUT.CSV");
            collect.TimeStamp = 4;
            collect.alData.Clear();
            // Nine items, one per barcode kind from 0 to 8, with differing settings; for example,
            // b = 3 gives add-on 1, check digit 0, start 3 and stop 0.
            for (int b = 0; b <= 8; b++) collect.alData.Add(Item(b.ToString(), b % 2, (b + 1) % 2, b % 5, (b + 2) % 5));
            ((ItemData)collect.alHeader[0]).InputWay = 3;
            ((ItemData)collect.alHeader[0]).MinDigit = 5;
            al.Add(collect);
            al.Add(new WorkData(2, "複照合", ""));
            string path = Path.Combine(Path.GetTempPath(), "ROUND.04D");
            Assert.True(new WriteFile(cd, al).WriteSetting(path));

            CommonData cd2; ArrayList al2;
            Assert.Equal("", Read(path, out cd2, out al2));
            Assert.Equal(new[] { 32767, 3, -1, -1, 25 }, new[] { cd2.AutoPowerOff, cd2.BuzzVib, cd2.BuzzVol, cd2.LCDBright, cd2.LCDPowerSave });
            Assert.Equal(2, al2.Count);
            WorkData back = (WorkData)al2[0];
            Assert.Equal(new object[] { 0, "回収", 4, "OUT.CSV" }, new object[] { back.WorkType, back.WorkName, back.TimeStamp, back.WorkFileName });
            Assert.Equal(new object[] { 3, 5 }, new object[] { ((ItemData)back.alHeader[0]).InputWay, ((ItemData)back.alHeader[0]).MinDigit });
            for (int b = 0; b <= 8; b++)
            {
                ItemData id = (ItemData)back.alData[b];
                ItemData org = (ItemData)collect.alData[b];
                Assert.Equal(b, id.Barcode);
                // 書き出されるのはバーコードの種類が持つ設定だけ(それ以外は省略時の値)
                bool addOn = b == 0 || b == 8, check = b == 1 || b == 2 || b == 3 || b == 4 || b == 8, chars = b == 3 || b == 8;
                // For b = 3, the add-on is not written and reads back as 1, while check digit 0
                // and start and stop 3 and 0 survive.
                Assert.Equal(addOn ? org.AddOn : 1, id.AddOn);
                Assert.Equal(check ? org.CheckDigit : 1, id.CheckDigit);
                Assert.Equal(chars ? new[] { org.StartChar, org.StopChar } : new[] { 0, 0 }, new[] { id.StartChar, id.StopChar });
            }
            Assert.Equal(2, ((WorkData)al2[1]).WorkType);
        }

        [Fact]
        public void FaultsInTheCommonAndMenuBlocks()
        {
            CommonData cd; ArrayList al;
            // A file with no tags raises both the [COMMON] and [MENU] warnings, and auto power off
            // keeps its default of 180.
            string warn = Read(Write("\"1\",\"x\",\"\",\"\""), out cd, out al);
            Assert.Contains(Resources.ERROR_READ_COMMON_TAG, warn);
            Assert.Contains(Resources.ERROR_READ_MENU_TAG, warn);
            Assert.Equal(180, cd.AutoPowerOff);

            // 40000 is out of range and falls back to 180, "-2" and "x" become -1, and the line
            // has only four values. Work type 3 is unknown, so its line is dropped, and the long
            // name is cut to 14 bytes.
            warn = Read(Write("[COMMON]", "\"40000\",\"-2\",\"x\",\"5\"", "[MENU]", "\"3\",\"x\",\"\",\"\"", "\"0\",\"名前が長すぎる作業名です\",\"9\",\"A.TXT\""), out cd, out al);
            Assert.Contains(Resources.ERROR_READ_RANGE, warn);
            Assert.Contains(Resources.ERROR_READ_ITEM_NUM, warn);
            Assert.Contains(Resources.ERROR_READ_WORK_TYPE, warn);
            Assert.Contains(Resources.ERROR_READ_WORK_NAME, warn);
            Assert.Equal(new[] { 180, -1, -1, 5 }, new[] { cd.AutoPowerOff, cd.BuzzVib, cd.BuzzVol, cd.LCDBright });
            Assert.Single(al);
            Assert.Equal(14, CheckString.LenByte(((WorkData)al[0]).WorkName));

            // Eleven work lines are given, and only the first ten are kept.
            string[] lines = new[] { "[COMMON]", "\"1\",\"0\",\"0\",\"0\",\"0\"", "[MENU]" }.Concat(Enumerable.Range(0, 11).Select(i => "\"1\",\"W" + i + "\",\"\",\"\"")).ToArray();
            warn = Read(Write(lines), out cd, out al);
            Assert.Contains(Resources.ERROR_READ_WORK_NUM, warn);
            Assert.Equal(10, al.Count);

            // [MENU] followed directly by a work section raises the menu value warning.
            warn = Read(Write("[COMMON]", "\"1\",\"0\",\"0\",\"0\",\"0\"", "[MENU]", "[WORK_001]"), out cd, out al);
            Assert.Contains(Resources.ERROR_READ_MENU_VALUE, warn);
        }

        [Fact]
        public void FaultsInTheWorkBlocks()
        {
            CommonData cd; ArrayList al;
            var head = new[] { "[COMMON]", "\"1\",\"0\",\"0\",\"0\",\"0\"", "[MENU]", "\"0\",\"回収\",\"1\",\"A.TXT\"", "\"1\",\"照合\",\"\",\"\"", "[WORK_001]" };
            // Eleven headers exceed the limit of ten. They are followed by a line of unknown kind
            // and by items whose barcode fields are not valid.
            var body = Enumerable.Range(0, 11).Select(i => "\"H\",\"H" + i + "\",\"3\",\"1\",\"9\",\"0\",\"\"")
                .Concat(new[] { "\"X\",\"bad\"", "\"D\",\"d1\",\"7\",\"50\",\"40\",\"2\",\"Q\"", "\"D\",\"d2\",\"4\",\"1\",\"9\",\"0\",\"N:AE\"", "\"D\",\"d3\",\"4\",\"1\",\"9\",\"0\",\"A\",\"I\",\"H:C\",\"N:??\",\"M\",\"L\",\"K\",\"R\"" })
                .Concat(new[] { "[WORK_002]", "\"H\",\"h\",\"3\",\"1\",\"9\",\"0\",\"\"", "\"D\",\"m\",\"3\",\"1\",\"9\",\"0\",\"\"", "\"D\",\"m2\",\"4\",\"1\",\"9\",\"0\",\"R\"" });
            string warn = Read(Write(head.Concat(body).ToArray()), out cd, out al);
            WorkData collect = (WorkData)al[0], check = (WorkData)al[1];
            Assert.Equal(10, collect.alHeader.Count);
            Assert.Contains(string.Format(Resources.ERROR_READ_HEADER_NUM_COLLECT, "001"), warn);
            Assert.Contains(Resources.ERROR_READ_ITEM_TYPE, warn);
            Assert.Contains(Resources.ERROR_READ_BARCODE, warn);
            ItemData d1 = (ItemData)collect.alData[0], d2 = (ItemData)collect.alData[1], d3 = (ItemData)collect.alData[2];
            // d1 keeps input way 7 and min 50, while max 40 reads back as 99, overlap 2 as 0, and
            // the unknown barcode "Q" as 8.
            Assert.Equal(new[] { 7, 50, 99, 0, 8 }, new[] { d1.InputWay, d1.MinDigit, d1.MaxDigit, d1.Overlap, d1.Barcode });
            Assert.Equal(8, d2.Barcode);
            // d3 lists every field in short form, reads back with barcode 8, and has check digit
            // 1.
            Assert.Equal(new[] { 8, 1 }, new[] { d3.Barcode, d3.CheckDigit });
            // 照合作業: ヘッダは持てず、マスタはバーコード入力のみで1件まで
            Assert.Contains(string.Format(Resources.ERROR_READ_HEADER_NUM_CHECK, "002"), warn);
            // WORK_002 has one header and two data lines; the header is refused and only the first
            // master is kept.
            Assert.Contains(string.Format(Resources.ERROR_READ_DATA_NUM_CHECK, "002"), warn);
            Assert.Single(check.alData);
            Assert.Equal(4, ((ItemData)check.alData[0]).InputWay);

            // The collect work's section is empty. The multi check work, second in the menu, finds
            // [WORK_003] where [WORK_002] should be, and still holds one data item.
            warn = Read(Write("[COMMON]", "\"1\",\"0\",\"0\",\"0\",\"0\"", "[MENU]", "\"0\",\"回収\",\"1\",\"A.TXT\"", "\"2\",\"複\",\"\",\"\"", "[WORK_001]", "[WORK_003]"), out cd, out al);
            Assert.Contains(string.Format(Resources.ERROR_READ_NON_DATA_ITEM, "001"), warn);
            Assert.Contains(string.Format(Resources.ERROR_READ_ITEM_TAG, "002"), warn);
            Assert.Single(((WorkData)al[1]).alData);

            // 種類の不正な作業の後の作業も、自分の項目とエラーを持つ
            warn = Read(Write("[COMMON]", "\"180\",\"-1\",\"-1\",\"-1\",\"-1\"", "[MENU]", "\"9\",\"BADKIND\",\"\",\"\"", "\"0\",\"COLLECT-B\",\"1\",\"B.CSV\"", "\"1\",\"CHK\",\"\",\"\"",
                "[WORK_002]", "\"H\",\"HEADB\",\"3\",\"1\",\"10\",\"0\",\"\"", "\"D\",\"DATAB1\",\"4\",\"1\",\"99\",\"0\",\"K\"", "\"D\",\"DATAB2\",\"4\",\"1\",\"99\",\"0\",\"R\"",
                "[WORK_003]", "\"X\",\"bad\"", "\"H\",\"h\",\"3\",\"1\",\"9\",\"0\",\"\"", "\"D\",\"m\",\"4\",\"1\",\"99\",\"0\",\"K\""), out cd, out al);
            // The dropped first menu line still counts for section numbers, so the collect work
            // (the second line) reads [WORK_002] and the check work reads [WORK_003].
            collect = (WorkData)al[0];
            Assert.Equal(new[] { "HEADB", "DATAB1", "DATAB2" }, new[] { ((ItemData)collect.alHeader[0]).Name, ((ItemData)collect.alData[0]).Name, ((ItemData)collect.alData[1]).Name });
            Assert.Contains(Resources.ERROR_READ_WORK_TYPE, warn);
            // Warnings quote the 1-based line of the file: the "X" line is the twelfth, followed
            // by a newline, two spaces and the message.
            Assert.Contains("(12) > \"X\",\"bad\"" + Environment.NewLine + "  " + Resources.ERROR_READ_ITEM_TYPE, warn);
            Assert.Contains(Resources.ERROR_READ_HEADER_NUM_CHECK, warn);
            // The check work's master is still read after the bad line and the header line, so no
            // missing-data warning appears.
            Assert.DoesNotContain(Resources.ERROR_READ_NON_DATA_ITEM, warn);
        }

        [Fact]
        public void FileNameAndInputRules()
        {
            ArrayList works = new ArrayList { new WorkData(0, "a", "A.TXT"), new WorkData(0, "b", "A.TXT") };
            // The codes trace as 0 for accepted (lowercase csv included), 1 for empty, 2 for a
            // leading period, 3 for two periods, 4 for extension DAT, 5 for a space, 6 for a name
            // longer than eight characters, and 7 for a name another work uses.
            Assert.Equal(0, CheckString.CheckFileName("B.csv", works));
            Assert.Equal(1, CheckString.CheckFileName("", works));
            Assert.Equal(2, CheckString.CheckFileName(".TXT", works));
            Assert.Equal(3, CheckString.CheckFileName("A.B.TXT", works));
            Assert.Equal(4, CheckString.CheckFileName("A.DAT", works));
            Assert.Equal(5, CheckString.CheckFileName("A B.TXT", works));
            Assert.Equal(6, CheckString.CheckFileName("ABCDEFGHI.TXT", works));
            Assert.Equal(7, CheckString.CheckFileName("A.TXT", works));

            // Each full-width character counts as two bytes.
            Assert.Equal(4, CheckString.LenByte("品番"));
            // LimitName holds when the text plus the addition fit the byte limit: 13 + 2 = 15 and
            // 15 + 1 = 16 pass, while 15 + 2 = 17 and 16 + 1 = 17 fail.
            Assert.True(CheckString.LimitName("ABCDEFGHIJKLM", "品", 16));
            Assert.False(CheckString.LimitName("ABCDEFGHIJKLMNO", "品", 16));
            Assert.True(CheckString.LimitName("ABCDEFGHIJKLMNO", "P", 16));
            Assert.False(CheckString.LimitName("ABCDEFGHIJKLMNOP", "Q", 16));
        }
    }
}
