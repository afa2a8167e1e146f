/*
 * Drives MainForm's property panels from the selected tree node and from item option changes. Each
 * public Select*Node method copies values from the shared CommonData, or from a WorkData entry of
 * the shared ArrayList, into controls. It then shows one of panelCommon, panelCollect, panelItem
 * and panelCheck and hides the other three. The other public methods rearrange the item panel when
 * the input way or barcode type changes: they move rows to fixed Y positions, show or hide them,
 * and resize the detail group. The methods shown write to the form and never back to the data.
 */
using System.Collections;
using System.Windows.Forms;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
    class PropertyWindow
    {
        // <<定数>>
        // ------------------------------------
        // マスタデータノードのソースデータ位置
        private const int MASTER_DATA_INDEX = 0;
        // プロパティウインドウのアイテムラベルのy座標の配置(1/2)
        private const int ITEM_LABEL_TOP1  =  75;
        /// <summary>
        /// Item panel rows sit 30 pixels apart, and each label is placed 3 pixels below its control
        /// (label 75, control 72). This keeps a moved label aligned with the control beside it.
        /// </summary>
        private const int ITEM_LABEL_TOP2  = 105;
        private const int ITEM_LABEL_TOP3  = 135;
        private const int ITEM_LABEL_TOP4  = 165;
        // プロパティウインドウのアイテムコントロールのy座標の配置(2/2)
        private const int ITEM_CTRL_TOP1   =  72;
        /// <summary>
        /// Control positions must change together with the label positions above, or a label and
        /// its control drift out of line.
        /// </summary>
        private const int ITEM_CTRL_TOP2   = 102;
        private const int ITEM_CTRL_TOP3   = 132;
        private const int ITEM_CTRL_TOP4   = 162;
        // バーコード詳細プロパティウインドウの配置(1/6)
        private const int BAR_LABEL_TOP1   =  35;
        /// <summary>
        /// The barcode detail group uses the same 30-pixel row step and 3-pixel label offset,
        /// starting 40 pixels higher than the item panel rows (35 against 75).
        /// </summary>
        private const int BAR_LABEL_TOP2   =  65;
        private const int BAR_LABEL_TOP3   =  95;
        private const int BAR_LABEL_TOP4   = 125;
        // バーコード詳細プロパティウインドウの配置(2/6)
        private const int BAR_CTRL_TOP1    =  32;
        private const int BAR_CTRL_TOP2    =  62;
        private const int BAR_CTRL_TOP3    =  92;
        private const int BAR_CTRL_TOP4    = 122;
        // バーコード詳細プロパティウインドウの配置(3/6)
        private const int BAR_ADV_GROUP_HEIGHT1 =  65;
        /// <summary>
        /// Detail group heights match the rows left visible: 65 for one row in SelectBarPos and
        /// SelectBarCheckDigit, 125 for three rows in SelectBarCodabar, and 155 for four rows in
        /// SelectBarAll.
        /// </summary>
        private const int BAR_ADV_GROUP_HEIGHT2 = 125;
        private const int BAR_ADV_GROUP_HEIGHT3 = 155;
        // バーコード詳細プロパティウインドウの配置(4/6)
        private const int COMMON_GROUP_HEIGHT_LOW  =  60;
        /// <summary>
        /// SetCommonData uses the high value to reveal the detailed common controls. It uses the
        /// low value, 60, to cut the group down when every tested common option is at the system
        /// value.
        /// </summary>
        private const int COMMON_GROUP_HEIGHT_HIGH = 190;

        // ソースデータ設定値(不正値)
        private const int INDEX_SYSTEM_VALUE    =   0;  // タグ内のデータ位置(不正値)
        /// <summary>
        /// CommonData stores -1 for an option left to the system. The matching combos keep that
        /// choice at index 0, which is why SetCommonData adds 1 to stored values.
        /// </summary>
        private const int SYSTEM_VALUE          =  -1;  // 入力値(不正値)

        // 入力形態 ソースデータ
        private const int INDEX_INPUT_BAR       =   0;  // タグ内のデータ位置(バーコード入力・AD情報書込)
        /// <summary>
        /// Combo positions and stored values follow different orders: index 0 shows stored 4, index
        /// 1 shows stored 3, and index 2 shows stored 7. SetItemData translates the stored value
        /// into the index.
        /// </summary>
        private const int INDEX_INPUT_KEY       =   1;  // タグ内のデータ位置(キー入力のみ)
        private const int INDEX_INPUT_BOTH      =   2;  // タグ内のデータ位置(キー入力+バーコード両対応)
        // 入力形態 設定値
        private const int INPUT_BAR             =   4;  // 入力値(バーコート入力のみ)
        /// <summary>
        /// These stored values are the same three that ItemData.InputWay accepts.
        /// </summary>
        private const int INPUT_KEY             =   3;  // 入力値(キー入力のみ)
        private const int INPUT_BOTH            =   7;  // 入力値(キー入力+バーコード入力)

        // バーコードの種類 ソースデータ
        private const int BARCODE_POS           =   0;  // タグ内のデータ位置(設定なし)
        /// <summary>
        /// These positions equal the numbers held in ItemData.Barcode (0 to 8). SetItemData
        /// therefore assigns Barcode straight to comboBarcode.SelectedIndex, and
        /// CloseBarSettingCollect reads the index back as a barcode type.
        /// </summary>
        private const int BARCODE_ITF           =   1;  // タグ内のデータ位置(ITF)
        private const int BARCODE_STF           =   2;  // タグ内のデータ位置(STF(チェック文字あり))
        private const int BARCODE_CODABAR       =   3;  // タグ内のデータ位置(CODABAR)
        private const int BARCODE_CODE39        =   4;  // タグ内のデータ位置(CODE39)
        private const int BARCODE_CODE93        =   5;  // タグ内のデータ位置(CODE93)
        private const int BARCODE_CODE128       =   6;  // タグ内のデータ位置(CODE128)
        private const int BARCODE_RSS           =   7;  // タグ内のデータ位置(RSS(GS1 DataBar))
        private const int BARCODE_ALL           =   8;  // タグ内のデータ位置(設定なし(全て))

        /// <summary>
        /// Only references are kept, so each selection reads whatever the passed-in CommonData and
        /// ArrayList hold at that moment.
        /// </summary>
        private MainForm       mfForm;          // [I/ ] メインフォーム
        private CommonData     cdData;             // [I/ ] 共通設定
        private ArrayList      alWorkData;         // [I/ ] 作業データ

        /// <summary>
        /// プロパティーウインドウ操作クラスの生成
        /// <value>
        ///   mfForm        [I/ ] メインフォーム
        ///   cdData        [I/ ] 共通設定
        ///   alWorkData    [I/ ] 作業データのリスト
        /// </value>
        /// </summary>
        public PropertyWindow(MainForm mfForm, CommonData cdData, ArrayList alWorkData)
        {
            // メインフォームのオブジェクトを保存
            this.mfForm = mfForm;
            // 共通設定のオブジェクトを保存
            this.cdData     = cdData;
            // 作業データのオブジェクトを保存
            this.alWorkData = alWorkData;

        }

        /// <summary>
        /// 共通ノードを選択した時の処理
        /// </summary>
        public void SelectCommonNode()
        {
            // 共通設定情報をプロパティウィンドウに表示
            SetCommonData();

            // 共通設定プロパティウィンドウを表示
            ShowCommonProperty();
        }

        /// <summary>
        /// 共通設定情報をプロパティウィンドウに表示する
        /// </summary>
        private void SetCommonData()
        {
            // 共通設定データをプロパティウィンドウに表示
            mfForm.numericAutoPowerOff.Value    = cdData.AutoPowerOff;
            // Stored -1 (system) lands on index 0 and stored 0 on index 1. A value that maps past
            // the last combo entry makes the SelectedIndex setter throw
            // ArgumentOutOfRangeException.
            mfForm.comboBuzzVib.SelectedIndex   = cdData.BuzzVib + 1;
            mfForm.comboBuzzVol.SelectedIndex   = cdData.BuzzVol + 1;
            mfForm.comboLCDBright.SelectedIndex = cdData.LCDBright + 1;
            // Power saving is not a plain list position like the values above, so it gets its own
            // conversion, with the -1 case tested first.
            if (SYSTEM_VALUE == cdData.LCDPowerSave)
            {
                // Index 0 is the system entry, the same as the +1 mapping would give for -1.
                mfForm.comboLCDPowerSave.SelectedIndex = INDEX_SYSTEM_VALUE; // (0)システム設定
            }
            else
            {
                // Integer division groups the value into steps of 5: 10 gives 10/5+1 = index 3, 5
                // gives index 2, 0 gives index 1, and 7 also gives index 2.
                mfForm.comboLCDPowerSave.SelectedIndex = (cdData.LCDPowerSave / 5) + 1; // 省電力の設定値(分)→indexへの変換
            }
            // The use-system radio is chosen only when all four of these options are -1.
            // AutoPowerOff is not part of the test, and any single option other than -1 selects
            // the detailed layout.
            if (   (SYSTEM_VALUE == cdData.BuzzVib)
                && (SYSTEM_VALUE == cdData.BuzzVol)
                && (SYSTEM_VALUE == cdData.LCDBright)
                && (SYSTEM_VALUE == cdData.LCDPowerSave))
            {
                // 共通設定タグ KeyAdSetting がシステム設定のとき
                // 詳細共通設定グループは表示しない
                mfForm.groupSystem.Height = COMMON_GROUP_HEIGHT_LOW;
                // システム設定を利用するをチェックする
                mfForm.radioUseSystem.Checked = true;
            }
            else
            {
                // 共通設定タグ KeyAdSetting がシステム設定でないとき
                // 詳細共通設定グループは表示する
                mfForm.groupSystem.Height = COMMON_GROUP_HEIGHT_HIGH;
                // 詳細設定をチェックする
                mfForm.radioEachSetting.Checked = true;
            }
        }

        /// <summary>
        /// 共通設定プロパティウィンドウを表示する
        /// </summary>
        private void ShowCommonProperty()
        {
            // 共通設定プロパティーウィンドウの表示
            mfForm.panelCommon.Show();
            // 作業設定ウィンドウ非表示
            mfForm.panelCollect.Hide();
            // アイテム以外のプロパティウインドウを非表示
            mfForm.panelItem.Hide();
            // 検品作業設定プロパティウインドウ非表示
            mfForm.panelCheck.Hide();
        }

        /// <summary>
        /// 作業ノードを選択した時の処理
        /// </summary>
        /// <value>
        ///   iWorkIndex    [I/ ] 表示する作業データのインデックス
        /// </value>
        public void SelectCollectNode(int iWorkIndex)
        {
            // 作業設定の情報を作業設定プロパティに表示
            SetCollectWorkData(iWorkIndex);

            // 作業設定ウィンドウを表示
            ShowCollectProperty();
        }

        /// <summary>
        /// 作業設定情報を作業設定プロパティウィンドウに表示する
        /// </summary>
        /// <value>
        ///   iWorkIndex    [I/ ] 表示する作業データのインデックス
        /// </value>
        private void SetCollectWorkData(int iWorkIndex)
        {
            // iWorkIndex must be a valid position in alWorkData whose entry is a WorkData.
            // Otherwise the ArrayList indexer throws ArgumentOutOfRangeException or the cast
            // throws InvalidCastException.
            mfForm.textWorkNameCollect.Text = ((WorkData)alWorkData[iWorkIndex]).WorkName;
            mfForm.textFileName.Text        = ((WorkData)alWorkData[iWorkIndex]).WorkFileName;
            // TimeStamp is used directly as the combo position, so its numbering must follow the
            // order of comboAutoDate's entries.
            mfForm.comboAutoDate.SelectedIndex = ((WorkData)alWorkData[iWorkIndex]).TimeStamp;
        }

        /// <summary>
        /// 作業設定プロパティウィンドウを表示する
        /// </summary>
        private void ShowCollectProperty()
        {
            // 共通設定プロパティーウィンドウ非表示
            mfForm.panelCommon.Hide();
            // 作業設定ウィンドウ表示
            mfForm.panelCollect.Show();
            // アイテム以外のプロパティウインドウを非表示
            mfForm.panelItem.Hide();
            // 検品作業設定プロパティウインドウ非表示
            mfForm.panelCheck.Hide();
        }

        /// <summary>
        /// 作業内のアイテムノード(ヘッダ)を選択した時の処理
        /// <value>
        ///   iWorkIndex    [I/ ] 表示する作業データのインデックス
        ///   iSelNode      [I/ ] 選択されているノードのインデックス
        /// </value>
        /// </summary>
        public void SelectHeaderItemNode(int iWorkIndex, int iSelNode)
        {
            // 選択されているノードのアイテム情報を取得し、点検ヘッダプロパティに表示
            SetItemData((ItemData)((WorkData)alWorkData[iWorkIndex]).alHeader[iSelNode]);

            // アイテム設定プロパティウィンドウを表示
            ShowItemProperty();
        }

        /// <summary>
        /// 作業内のアイテムノード(データ)を選択した時の処理
        /// <value>
        ///   iWorkIndex    [I/ ] 表示する作業データのインデックス
        ///   iSelNode      [I/ ] 選択されているノードのインデックス
        /// </value>
        /// </summary>
        public void SelectDataItemNode(int iWorkIndex, int iSelNode)
        {
            // 選択されているノードのアイテム情報を取得し、点検データプロパティに表示
            SetItemData((ItemData)((WorkData)alWorkData[iWorkIndex]).alData[iSelNode]);
            // アイテム設定プロパティウィンドウを表示
            ShowItemProperty();
        }

        /// <summary>
        /// アイテム情報をアイテムプロパティウィンドウに表示する
        /// </summary>
        /// <value>
        ///   idData        [I/ ] アイテムデータ
        /// </value>
        private void SetItemData(ItemData idData)
        {
            // アイテム名をプロパティウィンドウに表示
            mfForm.textItemName.Text          = idData.Name;

            // アイテム設定情報をプロパティウィンドウに表示
            switch (idData.InputWay)
            {
                // ItemData only ever holds 3, 4 or 7 in InputWay (its constructor sets 7 and its
                // setter rejects anything else), so one of these cases always applies.
                case INPUT_BAR:
                    mfForm.comboInputWay.SelectedIndex = INDEX_INPUT_BAR;
                    break;
                case INPUT_KEY:
                    mfForm.comboInputWay.SelectedIndex = INDEX_INPUT_KEY;
                    break;
                case INPUT_BOTH:
                    mfForm.comboInputWay.SelectedIndex = INDEX_INPUT_BOTH;
                    break;
            }
            // The remaining values go straight into controls. ItemData keeps Barcode in 0 to 8,
            // Overlap, AddOn and CheckDigit in 0 to 1, and StartChar and StopChar in 0 to 4; each
            // must be a valid position in its combo.
            mfForm.comboBarcode.SelectedIndex     = idData.Barcode;
            mfForm.comboReInput.SelectedIndex     = idData.Overlap;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside the
            // control's Minimum and Maximum, so those limits must cover ItemData's range of 1 to
            // 99.
            mfForm.numericMinDigit.Value          = idData.MinDigit;
            mfForm.numericMaxDigit.Value          = idData.MaxDigit;
            mfForm.comboAddOnItem.SelectedIndex   = idData.AddOn;
            mfForm.comboCheckDigitItem.SelectedIndex = idData.CheckDigit;
            mfForm.comboStartChar.SelectedIndex = idData.StartChar;
            mfForm.comboStopChar.SelectedIndex = idData.StopChar;

        }

        /// <summary>
        /// アイテム設定プロパティウィンドウを表示する
        /// </summary>
        private void ShowItemProperty()
        {
            // 共通設定プロパティーウィンドウを非表示
            mfForm.panelCommon.Hide();
            // 作業設定ウィンドウを非表示
            mfForm.panelCollect.Hide();
            // アイテムプロパティウインドウを表示
            mfForm.panelItem.Show();
            // 検品作業設定プロパティウインドウを非表示
            mfForm.panelCheck.Hide();
        }

        /// <summary>
        /// 検品作業ノードを選択した時の処理
        /// </summary>
        /// <value>
        ///   iWorkIndex    [I/ ] 表示する作業データのインデックス
        /// </value>
        public void SelectCheckWorkNode(int iWorkIndex)
        {
            // 検品作業設定の情報を作業設定プロパティに表示
            SetCheckWorkData(iWorkIndex);

            // 作業設定ウィンドウを表示
            ShowCheckProperty();
        }

        /// <summary>
        /// 検品作業設定情報を検品作業設定プロパティウィンドウに表示する
        /// </summary>
        /// <value>
        ///   iWorkIndex    [I/ ] 表示する作業データのインデックス
        /// </value>
        private void SetCheckWorkData(int iWorkIndex)
        {
            // The check work panel shows the work name plus the name, add-on and check digit of
            // the first data item, which serves as the master entry.
            mfForm.textWorkNameCheck.Text = ((WorkData)alWorkData[iWorkIndex]).WorkName;
            // alData must hold at least one ItemData. MASTER_DATA_INDEX is 0, so an empty list
            // makes the indexer throw.
            mfForm.textMasterName.Text = ((ItemData)((WorkData)alWorkData[iWorkIndex]).alData[MASTER_DATA_INDEX]).Name;
            mfForm.comboAddOnCheck.SelectedIndex = ((ItemData)((WorkData)alWorkData[iWorkIndex]).alData[MASTER_DATA_INDEX]).AddOn;
            mfForm.comboCheckDigitCheck.SelectedIndex = ((ItemData)((WorkData)alWorkData[iWorkIndex]).alData[MASTER_DATA_INDEX]).CheckDigit;
        }

        /// <summary>
        /// 検品作業設定プロパティウィンドウを表示する
        /// </summary>
        private void ShowCheckProperty()
        {
            // 共通設定プロパティーウィンドウ非表示
            mfForm.panelCommon.Hide();
            // 作業設定ウィンドウ非表示
            mfForm.panelCollect.Hide();
            // アイテムプロパティウインドウを非表示
            mfForm.panelItem.Hide();
            // 検品作業設定プロパティウインドウを表示
            mfForm.panelCheck.Show();
        }

        /// <summary>
        /// 各作業設定プロパティウィンドウを非表示にする
        /// </summary>
        public void HideProperty()
        {
            // 共通設定プロパティーウィンドウ非表示
            mfForm.panelCommon.Hide();
            // 作業設定ウィンドウ非表示
            mfForm.panelCollect.Hide();
            // アイテムプロパティウインドウを非表示
            mfForm.panelItem.Hide();
            // 検品作業設定プロパティウインドウを非表示
            mfForm.panelCheck.Hide();
        }

        /// <summary>
        /// バーコード設定グループボックス(作業設定)を非表示にする
        /// </summary>
        public void CloseBarSettingCollect()
        {
            // アイテム詳細設定グループボックスを非表示
            mfForm.groupAdvSetItem.Visible = false;

            // Once the detail group is closed, the button's visibility is worked out again from
            // the current selections. Key-only input always hides it; otherwise the barcode type
            // decides.
            if (INDEX_INPUT_KEY == mfForm.comboInputWay.SelectedIndex)
            {
                // 入力形態をキー入力のみにした場合
                // アイテム詳細設定ボタンを非表示にする
                mfForm.buttonAdvSetItem.Visible = false;
            }
            else
            {
                // 入力形態にバーコード入力を含む場合
                switch (mfForm.comboBarcode.SelectedIndex)
                {
                    // The cases are the BARCODE_* positions of comboBarcode, so index 4 shows the
                    // button and index 6 hides it.
                    case BARCODE_POS:
                    case BARCODE_ITF:
                    case BARCODE_STF:
                    case BARCODE_CODABAR:
                    case BARCODE_CODE39:
                    case BARCODE_ALL:
                        // バーコード種別が相互に不干渉な項目
                        //  1D-BAR:POS, ITF, STF, Codabar, Code39
                        //  2D-BAR:all
                        mfForm.buttonAdvSetItem.Show();
                        break;
                    case BARCODE_CODE93:
                    case BARCODE_CODE128:
                    case BARCODE_RSS:
                        // バーコード種別が相互に干渉する項目
                        //  1D-BAR:Code93, Code128
                        //  2D-BAR:RSS
                        mfForm.buttonAdvSetItem.Hide();
                        break;
                    // SelectedIndex is -1 when no barcode type is chosen, which falls to this
                    // branch.
                    default:
                        // 未選択
                        mfForm.buttonAdvSetItem.Hide();
                        break;
                }
            }
        }

        /// <summary>
        /// バーコード設定グループボックス(作業設定)を表示する
        /// </summary>
        public void OpenBarSettingCollect()
        {
            // アイテム詳細設定グループボックスを表示
            mfForm.groupAdvSetItem.Visible = true;
        }

        /// <summary>
        /// バーコード設定グループボックス(検品作業設定)を非表示にする
        /// </summary>
        public void CloseBarSettingCheck()
        {
            // アイテム詳細設定グループボックスを非表示
            mfForm.groupAdvSetCheck.Visible = false;
        }

        /// <summary>
        /// バーコード設定グループボックス(検品作業設定)を表示する
        /// </summary>
        public void OpenBarSettingCheck()
        {
            // アイテム詳細設定グループボックスを表示
            mfForm.groupAdvSetCheck.Visible = true;
        }

        /// <summary>
        /// 入力形態[キー入力のみ]が選択された場合の処理
        /// </summary>
        public void SelectKeyInput()
        {
            // バーコードの種類ラベル非表示
            mfForm.labelBarcode.Hide();
            // バーコードの種類コンボ非表示
            mfForm.comboBarcode.Hide();

            // 重読確認ラベルのy座標移動
            mfForm.labelReInput.Top = ITEM_LABEL_TOP1;
            // 重読確認コンボのy座標移動
            mfForm.comboReInput.Top = ITEM_CTRL_TOP1;
            // 入力最小桁数ラベルのy座標移動
            mfForm.labelMinDigit.Top = ITEM_LABEL_TOP2;
            // 入力最小桁数スピンボックスのy座標移動
            mfForm.numericMinDigit.Top = ITEM_CTRL_TOP2;
            // 入力最大桁数ラベルのy座標移動
            mfForm.labelMaxDigit.Top = ITEM_LABEL_TOP3;
            // 入力最大桁数スピンボックスのy座標移動
            mfForm.numericMaxDigit.Top = ITEM_CTRL_TOP3;

            // バーコード情報設定ウィンドウの表示処理
            CloseBarSettingCollect();
        }

        /// <summary>
        /// 入力形態[キー入力+バーコード入力]が選択された場合の処理
        /// </summary>
        public void SelectBarInput()
        {
            // バーコードの種類ラベル表示
            // y座標を初期化
            mfForm.labelBarcode.Show();
            // Putting the barcode type in the first row pushes the re-read, minimum-digit and
            // maximum-digit rows down one row each, the reverse of SelectKeyInput. The advanced
            // button shown below can still be hidden again by the closing CloseBarSettingCollect
            // call, whose barcode type check has the final say.
            mfForm.labelBarcode.Top = ITEM_LABEL_TOP1;
            // バーコードの種類コンボ表示
            // y座標を初期化
            mfForm.comboBarcode.Show();
            // The combo takes the control position of the same row as its label, 3 pixels higher.
            mfForm.comboBarcode.Top = ITEM_CTRL_TOP1;

            // 重読確認ラベルのy座標移動
            mfForm.labelReInput.Top = ITEM_LABEL_TOP2;
            // 重読確認コンボのy座標移動
            mfForm.comboReInput.Top = ITEM_CTRL_TOP2;
            // 入力最小桁数ラベルのy座標移動
            mfForm.labelMinDigit.Top = ITEM_LABEL_TOP3;
            // 入力最小桁数スピンボックスのy座標移動
            mfForm.numericMinDigit.Top = ITEM_CTRL_TOP3;
            // 入力最大桁数ラベルのy座標移動
            mfForm.labelMaxDigit.Top = ITEM_LABEL_TOP4;
            // 入力最大桁数スピンボックスのy座標移動
            mfForm.numericMaxDigit.Top = ITEM_CTRL_TOP4;

            // アイテム詳細設定ボタンを表示
            mfForm.buttonAdvSetItem.Show();

            // バーコード情報設定ウィンドウの表示処理
            CloseBarSettingCollect();
        }

        /// <summary>
        /// バーコードの種類[ITF, STF, Code93, Code128, 設定なし(全て)]が選択された場合の処理
        /// </summary>
        public void SelectBarAll()
        {
            // アイテム詳細設定ボタン表示
            mfForm.buttonAdvSetItem.Show();

            // 追加コードラベル表示・配置
            mfForm.labelAddOnItem.Show();
            // All four detail rows are shown in the order add-on, check digit, start char, stop
            // char, using every BAR_* position.
            mfForm.labelAddOnItem.Top = BAR_LABEL_TOP1;

            // 追加コードコンボ表示・配置
            mfForm.comboAddOnItem.Show();
            mfForm.comboAddOnItem.Top = BAR_CTRL_TOP1;

            // チェックデジットラベル表示・配置
            mfForm.labelCheckDigitItem.Show();
            mfForm.labelCheckDigitItem.Top = BAR_LABEL_TOP2;

            // チェックデジットコンボ表示・配置
            mfForm.comboCheckDigitItem.Show();
            mfForm.comboCheckDigitItem.Top = BAR_CTRL_TOP2;

            // スタート文字ラベル表示・配置
            // ストップ文字ラベル表示・配置
            mfForm.labelStartCharItem.Show();
            mfForm.labelStartCharItem.Top = BAR_LABEL_TOP3;
            mfForm.labelStopCharItem.Show();
            mfForm.labelStopCharItem.Top = BAR_LABEL_TOP4;

            // スタート文字コンボ表示・配置
            // ストップ文字コンボ表示・配置
            mfForm.comboStartChar.Show();
            mfForm.comboStartChar.Top = BAR_CTRL_TOP3;
            mfForm.comboStopChar.Show();
            mfForm.comboStopChar.Top = BAR_CTRL_TOP4;

            // Four visible rows need the tallest height, 155.
            mfForm.groupAdvSetItem.Height = BAR_ADV_GROUP_HEIGHT3;
        }

        /// <summary>
        /// バーコードの種類[ITF]が選択された場合の処理
        /// </summary>
        public void SelectBarPos()
        {
            // アイテム詳細設定ボタン表示
            mfForm.buttonAdvSetItem.Show();

            // 追加コードラベル表示・配置
            mfForm.labelAddOnItem.Show();
            // Only the add-on row stays, in the first position. The other three rows are hidden,
            // so their positions are left as they were.
            mfForm.labelAddOnItem.Top = BAR_LABEL_TOP1;

            // 追加コードコンボ表示・配置
            mfForm.comboAddOnItem.Show();
            mfForm.comboAddOnItem.Top = BAR_CTRL_TOP1;

            // チェックデジットラベル非表示
            mfForm.labelCheckDigitItem.Hide();

            // チェックデジットコンボ非表示
            mfForm.comboCheckDigitItem.Hide();

            // スタート文字ラベル非表示
            // ストップ文字ラベル非表示
            mfForm.labelStartCharItem.Hide();
            mfForm.labelStopCharItem.Hide();

            // スタート文字コンボ非表示
            // ストップ文字コンボ非表示
            mfForm.comboStartChar.Hide();
            mfForm.comboStopChar.Hide();

            // One row fits in the smallest height, 65.
            mfForm.groupAdvSetItem.Height = BAR_ADV_GROUP_HEIGHT1;
        }

        /// <summary>
        /// バーコードの種類[STF]が選択された場合の処理
        /// </summary>
        public void SelectBarCheckDigit()
        {
            // アイテム詳細設定ボタン表示・配置
            mfForm.buttonAdvSetItem.Show();

            // 追加コードラベル非表示
            mfForm.labelAddOnItem.Hide();

            // 追加コードコンボ非表示
            mfForm.comboAddOnItem.Hide();

            // チェックデジットラベル表示・配置
            mfForm.labelCheckDigitItem.Show();
            // With add-on hidden, the check digit row moves up into the first position.
            mfForm.labelCheckDigitItem.Top = BAR_LABEL_TOP1;

            // チェックデジットコンボ表示・配置
            mfForm.comboCheckDigitItem.Show();
            mfForm.comboCheckDigitItem.Top = BAR_CTRL_TOP1;

            // スタート文字ラベル非表示
            // ストップ文字ラベル非表示
            mfForm.labelStartCharItem.Hide();
            mfForm.labelStopCharItem.Hide();

            // スタート文字コンボ非表示
            // ストップ文字コンボ非表示
            mfForm.comboStartChar.Hide();
            mfForm.comboStopChar.Hide();

            // This is the same one-row height as SelectBarPos.
            mfForm.groupAdvSetItem.Height = BAR_ADV_GROUP_HEIGHT1;
        }

        /// <summary>
        /// バーコードの種類[CODABAR]が選択された場合の処理
        /// </summary>
        public void SelectBarCodabar()
        {
            // アイテム詳細設定ボタン表示
            mfForm.buttonAdvSetItem.Show();

            // 追加コードラベル非表示
            mfForm.labelAddOnItem.Hide();

            // 追加コードコンボ非表示
            mfForm.comboAddOnItem.Hide();

            // チェックデジットラベル表示・配置
            mfForm.labelCheckDigitItem.Show();
            // Check digit takes the first row, start char the second and stop char the third,
            // leaving the fourth position empty.
            mfForm.labelCheckDigitItem.Top = BAR_LABEL_TOP1;

            // チェックデジットコンボ表示・配置
            mfForm.comboCheckDigitItem.Show();
            mfForm.comboCheckDigitItem.Top = BAR_CTRL_TOP1;

            // スタート文字ラベル表示・配置
            mfForm.labelStartCharItem.Show();
            mfForm.labelStartCharItem.Top = BAR_LABEL_TOP2;

            // ストップ文字ラベル表示・配置
            mfForm.labelStopCharItem.Show();
            mfForm.labelStopCharItem.Top = BAR_LABEL_TOP3;

            // スタート文字コンボ表示・配置
            mfForm.comboStartChar.Show();
            mfForm.comboStartChar.Top = BAR_CTRL_TOP2;

            // ストップ文字コンボ表示・配置
            mfForm.comboStopChar.Show();
            mfForm.comboStopChar.Top = BAR_CTRL_TOP3;

            // Three rows fit in 125, between the one-row and four-row heights.
            mfForm.groupAdvSetItem.Height = BAR_ADV_GROUP_HEIGHT2;
        }

        /// <summary>
        /// バーコードの種類[設定なし]が選択された場合の処理（アイテム詳細設定ボタン非表示）
        /// </summary>
        public void SelectBarNonOpt()
        {
            // アイテム詳細設定ボタン非表示
            mfForm.buttonAdvSetItem.Hide();
            // Hide sets Visible to false, as CloseBarSettingCollect does, but here the button's
            // visibility is not rechecked against the input way or barcode type.
            mfForm.groupAdvSetItem.Hide();
        }
    }
}
