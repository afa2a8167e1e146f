/*
 * Edits a settings document made of one common-settings object and an ordered list of work
 * entries, shown as a four-level tree beside a property panel. The form owns the data (cdData,
 * alWorkData) and hands the same references to a tree helper and a property-window helper, which
 * are rebuilt whenever a new or opened setting replaces the data. A button-state helper lives for
 * the form's whole life. Tree selection decides which properties show and which buttons are
 * enabled, and each control's change handler writes straight into the selected work or item.
 * Structural edits change the data list first and then the tree, so a work node's index stays
 * equal to its position in alWorkData, and saving checks the file name, then the works, before
 * writing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BHT_900_Easy_Pack_Ad_Setting_Tool.Properties;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
    /// <summary>
    /// メインフォーム(ツリーとプロパティウィンドウで設定ファイルを編集する)
    /// </summary>
    partial class MainForm : Form
    {
        // 作業の種類
        private const int COLLECT_WORK     = 0;
        private const int PAIR_CHECK_WORK  = 1;
        private const int MULTI_CHECK_WORK = 2;

        // ツリーの階層
        private const int LEVEL_TOP  = 0;
        /// <summary>
        /// Tree depth as reported by TreeNode.Level: 0 is the common-settings or work-list root, 1
        /// a work, 2 its header or data group, 3 an item.
        /// </summary>
        private const int LEVEL_WORK = 1;
        private const int LEVEL_SUB  = 2;
        private const int LEVEL_ITEM = 3;

        // ノードのインデックス
        private const int INDEX_COMMON    = 0;
        /// <summary>
        /// INDEX_COMMON and INDEX_WORK_LIST are positions among the root nodes; INDEX_HEADER and
        /// INDEX_DATA are positions of the two group nodes under a work, and the group index also
        /// picks alHeader or alData in SelectedItem and ChangeItemData.
        /// </summary>
        private const int INDEX_WORK_LIST = 1;
        private const int INDEX_HEADER    = 0;
        private const int INDEX_DATA      = 1;
        /// <summary>
        /// A check work's master item is the first entry of its data list.
        /// </summary>
        private const int MASTER_DATA_INDEX = 0;

        // 入力形態(コンボのインデックス順)
        private readonly int[] INPUT_WAY = { 4, 3, 7 };
        /// <summary>
        /// INPUT_WAY turns the input-way combo index into the stored value (index 0 stores 4, index
        /// 1 stores 3, index 2 stores 7); INDEX_INPUT_KEY is the combo index that gets the
        /// key-input layout.
        /// </summary>
        private const int INDEX_INPUT_KEY = 1;

        // バーコードの種類
        private const int BARCODE_POS     = 0;
        /// <summary>
        /// These are comboBarcode indexes, not separate codes: LayoutBarcode switches on
        /// SelectedIndex, and the barcode handler stores the index itself in ItemData.Barcode.
        /// Indexes 5 to 7 have no constant and fall to the default layout.
        /// </summary>
        private const int BARCODE_ITF     = 1;
        private const int BARCODE_STF     = 2;
        private const int BARCODE_CODABAR = 3;
        private const int BARCODE_CODE39  = 4;
        private const int BARCODE_ALL     = 8;

        // システム設定
        private const int SYSTEM_VALUE = -1;
        // ライト省電力設定の刻み(分)
        private const int LCD_POWER_SAVE_STEP = 5;
        // 詳細共通設定グループの高さ
        private const int COMMON_GROUP_HEIGHT_HIGH = 190;

        // 入力制限(バイト)
        private const int LIMIT_WORK_NAME = 14;
        /// <summary>
        /// LIMIT_FILE_NAME bounds the file name box, and LIMIT_ITEM_NAME is shared by item names
        /// and check-work master names.
        /// </summary>
        private const int LIMIT_FILE_NAME = 12;
        private const int LIMIT_ITEM_NAME = 16;

        // ツリーのアイコン数
        private const int IMAGE_COUNT = 13;

        // 設定ファイルの拡張子
        private const string EXTENSION_D = ".04D";
        /// <summary>
        /// Save accepts only these two extensions; CheckSaveFileName upper-cases the typed
        /// extension first, so ".04d" passes too.
        /// </summary>
        private const string EXTENSION_P = ".04P";

        /// <summary>
        /// cdData and alWorkData are replaced together in SetSetting; wtTree and pwProperty are
        /// constructed with those references, so they are recreated at the same time to stay
        /// pointed at the current data.
        /// </summary>
        private CommonData     cdData;          // 共通設定
        private ArrayList      alWorkData;      // 作業データ
        private WorkTree       wtTree;          // ツリー操作
        private PropertyWindow pwProperty;      // プロパティウィンドウ操作
        /// <summary>
        /// wbButton is made once in the constructor and kept across new and opened settings.
        /// </summary>
        private WorkButton     wbButton;        // ボタン状態操作

        public MainForm()
        {
            InitializeComponent();

            // ツリー用のアイコン(空白のプレースホルダ)
            for (int i = 0; i < IMAGE_COUNT; i++)
            {
                // Blank 16x16 bitmaps fill the tree image list so that IMAGE_COUNT image slots
                // exist.
                imageList.Images.Add(new Bitmap(16, 16));
            }

            // wbButton must exist before NewSetting, because SetSetting calls
            // wbButton.DisabledButtonState.
            wbButton = new WorkButton(this);
            NewSetting();
        }

        #region 設定の新規・読込・保存

        /// <summary>
        /// 新しい設定(共通設定の初期値と既定の3作業)
        /// </summary>
        private void NewSetting()
        {
            // SetSetting runs before any work is added: it installs the empty list and the new
            // tree helper that the following Add calls use.
            CommonData cd = new CommonData();
            cd.InitCommonData();
            ArrayList al = new ArrayList();
            SetSetting(cd, al);

            // Each work is appended to alWorkData before its tree add call, the same order
            // OpenSetting uses, so the new node's index matches the list position.
            WorkData wdCollect = new WorkData(COLLECT_WORK);
            wdCollect.SetDefaultCollectWork();
            alWorkData.Add(wdCollect);
            wtTree.AddCollectWork();

            WorkData wdPair = new WorkData(PAIR_CHECK_WORK);
            wdPair.SetDefaultPairCheckWork();
            alWorkData.Add(wdPair);
            wtTree.AddPairCheckWork();

            WorkData wdMulti = new WorkData(MULTI_CHECK_WORK);
            wdMulti.SetDefaultMultiCheckWork();
            alWorkData.Add(wdMulti);
            wtTree.AddMultiCheckWork();

            // Expands the work-list root so the three default works are visible after a reset.
            treeView.Nodes[INDEX_WORK_LIST].Expand();
        }

        /// <summary>
        /// 共通設定と作業データを差し替え、ツリーを空にする
        /// </summary>
        private void SetSetting(CommonData cd, ArrayList al)
        {
            // The caller's objects become the live data by reference.
            cdData = cd;
            alWorkData = al;
            // Selection is cleared before the helpers are rebuilt, so no node from the previous
            // setting stays selected.
            treeView.SelectedNode = null;
            wtTree = new WorkTree(this, alWorkData);
            pwProperty = new PropertyWindow(this, cdData, alWorkData);
            // With the new helpers in place, the old work nodes are cleared, the property panel is
            // hidden and the button helper is put into its disabled state until a node is
            // selected.
            wtTree.DelWorkView();
            pwProperty.HideProperty();
            wbButton.DisabledButtonState();
        }

        /// <summary>
        /// 設定ファイルを読み込み、ツリーを作り直す
        /// </summary>
        /// <param name="strFilePath">設定ファイル</param>
        private bool OpenSetting(string strFilePath)
        {
            // Reading goes into a temporary CommonData and list, so a failed read returns false
            // and leaves the current setting and tree unchanged.
            CommonData cd = new CommonData();
            ArrayList al = new ArrayList();
            if (!new ReadFile(cd, al).ReadSetting(strFilePath))
            {
                return false;
            }
            // A fresh empty list is installed instead of al so each work can be appended just
            // before its tree node is built.
            SetSetting(cd, new ArrayList());
            // 作業を1つずつツリーに追加する(ツリーは作業データの件数目を表示するため)
            foreach (WorkData wd in al)
            {
                alWorkData.Add(wd);
                switch (wd.WorkType)
                {
                    case COLLECT_WORK:
                        wtTree.AddCollectWork();
                        break;
                    case PAIR_CHECK_WORK:
                        wtTree.AddPairCheckWork();
                        break;
                    case MULTI_CHECK_WORK:
                        wtTree.AddMultiCheckWork();
                        break;
                }
            }
            treeView.Nodes[INDEX_WORK_LIST].Expand();
            return true;
        }

        /// <summary>
        /// 保存するファイル名のチェック
        /// </summary>
        /// <param name="strFilePath">保存先</param>
        /// <returns>エラーメッセージ(正常時はnull)</returns>
        private string CheckSaveFileName(string strFilePath)
        {
            // Checks run in order and the first failure wins; Path.GetFileName is empty when the
            // path ends in a directory separator.
            string strName = Path.GetFileName(strFilePath);
            if (0 == strName.Length)
            {
                return Resources.ERROR_FILE_NAME_NON;
            }
            if (strName.StartsWith("."))
            {
                return Resources.ERROR_FILE_PERIOD_START;
            }
            // A name with two or more periods has different first and last positions, e.g.
            // "a.b.04D" gives 1 and 3.
            if (strName.IndexOf(".") != strName.LastIndexOf("."))
            {
                return Resources.ERROR_FILE_PL_PERIOD;
            }
            // Reached only with zero or one period; with none the name has no extension and a
            // warning text is returned, which SaveSetting treats like any other message and does
            // not save.
            if (-1 == strName.IndexOf("."))
            {
                return Resources.WARNING_FILE_NAME;
            }
            // Example: "WORK.04p" gives ".04P" after ToUpper and passes; "WORK.txt" gives ".TXT"
            // and fails.
            string strExtension = Path.GetExtension(strName).ToUpper();
            if (EXTENSION_D != strExtension && EXTENSION_P != strExtension)
            {
                return Resources.ERROR_FILE_EXTENSION;
            }
            return null;
        }

        /// <summary>
        /// 保存する設定のチェック
        /// </summary>
        /// <returns>エラーメッセージ(正常時はnull)</returns>
        private string CheckSaveSetting()
        {
            // An empty work list cannot be saved.
            if (0 == alWorkData.Count)
            {
                return Resources.ERROR_SAVE_NO_WORK;
            }
            // Only collect works are checked; check works are skipped. The first collect work with
            // no data items, or with a file name that CheckString.CheckFileName answers with any
            // non-zero result, stops the loop with its message.
            foreach (WorkData wd in alWorkData)
            {
                if (COLLECT_WORK != wd.WorkType)
                {
                    continue;
                }
                if (0 == wd.alData.Count)
                {
                    return Resources.ERROR_SAVE_NO_DATA_ITEM;
                }
                if (0 != CheckString.CheckFileName(wd.WorkFileName, alWorkData))
                {
                    return Resources.ERROR_SAVE_WRONG_FILE_NAME;
                }
            }
            return null;
        }

        /// <summary>
        /// 設定ファイルの保存
        /// </summary>
        /// <param name="strFilePath">保存先</param>
        /// <returns>保存したらtrue</returns>
        private bool SaveSetting(string strFilePath)
        {
            // Setting checks run only when the file name passes, so the user sees one message at a
            // time.
            string strError = CheckSaveFileName(strFilePath);
            if (null == strError)
            {
                strError = CheckSaveSetting();
            }
            if (null != strError)
            {
                MessageBox.Show(this, strError, Resources.TITLE_APPLICATION);
                return false;
            }
            // An existing file is overwritten only after a Yes answer; any other answer returns
            // false without writing.
            if (File.Exists(strFilePath)
                && DialogResult.Yes != MessageBox.Show(this, Resources.ERROR_FILE_SAME_NAME, Resources.TITLE_APPLICATION, MessageBoxButtons.YesNo))
            {
                return false;
            }
            // The result is whatever WriteFile.WriteSetting reports.
            return new WriteFile(cdData, alWorkData).WriteSetting(strFilePath);
        }

        private void menuNew_Click(object sender, EventArgs e)
        {
            NewSetting();
        }

        private void menuOpen_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == openFileDialog.ShowDialog(this))
            {
                // The current setting is replaced only when the read succeeds.
                OpenSetting(openFileDialog.FileName);
            }
        }

        private void menuSave_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == saveFileDialog.ShowDialog(this))
            {
                SaveSetting(saveFileDialog.FileName);
            }
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region ツリーの選択

        /// <summary>
        /// 選択中ノードの作業データ
        /// </summary>
        private WorkData SelectedWork()
        {
            // Walks up from the selection to the level-1 node. Example: an item node (level 3)
            // climbs to its group (2), then to its work (1); if that work is the third child of
            // the work list, alWorkData[2] is returned.
            TreeNode node = treeView.SelectedNode;
            while (null != node && LEVEL_WORK < node.Level)
            {
                node = node.Parent;
            }
            // Root nodes (level 0) and an empty selection give null.
            if (null == node || LEVEL_WORK != node.Level)
            {
                return null;
            }
            return (WorkData)alWorkData[node.Index];
        }

        /// <summary>
        /// 選択中の項目ノードの項目データ
        /// </summary>
        private ItemData SelectedItem()
        {
            // Only item nodes have item data; for them SelectedWork finds a work, because an item
            // node always has a level-1 ancestor.
            TreeNode node = treeView.SelectedNode;
            if (null == node || LEVEL_ITEM != node.Level)
            {
                return null;
            }
            WorkData wd = SelectedWork();
            // The parent group's position picks the list: index 0 is alHeader, anything else
            // alData.
            return (ItemData)(INDEX_HEADER == node.Parent.Index ? wd.alHeader : wd.alData)[node.Index];
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // wd is null when a root node is selected; only the root branch runs then, and it does
            // not use wd.
            TreeNode node = e.Node;
            WorkData wd = SelectedWork();
            switch (node.Level)
            {
                case LEVEL_TOP:
                    if (INDEX_COMMON == node.Index)
                    {
                        // 共通設定
                        pwProperty.SelectCommonNode();
                        wbButton.DisabledButtonState();
                    }
                    else
                    {
                        // ワーク一覧
                        pwProperty.HideProperty();
                        wbButton.WorkViewNodeButtonState(alWorkData.Count);
                    }
                    break;
                case LEVEL_WORK:
                    if (COLLECT_WORK == wd.WorkType)
                    {
                        // Collect works and check works have different property layouts;
                        // node.Index is the work's position in alWorkData.
                        pwProperty.SelectCollectNode(node.Index);
                    }
                    else
                    {
                        pwProperty.SelectCheckWorkNode(node.Index);
                    }
                    wbButton.WorkNodeButtonState();
                    break;
                // Group nodes have no properties. Check works get disabled buttons here; a collect
                // work's header or data group passes its current item count to the button helper.
                case LEVEL_SUB:
                    pwProperty.HideProperty();
                    if (COLLECT_WORK != wd.WorkType)
                    {
                        wbButton.DisabledButtonState();
                    }
                    else if (INDEX_HEADER == node.Index)
                    {
                        wbButton.HeaderNodeButtonState(wd.alHeader.Count);
                    }
                    else
                    {
                        wbButton.DataNodeButtonState(wd.alData.Count);
                    }
                    break;
                case LEVEL_ITEM:
                    // node.Parent.Parent.Index is the work position and node.Index the item
                    // position within its group.
                    if (INDEX_HEADER == node.Parent.Index)
                    {
                        pwProperty.SelectHeaderItemNode(node.Parent.Parent.Index, node.Index);
                        wbButton.HeaderItemNodeButtonState();
                    }
                    else
                    {
                        pwProperty.SelectDataItemNode(node.Parent.Parent.Index, node.Index);
                        wbButton.DataItemNodeButtonState();
                    }
                    // LayoutInputWay reads comboInputWay and comboBarcode, so it runs after the
                    // property window has been pointed at the item.
                    LayoutInputWay();
                    break;
            }
        }

        #endregion

        #region ツリーの編集ボタン

        private void buttonAddWork_Click(object sender, EventArgs e)
        {
            // 作業の種類を選ぶ
            contextAddWork.Show(buttonAddWork, new Point(0, buttonAddWork.Height));
        }

        private void menuAddCollect_Click(object sender, EventArgs e)
        {
            // A new collect work gets the default description and file name resources, while check
            // works start with an empty file name. The work is appended last, then its tree node,
            // then buttons are refreshed with the new count.
            alWorkData.Add(new WorkData(COLLECT_WORK, Resources.DESCRIPTION_COLLECT, Resources.FILE_NAME));
            wtTree.AddCollectWork();
            wbButton.WorkViewNodeButtonState(alWorkData.Count);
        }

        private void menuAddPairCheck_Click(object sender, EventArgs e)
        {
            alWorkData.Add(new WorkData(PAIR_CHECK_WORK, Resources.DESCRIPTION_PAIR_CHECK, ""));
            wtTree.AddPairCheckWork();
            wbButton.WorkViewNodeButtonState(alWorkData.Count);
        }

        private void menuAddMultiCheck_Click(object sender, EventArgs e)
        {
            alWorkData.Add(new WorkData(MULTI_CHECK_WORK, Resources.DESCRIPTION_MULTI_CHECK, ""));
            wtTree.AddMultiCheckWork();
            wbButton.WorkViewNodeButtonState(alWorkData.Count);
        }

        private void buttonAddHeader_Click(object sender, EventArgs e)
        {
            WorkData wd = SelectedWork();
            // The default name numbers from the current count, e.g. with 2 headers the new one is
            // NAME_HEADER followed by 3; the data is added before the tree node.
            string strName = Resources.NAME_HEADER + (wd.alHeader.Count + 1).ToString();
            wd.AddHeader(strName);
            wtTree.AddHeaderItemNode(strName);
            wbButton.HeaderNodeButtonState(wd.alHeader.Count);
        }

        private void buttonAddData_Click(object sender, EventArgs e)
        {
            WorkData wd = SelectedWork();
            // Same numbering for data items, counted from alData.
            string strName = Resources.NAME_DATA + (wd.alData.Count + 1).ToString();
            wd.AddData(strName);
            wtTree.AddDataItemNode(strName);
            wbButton.DataNodeButtonState(wd.alData.Count);
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView.SelectedNode;
            // Swaps with the previous sibling; work entries are swapped in alWorkData first, so
            // list order matches node order. Example: the work at index 2 trades places with index
            // 1.
            if (LEVEL_WORK == node.Level)
            {
                // 作業データを入れ替えてからツリーを入れ替える
                object wd = alWorkData[node.Index - 1];
                alWorkData[node.Index - 1] = alWorkData[node.Index];
                alWorkData[node.Index] = wd;
                wtTree.UpWorkNode();
            }
            else
            {
                // For items, ChangeItemData gets the lower of the two positions and the group
                // index (0 header, 1 data); buttonDown passes node.Index and buttonUp node.Index -
                // 1, so the same call serves both directions.
                SelectedWork().ChangeItemData(node.Index - 1, node.Parent.Index);
                wtTree.UpItemNode();
            }
            // Button states are updated after both the data and the tree have moved.
            wbButton.NodeUp();
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView.SelectedNode;
            if (LEVEL_WORK == node.Level)
            {
                // Mirror of buttonUp: the work trades places with the one at node.Index + 1.
                object wd = alWorkData[node.Index + 1];
                alWorkData[node.Index + 1] = alWorkData[node.Index];
                alWorkData[node.Index] = wd;
                wtTree.DownWorkNode();
            }
            else
            {
                SelectedWork().ChangeItemData(node.Index, node.Parent.Index);
                wtTree.DownItemNode();
            }
            wbButton.NodeDown();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView.SelectedNode;
            // Work nodes and item nodes get different confirmation texts; any answer but Yes
            // leaves data and tree unchanged.
            string strMessage = LEVEL_WORK == node.Level ? Resources.DELETE_WORK : Resources.DELETE_ITEM;
            if (DialogResult.Yes != MessageBox.Show(this, strMessage, Resources.TITLE_APPLICATION, MessageBoxButtons.YesNo))
            {
                return;
            }
            // The data entry is removed before the tree node: a work by its position in
            // alWorkData, an item from alHeader or alData according to its group.
            if (LEVEL_WORK == node.Level)
            {
                alWorkData.RemoveAt(node.Index);
            }
            else if (INDEX_HEADER == node.Parent.Index)
            {
                SelectedWork().DelHeaderItem(node.Index);
            }
            else
            {
                SelectedWork().DelDataItem(node.Index);
            }
            wtTree.DelSelNode();
        }

        #endregion

        #region 共通設定

        private void numericAutoPowerOff_ValueChanged(object sender, EventArgs e)
        {
            // NumericUpDown.Value is a decimal; it is cast to int for storage.
            cdData.AutoPowerOff = (int)numericAutoPowerOff.Value;
        }

        private void radioUseSystem_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when the radio is cleared; only the newly checked state is
            // acted on.
            if (!radioUseSystem.Checked)
            {
                return;
            }
            // システム設定を使う(詳細共通設定グループは表示しない)
            cdData.BuzzVib = SYSTEM_VALUE;
            cdData.BuzzVol = SYSTEM_VALUE;
            cdData.LCDBright = SYSTEM_VALUE;
            cdData.LCDPowerSave = SYSTEM_VALUE;
            pwProperty.SelectCommonNode();
        }

        private void radioEachSetting_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing individual settings only enlarges the group; the stored values change when
            // the user picks from the combos.
            if (radioEachSetting.Checked)
            {
                // 詳細共通設定グループを表示
                groupSystem.Height = COMMON_GROUP_HEIGHT_HIGH;
            }
        }

        private void comboBuzzVib_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo index 0 maps to -1, the same value as SYSTEM_VALUE, and each later index to
            // one less, e.g. index 3 stores 2. The volume and brightness handlers below follow the
            // same rule.
            cdData.BuzzVib = comboBuzzVib.SelectedIndex - 1;
        }

        private void comboBuzzVol_SelectedIndexChanged(object sender, EventArgs e)
        {
            cdData.BuzzVol = comboBuzzVol.SelectedIndex - 1;
        }

        private void comboLCDBright_SelectedIndexChanged(object sender, EventArgs e)
        {
            cdData.LCDBright = comboLCDBright.SelectedIndex - 1;
        }

        private void comboLCDPowerSave_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 stores SYSTEM_VALUE; index n stores (n - 1) * 5 minutes, e.g. index 1 stores
            // 0 and index 3 stores 10.
            if (0 == comboLCDPowerSave.SelectedIndex)
            {
                cdData.LCDPowerSave = SYSTEM_VALUE;
            }
            else
            {
                cdData.LCDPowerSave = (comboLCDPowerSave.SelectedIndex - 1) * LCD_POWER_SAVE_STEP;
            }
        }

        #endregion

        #region 作業・項目のプロパティ

        /// <summary>
        /// 入力文字のバイト数制限(制御文字は通す)
        /// </summary>
        private static void LimitInput(TextBox textBox, KeyPressEventArgs e, int iLimitByte)
        {
            // The current text minus the selected span, which the keystroke would replace, is
            // checked together with the typed character against the byte limit; Handled = true
            // drops the key. Control characters such as Backspace pass without a check.
            if (!char.IsControl(e.KeyChar)
                && !CheckString.LimitName(textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength), e.KeyChar.ToString(), iLimitByte))
            {
                e.Handled = true;
            }
        }

        private void textWorkNameCollect_KeyPress(object sender, KeyPressEventArgs e)
        {
            LimitInput(textWorkNameCollect, e, LIMIT_WORK_NAME);
        }

        private void textWorkNameCollect_TextChanged(object sender, EventArgs e)
        {
            // Both work-name boxes write through SetWorkName.
            SetWorkName(textWorkNameCollect.Text);
        }

        private void textWorkNameCheck_KeyPress(object sender, KeyPressEventArgs e)
        {
            LimitInput(textWorkNameCheck, e, LIMIT_WORK_NAME);
        }

        private void textWorkNameCheck_TextChanged(object sender, EventArgs e)
        {
            SetWorkName(textWorkNameCheck.Text);
        }

        /// <summary>
        /// 作業名をデータとツリーに反映
        /// </summary>
        private void SetWorkName(string strName)
        {
            WorkData wd = SelectedWork();
            // Writes only while a work node itself is selected; text changes while another level
            // is selected are ignored.
            if (null == wd || LEVEL_WORK != treeView.SelectedNode.Level)
            {
                return;
            }
            wd.WorkName = strName;
            // The tree label is taken from the stored value after assignment.
            wtTree.ChangeWorkNodeName(wd.WorkName);
        }

        private void textFileName_KeyPress(object sender, KeyPressEventArgs e)
        {
            LimitInput(textFileName, e, LIMIT_FILE_NAME);
        }

        private void textFileName_TextChanged(object sender, EventArgs e)
        {
            // Unlike SetWorkName there is no level check: the work of the selected node, or of any
            // node under it, receives the file name.
            WorkData wd = SelectedWork();
            if (null != wd)
            {
                wd.WorkFileName = textFileName.Text;
            }
        }

        private void comboAutoDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            WorkData wd = SelectedWork();
            if (null != wd)
            {
                // The combo index is stored directly as TimeStamp.
                wd.TimeStamp = comboAutoDate.SelectedIndex;
            }
        }

        private void textItemName_KeyPress(object sender, KeyPressEventArgs e)
        {
            LimitInput(textItemName, e, LIMIT_ITEM_NAME);
        }

        private void textItemName_TextChanged(object sender, EventArgs e)
        {
            // SelectedItem is null unless an item node is selected, so changes made while another
            // node is shown are not stored.
            ItemData id = SelectedItem();
            if (null != id)
            {
                id.Name = textItemName.Text;
                wtTree.ChangeItemNodeName(id.Name);
            }
        }

        private void comboInputWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemData id = SelectedItem();
            // SelectedIndex is -1 when nothing is chosen, which would be out of range for
            // INPUT_WAY. Example: index 2 stores 7, then the layout is redone.
            if (null != id && 0 <= comboInputWay.SelectedIndex)
            {
                id.InputWay = INPUT_WAY[comboInputWay.SelectedIndex];
                LayoutInputWay();
            }
        }

        /// <summary>
        /// 入力形態とバーコードの種類に合わせてアイテムプロパティを配置
        /// </summary>
        private void LayoutInputWay()
        {
            // Decides from the combo index, not from the stored ItemData value; only index 1 gets
            // the key layout, and every other index, -1 included, gets the barcode layout plus its
            // detail layout.
            if (INDEX_INPUT_KEY == comboInputWay.SelectedIndex)
            {
                pwProperty.SelectKeyInput();
            }
            else
            {
                pwProperty.SelectBarInput();
                LayoutBarcode();
            }
        }

        /// <summary>
        /// バーコードの種類に合わせてバーコード詳細設定を配置
        /// </summary>
        private void LayoutBarcode()
        {
            // Cases are combo indexes; any index without a case, -1 included, gets the no-option
            // layout.
            switch (comboBarcode.SelectedIndex)
            {
                case BARCODE_POS:
                    // 追加文字
                    pwProperty.SelectBarPos();
                    break;
                case BARCODE_ITF:
                case BARCODE_STF:
                case BARCODE_CODE39:
                    // チェックデジット
                    pwProperty.SelectBarCheckDigit();
                    break;
                case BARCODE_CODABAR:
                    // チェックデジット、開始・終了文字
                    pwProperty.SelectBarCodabar();
                    break;
                case BARCODE_ALL:
                    pwProperty.SelectBarAll();
                    break;
                default:
                    // Code93, Code128, RSS は詳細設定なし
                    pwProperty.SelectBarNonOpt();
                    break;
            }
        }

        private void comboBarcode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemData id = SelectedItem();
            if (null != id)
            {
                // The combo index itself is stored as the barcode value before the detail layout
                // is redone.
                id.Barcode = comboBarcode.SelectedIndex;
                LayoutBarcode();
            }
        }

        private void comboReInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemData id = SelectedItem();
            if (null != id)
            {
                id.Overlap = comboReInput.SelectedIndex;
            }
        }

        private void numericMinDigit_ValueChanged(object sender, EventArgs e)
        {
            ItemData id = SelectedItem();
            if (null != id)
            {
                // The decimal Value is cast to int, as with the auto power off setting.
                id.MinDigit = (int)numericMinDigit.Value;
            }
        }

        private void numericMaxDigit_ValueChanged(object sender, EventArgs e)
        {
            ItemData id = SelectedItem();
            if (null != id)
            {
                id.MaxDigit = (int)numericMaxDigit.Value;
            }
        }

        private void comboAddOnItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemData id = SelectedItem();
            if (null != id)
            {
                // AddOn, CheckDigit, StartChar and StopChar each store the selected combo index
                // unchanged.
                id.AddOn = comboAddOnItem.SelectedIndex;
            }
        }

        private void comboCheckDigitItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemData id = SelectedItem();
            if (null != id)
            {
                id.CheckDigit = comboCheckDigitItem.SelectedIndex;
            }
        }

        private void comboStartChar_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemData id = SelectedItem();
            if (null != id)
            {
                id.StartChar = comboStartChar.SelectedIndex;
            }
        }

        private void comboStopChar_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemData id = SelectedItem();
            if (null != id)
            {
                id.StopChar = comboStopChar.SelectedIndex;
            }
        }

        private void buttonAdvSetItem_Click(object sender, EventArgs e)
        {
            // Opens or closes the collect item's advanced barcode group depending on whether it is
            // visible now.
            if (groupAdvSetItem.Visible)
            {
                pwProperty.CloseBarSettingCollect();
            }
            else
            {
                pwProperty.OpenBarSettingCollect();
            }
        }

        /// <summary>
        /// 選択中の検品作業のマスタ項目
        /// </summary>
        private ItemData SelectedMaster()
        {
            WorkData wd = SelectedWork();
            // Master properties apply only when a check work node itself is selected; collect
            // works, deeper nodes and roots give null.
            if (null == wd || COLLECT_WORK == wd.WorkType || LEVEL_WORK != treeView.SelectedNode.Level)
            {
                return null;
            }
            // This reads alData[0] directly, so a check work must hold at least one data item
            // here.
            return (ItemData)wd.alData[MASTER_DATA_INDEX];
        }

        private void textMasterName_KeyPress(object sender, KeyPressEventArgs e)
        {
            LimitInput(textMasterName, e, LIMIT_ITEM_NAME);
        }

        private void textMasterName_TextChanged(object sender, EventArgs e)
        {
            ItemData id = SelectedMaster();
            if (null != id)
            {
                id.Name = textMasterName.Text;
                // Renames the master in the data, then its tree node.
                wtTree.ChangeMasterNodeName(id.Name);
            }
        }

        private void comboAddOnCheck_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemData id = SelectedMaster();
            if (null != id)
            {
                // Same combo-index storage as the collect item combos, applied to the master.
                id.AddOn = comboAddOnCheck.SelectedIndex;
            }
        }

        private void comboCheckDigitCheck_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemData id = SelectedMaster();
            if (null != id)
            {
                id.CheckDigit = comboCheckDigitCheck.SelectedIndex;
            }
        }

        private void buttonAdvSetCheck_Click(object sender, EventArgs e)
        {
            // Same toggle as buttonAdvSetItem, for the check work's advanced group.
            if (groupAdvSetCheck.Visible)
            {
                pwProperty.CloseBarSettingCheck();
            }
            else
            {
                pwProperty.OpenBarSettingCheck();
            }
        }

        #endregion
    }
}
