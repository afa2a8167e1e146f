/*
 * Drives the main form through the Window helper to check each edit it offers, judging each edit
 * by the setting-file lines that w.Save returns. Control changes run through w.UI. Selections use
 * w.Select with tree-index paths: the first index picks the common node (0) or the works node (1),
 * and later indices go down through the children. Block cuts one section out of the saved lines.
 * Type enters text one character at a time through the box's key-press handling, so the form's
 * input limits apply as they would for a user.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using BHT_900_Easy_Pack_Ad_Setting_Tool.Properties;
using Xunit;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool.Tests
{
    /// <summary>Each edit the main window offers, read back from what Save writes.</summary>
    public class EditTests
    {
        /// <summary>A valid file name for the default collect work, so that Save writes.</summary>
        static Window Open()
        {
            Window w = new Window();
            // Selects the first child of the works node, the default collect work, so the file
            // name box belongs to that work.
            w.Select(1, 0);
            w.UI(() => w.Form.textFileName.Text = "DATA.CSV");
            return w;
        }

        static string[] Block(string[] lines, string tag)
        {
            // Keeps the lines after the exact tag line, up to the next line that starts with '['
            // or with the FILE_COMMENT_ITEM prefix. For [COMMON] followed by one value line and
            // [MENU], the result is that one value line; a missing tag gives an empty array.
            return lines.SkipWhile(l => l != tag).Skip(1).TakeWhile(l => !l.StartsWith("[") && !l.StartsWith(Resources.FILE_COMMENT_ITEM)).ToArray();
        }

        static void Type(Window w, TextBox box, string text)
        {
            // The box is focused so it is active, and the old text is cleared so the result is
            // only what gets through.
            w.UI(() => { box.Focus(); box.Text = ""; });
            foreach (char c in text)
            {
                w.UI(() =>
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(c);
                    // OnKeyPress is protected, so it is called by reflection; this raises the
                    // form's KeyPress handlers for the box.
                    typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { e });
                    // A character that no handler marked Handled is appended at the end, as typing
                    // at the end would do; a refused character is dropped.
                    if (!e.Handled) { box.SelectionStart = box.Text.Length; box.SelectedText = c.ToString(); }
                });
            }
        }

        [Fact]
        public void CommonSettings()
        {
            using (Window w = Open())
            {
                MainForm f = w.Form;
                w.Select(0);
                // Per-setting mode grows the system group from 60 to 190 pixels.
                w.UI(() => { f.numericAutoPowerOff.Value = 600; f.radioEachSetting.Checked = true; });
                Assert.Equal(190, f.groupSystem.Height);
                w.UI(() => { f.comboBuzzVib.SelectedIndex = 2; f.comboBuzzVol.SelectedIndex = 4; f.comboLCDBright.SelectedIndex = 6; f.comboLCDPowerSave.SelectedIndex = 3; });
                // The [COMMON] line holds auto power off and then the four device settings. The
                // written values are not the combo indices; for example, LCDPowerSave index 3 is
                // written as "10".
                Assert.Equal("\"600\",\"1\",\"3\",\"5\",\"10\"", Block(w.Save(), "[COMMON]")[0]);

                w.UI(() => f.radioUseSystem.Checked = true);
                Assert.Equal(60, f.groupSystem.Height);
                // Back in system-settings mode, the four device values are written as -1 while
                // auto power off keeps 600.
                Assert.Equal("\"600\",\"-1\",\"-1\",\"-1\",\"-1\"", Block(w.Save(), "[COMMON]")[0]);
            }
        }

        [Fact]
        public void AddWorkUpToTen()
        {
            using (Window w = Open())
            {
                w.Select(1);
                Assert.True(w.Form.buttonAddWork.Enabled);
                w.Click(w.Form.buttonAddWork);
                ContextMenuStrip menu = null;
                w.UI(() => menu = (ContextMenuStrip)typeof(MainForm).GetField("contextAddWork", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(w.Form));
                Assert.Equal(new[] { Resources.DESCRIPTION_COLLECT, Resources.DESCRIPTION_PAIR_CHECK, Resources.DESCRIPTION_MULTI_CHECK },
                    menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                // The start has three works, so seven more, cycling through collect, pair check
                // and multi check, reach the limit of ten and disable the add button.
                for (int i = 0; i < 7; i++)
                {
                    w.UI(() => menu.Items[i % 3].PerformClick());
                }
                Assert.False(w.Form.buttonAddWork.Enabled);
                // The tenth work is a collect work (added at i = 6), and its label starts with
                // "0." rather than "10.".
                Assert.Equal("0. " + Resources.DESCRIPTION_COLLECT, w.Node(1, 9).Text);
                // Works 4, 7 and 10 are the collect works added at i = 0, 3 and 6, and each needs
                // a data file name before Save will write.
                w.Select(1, 3);
                w.UI(() => w.Form.textFileName.Text = "D4.CSV");
                w.Select(1, 6);
                w.UI(() => w.Form.textFileName.Text = "D7.CSV");
                w.Select(1, 9);
                w.UI(() => w.Form.textFileName.Text = "D10.CSV");
                string[] menuLines = Block(w.Save(), "[MENU]");
                Assert.Equal(10, menuLines.Length);
                // Each menu line holds the work type, name, time stamp setting and data file name.
                // A new collect work writes "1" for the time stamp, and check works leave the last
                // two fields empty.
                Assert.Equal("\"0\",\"" + Resources.DESCRIPTION_COLLECT + "\",\"1\",\"D4.CSV\"", menuLines[3]);
                Assert.Equal("\"1\",\"" + Resources.DESCRIPTION_PAIR_CHECK + "\",\"\",\"\"", menuLines[4]);
                Assert.Equal("\"2\",\"" + Resources.DESCRIPTION_MULTI_CHECK + "\",\"\",\"\"", menuLines[5]);
            }
        }

        [Fact]
        public void AddItemsUpToTen()
        {
            using (Window w = Open())
            {
                w.Select(1, 0, 0);
                // The default collect work starts with no headers (DeleteAsksFirst sees only two
                // data lines), so ten clicks make ten headers and the button is then disabled.
                for (int i = 0; i < 10; i++) w.Click(w.Form.buttonAddHeader);
                Assert.False(w.Form.buttonAddHeader.Enabled);
                w.Select(1, 0, 1);
                // The two default data items plus eight more make ten.
                for (int i = 0; i < 8; i++) w.Click(w.Form.buttonAddData);
                Assert.False(w.Form.buttonAddData.Enabled);
                Assert.Equal(Resources.NAME_DATA + "10", w.Node(1, 0, 1, 9).Text);
                string[] items = Block(w.Save(), "[WORK_001]");
                Assert.Equal(20, items.Length);
                // A new header is written with input way 7, digits 1 to 99 and overlap 0, followed
                // by its barcode fields.
                Assert.StartsWith("\"H\",\"" + Resources.NAME_HEADER + "1\",\"7\",\"1\",\"99\",\"0\",\"A\",\"I\"", items[0]);
                Assert.StartsWith("\"D\",\"" + Resources.NAME_DATA + "10\",", items[19]);
            }
        }

        [Fact]
        public void UpAndDownMoveWorksAndItems()
        {
            using (Window w = Open())
            {
                w.Select(1, 1);
                // Moving the second work up makes the pair check work first, renumbered "1.", and
                // the selection follows it.
                w.Click(w.Form.buttonUp);
                Assert.Equal("1. " + Resources.DEFAULT_PAIR_CHECK_WORK_NAME, w.Node(1, 0).Text);
                Assert.Same(w.Node(1, 0), w.Form.treeView.SelectedNode);
                Assert.False(w.Form.buttonUp.Enabled);
                Assert.True(w.Form.buttonDown.Enabled);
                w.Select(1, 1);
                // Node (1, 1) is now the collect work; moving it down makes it last and disables
                // Down.
                w.Click(w.Form.buttonDown);
                Assert.Equal("3. " + Resources.DEFAULT_COLLECT_WORK_NAME, w.Node(1, 2).Text);
                Assert.False(w.Form.buttonDown.Enabled);

                w.Select(1, 2, 1, 0);
                w.Click(w.Form.buttonDown);
                Assert.Equal(Resources.DEFAULT_COLLECT_DATA_ITEM1, w.Node(1, 2, 1, 1).Text);
                string[] lines = w.Save();
                // Each menu line starts with the quoted work type, so its first three characters
                // show the new order: pair, multi, collect.
                Assert.Equal(new[] { "\"1\"", "\"2\"", "\"0\"" }, Block(lines, "[MENU]").Select(l => l.Substring(0, 3)).ToArray());
                // Work sections are numbered by menu position, so the collect work's items are now
                // under [WORK_003].
                string[] items = Block(lines, "[WORK_003]");
                Assert.StartsWith("\"D\",\"" + Resources.DEFAULT_COLLECT_DATA_ITEM2 + "\"", items[0]);
                Assert.StartsWith("\"D\",\"" + Resources.DEFAULT_COLLECT_DATA_ITEM1 + "\"", items[1]);
                // The moved item is still selected, so Up puts it back in first place.
                w.Click(w.Form.buttonUp);
                Assert.StartsWith("\"D\",\"" + Resources.DEFAULT_COLLECT_DATA_ITEM1 + "\"", Block(w.Save(), "[WORK_003]")[0]);
            }
        }

        [Fact]
        public void DeleteAsksFirst()
        {
            using (Window w = Open())
            {
                w.Select(1, 0, 1, 0);
                // Answer returns the text of the message shown, and answering No leaves both data
                // lines in place.
                Assert.Equal(Resources.DELETE_ITEM, w.Answer(() => w.Form.buttonDelete.PerformClick(), DialogResult.No));
                Assert.Equal(2, Block(w.Save(), "[WORK_001]").Length);
                w.Select(1, 0, 1, 0);
                w.Answer(() => w.Form.buttonDelete.PerformClick(), DialogResult.Yes);
                Assert.Equal(new[] { Resources.DEFAULT_COLLECT_DATA_ITEM2 }, w.Form.treeView.Nodes[1].Nodes[0].Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                w.Select(1, 1);
                // Deleting the pair check work renumbers the multi check work to "2.".
                Assert.Equal(Resources.DELETE_WORK, w.Answer(() => w.Form.buttonDelete.PerformClick(), DialogResult.Yes));
                Assert.Equal("2. " + Resources.DEFAULT_MULTI_CHECK_WORK_NAME, w.Node(1, 1).Text);
                string[] lines = w.Save();
                Assert.Equal(2, Block(lines, "[MENU]").Length);
                // The collect work now keeps only DEFAULT_COLLECT_DATA_ITEM2.
                Assert.Single(Block(lines, "[WORK_001]"));
            }
        }

        [Fact]
        public void CollectWorkProperties()
        {
            using (Window w = Open())
            {
                // The seven full-width characters take 14 bytes, two each (LenByte("品番") == 4
                // shows the rate), so every letter after them is refused.
                Type(w, w.Form.textWorkNameCollect, "入荷検品データABCDEF");
                Assert.Equal("入荷検品データ", w.Form.textWorkNameCollect.Text);
                Assert.Equal("1. 入荷検品データ", w.Node(1, 0).Text);
                // The trailing "9" is refused, which leaves an eight-letter name with a
                // three-letter extension.
                Type(w, w.Form.textFileName, "INBOUND1.TXT9");
                w.UI(() => w.Form.comboAutoDate.SelectedIndex = 3);
                // comboAutoDate index 3 is written as the menu line's third field, "3".
                Assert.Equal("\"0\",\"入荷検品データ\",\"3\",\"INBOUND1.TXT\"", Block(w.Save(), "[MENU]")[0]);
            }
        }

        [Fact]
        public void ItemProperties()
        {
            using (Window w = Open())
            {
                MainForm f = w.Form;
                w.Select(1, 0, 1, 0);
                Type(w, f.textItemName, "商品コード番号です");
                // Eight full-width characters make 16 bytes, so the last character is refused, and
                // the tree label follows the box.
                Assert.Equal("商品コード番号で", w.Node(1, 0, 1, 0).Text);
                w.UI(() => f.comboInputWay.SelectedIndex = 1);
                // Input way index 1 hides the barcode combo and the advanced button, and the
                // re-input label moves up from 105 to 75.
                Assert.False(f.comboBarcode.Visible || f.buttonAdvSetItem.Visible);
                Assert.Equal(75, f.labelReInput.Top);
                w.UI(() => { f.comboReInput.SelectedIndex = 1; f.numericMinDigit.Value = 3; f.numericMaxDigit.Value = 13; });
                // Input way index 1 is written as "3", followed by min 3, max 13, overlap 1 and an
                // empty barcode field.
                Assert.Equal("\"D\",\"商品コード番号で\",\"3\",\"3\",\"13\",\"1\",\"\"", Block(w.Save(), "[WORK_001]")[0]);

                w.UI(() => f.comboInputWay.SelectedIndex = 0);
                Assert.True(f.comboBarcode.Visible);
                Assert.Equal(105, f.labelReInput.Top);
                w.UI(() => f.comboBarcode.SelectedIndex = 3);
                w.Click(f.buttonAdvSetItem);
                Assert.True(f.groupAdvSetItem.Visible && f.comboStartChar.Visible && !f.comboAddOnItem.Visible);
                w.UI(() => { f.comboCheckDigitItem.SelectedIndex = 0; f.comboStartChar.SelectedIndex = 1; f.comboStopChar.SelectedIndex = 4; });
                // Input way index 0 is written as "4". Barcode index 3 has start and stop
                // characters but no add-on, and the check digit, start and stop choices combine
                // into the single "N:ADC" field.
                Assert.EndsWith("\"4\",\"3\",\"13\",\"1\",\"N:ADC\"", Block(w.Save(), "[WORK_001]")[0]);
                w.Click(f.buttonAdvSetItem);
                Assert.False(f.groupAdvSetItem.Visible);

                w.UI(() => { f.comboBarcode.SelectedIndex = 0; f.comboAddOnItem.SelectedIndex = 0; });
                // Each barcode index writes only the fields it supports. Index 0 ends with the
                // add-on field, index 1 with the check digit field, and index 6 with a lone "K"
                // and no advanced button.
                Assert.EndsWith("\"A:S\"", Block(w.Save(), "[WORK_001]")[0]);
                w.UI(() => f.comboBarcode.SelectedIndex = 1);
                Assert.EndsWith("\"I:C\"", Block(w.Save(), "[WORK_001]")[0]);
                w.UI(() => f.comboBarcode.SelectedIndex = 6);
                Assert.False(f.buttonAdvSetItem.Visible);
                Assert.EndsWith("\"K\"", Block(w.Save(), "[WORK_001]")[0]);
                w.UI(() => f.comboBarcode.SelectedIndex = 8);
                Assert.True(f.buttonAdvSetItem.Visible);
                // Index 8 writes all eight fields, each with its current choice.
                Assert.EndsWith("\"A:S\",\"I:C\",\"H:C\",\"N:ADC\",\"M:C\",\"L\",\"K\",\"R\"", Block(w.Save(), "[WORK_001]")[0]);
            }
        }

        [Fact]
        public void CheckWorkProperties()
        {
            using (Window w = Open())
            {
                MainForm f = w.Form;
                w.Select(1, 1);
                Type(w, f.textWorkNameCheck, "出荷照合");
                Type(w, f.textMasterName, "伝票番号");
                Assert.Equal("2. 出荷照合", w.Node(1, 1).Text);
                // The master name is shown as the check work's only child node.
                Assert.Equal("伝票番号", w.Node(1, 1, 0).Text);
                w.Click(f.buttonAdvSetCheck);
                Assert.True(f.groupAdvSetCheck.Visible);
                w.UI(() => { f.comboAddOnCheck.SelectedIndex = 0; f.comboCheckDigitCheck.SelectedIndex = 0; });
                w.Click(f.buttonAdvSetCheck);
                Assert.False(f.groupAdvSetCheck.Visible);
                string[] lines = w.Save();
                Assert.Equal("\"1\",\"出荷照合\",\"\",\"\"", Block(lines, "[MENU]")[1]);
                // The master is the single D line of [WORK_002], written with input way 4 and the
                // add-on and check digit choices made above.
                Assert.Equal("\"D\",\"伝票番号\",\"4\",\"1\",\"99\",\"0\",\"A:S\",\"I:C\",\"H:C\",\"N:??C\",\"M:C\",\"L\",\"K\",\"R\"", Block(lines, "[WORK_002]")[0]);
            }
        }
    }
}
