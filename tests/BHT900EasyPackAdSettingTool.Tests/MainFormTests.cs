/*
 * Checks the main window as a whole through the Window helper. The tests cover the tree built at
 * start, the panels and buttons each selection brings, and OpenSetting and SaveSetting, which are
 * called through w.Call with the result cast to bool. Message boxes are answered through w.Answer,
 * which returns the message text, so each step can be checked for the error it raised.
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
    /// <summary>Start, selection, open and save of the main window.</summary>
    public class MainFormTests
    {
        static string[] WorkTexts(Window w)
        {
            string[] texts = null;
            // Reads the labels of the works node's children on the UI thread.
            w.UI(() => texts = w.Form.treeView.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            return texts;
        }

        [Fact]
        public void StartShowsNewSettingsAndNewReturnsToThem()
        {
            using (Window w = new Window())
            {
                Assert.Equal(Resources.DESCRIPTION_COMMON, w.Node(0).Text);
                Assert.Equal(Resources.DESCRIPTION_WORK_VIEW, w.Node(1).Text);
                string[] start = { "1. " + Resources.DEFAULT_COLLECT_WORK_NAME, "2. " + Resources.DEFAULT_PAIR_CHECK_WORK_NAME, "3. " + Resources.DEFAULT_MULTI_CHECK_WORK_NAME };
                Assert.Equal(start, WorkTexts(w));
                Assert.Equal(Resources.DEFAULT_COLLECT_DATA_ITEM2, w.Node(1, 0, 1, 1).Text);
                Assert.Equal(Resources.DEFAULT_PAIR_MASTER_DATA, w.Node(1, 1, 0).Text);
                Assert.Equal(1, w.Form.treeView.Nodes[1].ImageIndex);
                // w.Field reads a form field by name, and a new setting starts with auto power off
                // at 180.
                Assert.Equal(180, w.Field<CommonData>("cdData").AutoPowerOff);

                w.Select(1, 0);
                w.Answer(() => w.Form.buttonDelete.PerformClick(), DialogResult.Yes);
                Assert.Equal(2, WorkTexts(w).Length);
                // menuNew_Click is invoked directly with a null sender. It rebuilds both the tree
                // and alWorkData with the three default works.
                w.UI(() => w.Form.GetType().GetMethod("menuNew_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(w.Form, new object[] { null, EventArgs.Empty }));
                Assert.Equal(start, WorkTexts(w));
                Assert.Equal(3, w.Field<ArrayList>("alWorkData").Count);
            }
        }

        [Fact]
        public void SelectingANodeShowsItsPropertiesAndButtons()
        {
            using (Window w = new Window())
            {
                MainForm f = w.Form;
                w.Select(0);
                Assert.True(f.panelCommon.Visible);
                Assert.False(f.buttonAddWork.Enabled || f.buttonDelete.Enabled);
                Assert.True(f.radioUseSystem.Checked);
                // The common node starts in system-settings mode, so the group is 60 pixels high.
                Assert.Equal(60, f.groupSystem.Height);

                w.Select(1);
                Assert.False(f.panelCommon.Visible || f.panelCollect.Visible || f.panelItem.Visible || f.panelCheck.Visible);
                Assert.True(f.buttonAddWork.Enabled);

                w.Select(1, 0);
                Assert.True(f.panelCollect.Visible);
                Assert.Equal(Resources.DEFAULT_COLLECT_WORK_NAME, f.textWorkNameCollect.Text);
                // The default collect work's time stamp index 1 matches the "1" written in its
                // menu line.
                Assert.Equal(1, f.comboAutoDate.SelectedIndex);
                Assert.False(f.buttonUp.Enabled);
                // As the first work, it can only move down.
                Assert.True(f.buttonDown.Enabled && f.buttonDelete.Enabled);

                w.Select(1, 0, 0);
                Assert.True(f.buttonAddHeader.Enabled);
                // Header and data folder nodes enable only their own add button and hide the work
                // panel.
                Assert.False(f.buttonAddData.Enabled || f.panelCollect.Visible);
                w.Select(1, 0, 1);
                Assert.True(f.buttonAddData.Enabled);

                w.Select(1, 0, 1, 1);
                Assert.True(f.panelItem.Visible);
                Assert.Equal(Resources.DEFAULT_COLLECT_DATA_ITEM2, f.textItemName.Text);
                Assert.Equal(2, f.comboInputWay.SelectedIndex);
                // The second default data item uses input way index 2 and barcode index 8, which
                // shows the advanced button.
                Assert.Equal(8, f.comboBarcode.SelectedIndex);
                Assert.True(f.comboBarcode.Visible && f.buttonAdvSetItem.Visible && !f.groupAdvSetItem.Visible);
                Assert.True(f.buttonUp.Enabled);
                // As the last item in its folder, it can move up but not down.
                Assert.False(f.buttonDown.Enabled);

                w.Select(1, 2);
                Assert.True(f.panelCheck.Visible);
                Assert.Equal(Resources.DEFAULT_MULTI_MASTER_DATA, f.textMasterName.Text);
                Assert.True(f.buttonUp.Enabled);
                Assert.False(f.buttonDown.Enabled);

                w.Select(1, 2, 0);
                // The multi check work's master node has no panel and cannot be deleted.
                Assert.False(f.panelCheck.Visible || f.buttonDelete.Enabled);
            }
        }

        [Fact]
        public void OpenRebuildsTheTreeAndListsTheFileFaults()
        {
            string path = Path.Combine(Path.GetTempPath(), "FAULTS.04D");
            // The file's faults: BuzzVol 9 and LCDPowerSave 7 are out of range, work type 5 is
            // unknown, and the check work's section is [WORK_003] because of its menu position.
            File.WriteAllLines(path, new[]
            {
                "[COMMON]", "\"30\",\"2\",\"9\",\"1\",\"7\"",
                "[MENU]", "\"0\",\"入荷\",\"2\",\"IN.TXT\"", "\"5\",\"bad\",\"\",\"\"", "\"1\",\"検品\",\"\",\"\"",
                "[WORK_001]", "\"H\",\"担当\",\"3\",\"1\",\"8\",\"0\",\"\"", "\"D\",\"品番\",\"4\",\"2\",\"20\",\"1\",\"N:AB\"",
                "[WORK_003]", "\"D\",\"マスタ\",\"4\",\"1\",\"99\",\"0\",\"A:S\"",
            }, Window.SJIS);
            using (Window w = new Window())
            {
                Assert.True((bool)w.Call("OpenSetting", path));
                Assert.Equal(new[] { "1. 入荷", "2. 検品" }, WorkTexts(w));
                Assert.Equal("品番", w.Node(1, 0, 1, 0).Text);
                CommonData cd = w.Field<CommonData>("cdData");
                // The out-of-range values are replaced: BuzzVol becomes -1 and LCDPowerSave
                // becomes 10.
                Assert.Equal(new[] { 30, 2, -1, 1, 10 }, new[] { cd.AutoPowerOff, cd.BuzzVib, cd.BuzzVol, cd.LCDBright, cd.LCDPowerSave });
                w.Select(1, 0, 1, 0);
                // "N:AB" selects barcode index 3 and start character index 1.
                Assert.Equal(3, w.Form.comboBarcode.SelectedIndex);
                Assert.Equal(1, w.Form.comboStartChar.SelectedIndex);

                WarnForm warn = null;
                // A single warning window lists every fault found in the file.
                w.UI(() => warn = Application.OpenForms.OfType<WarnForm>().Single());
                Assert.Contains(Resources.ERROR_READ_RANGE, warn.textError.Text);
                Assert.Contains(Resources.ERROR_READ_WORK_TYPE, warn.textError.Text);
                Assert.True(warn.textError.ReadOnly && warn.textError.Multiline);
                w.UI(warn.Close);

                // 無いファイルは開けずにメッセージを出し、今の設定を残す
                string gone = Path.Combine(Path.GetTempPath(), "GONE.04D");
                File.Delete(gone);
                object opened = null;
                // The message text names the file that could not be found.
                Assert.Contains("GONE.04D", w.Answer(() => opened = w.Call("OpenSetting", gone), DialogResult.OK));
                Assert.False((bool)opened);
                Assert.Equal(new[] { "1. 入荷", "2. 検品" }, WorkTexts(w));
            }
        }

        [Fact]
        public void SaveRefusesBadNamesAndSettingsAndWritesWhatOpens()
        {
            using (Window w = new Window())
            {
                string dir = Path.GetTempPath();
                var names = new[]
                {
                    Tuple.Create(".04D", Resources.ERROR_FILE_PERIOD_START),
                    Tuple.Create("A.B.04D", Resources.ERROR_FILE_PL_PERIOD),
                    Tuple.Create("NOEXT", Resources.WARNING_FILE_NAME),
                    Tuple.Create("A.TXT", Resources.ERROR_FILE_EXTENSION),
                    Tuple.Create("GOOD.04P", Resources.ERROR_SAVE_WRONG_FILE_NAME),
                };
                // Each bad name is refused with its own message.
                foreach (var n in names)
                {
                    // GOOD.04P is refused with ERROR_SAVE_WRONG_FILE_NAME while the collect work
                    // has no data file name; ROUND.04P saves once a data file name is set.
                    Assert.Equal(n.Item2, w.Answer(() => w.Call("SaveSetting", Path.Combine(dir, n.Item1)), DialogResult.OK));
                }
                // A path that ends in a separator has an empty file name.
                Assert.Equal(Resources.ERROR_FILE_NAME_NON, w.Answer(() => w.Call("SaveSetting", dir + "/"), DialogResult.OK));

                w.Select(1, 0);
                w.UI(() => w.Form.textFileName.Text = "DATA.CSV");
                string path = Path.Combine(dir, "ROUND.04P");
                File.Delete(path);
                Assert.True((bool)w.Call("SaveSetting", path));
                string first = File.ReadAllText(path, Window.SJIS);
                // Saving over an existing file first asks with ERROR_FILE_SAME_NAME, which is
                // answered No here.
                Assert.Equal(Resources.ERROR_FILE_SAME_NAME, w.Answer(() => w.Call("SaveSetting", path), DialogResult.No));
                // 書き込めない保存先(無いフォルダ)はメッセージを出して失敗とする
                object saved = null;
                w.Answer(() => saved = w.Call("SaveSetting", Path.Combine(dir, "NODIR", "ROUND.04P")), DialogResult.OK);
                Assert.False((bool)saved);

                // Opening the saved file and saving it again gives the same text.
                Assert.True((bool)w.Call("OpenSetting", path));
                File.Delete(path);
                Assert.True((bool)w.Call("SaveSetting", path));
                Assert.Equal(first, File.ReadAllText(path, Window.SJIS));

                w.Select(1, 0, 1, 0);
                w.Answer(() => w.Form.buttonDelete.PerformClick(), DialogResult.Yes);
                w.Select(1, 0, 1, 0);
                w.Answer(() => w.Form.buttonDelete.PerformClick(), DialogResult.Yes);
                // With both of the collect work's data items deleted, Save refuses with
                // ERROR_SAVE_NO_DATA_ITEM.
                Assert.Equal(Resources.ERROR_SAVE_NO_DATA_ITEM, w.Answer(() => w.Call("SaveSetting", path), DialogResult.OK));
                // Deleting the first work three times empties the list, and Save then refuses with
                // ERROR_SAVE_NO_WORK.
                for (int i = 0; i < 3; i++)
                {
                    w.Select(1, 0);
                    w.Answer(() => w.Form.buttonDelete.PerformClick(), DialogResult.Yes);
                }
                Assert.Equal(Resources.ERROR_SAVE_NO_WORK, w.Answer(() => w.Call("SaveSetting", path), DialogResult.OK));
            }
        }
    }
}
