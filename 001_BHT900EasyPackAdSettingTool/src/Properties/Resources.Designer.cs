namespace BHT_900_Easy_Pack_Ad_Setting_Tool.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BHT_900_Easy_Pack_Ad_Setting_Tool.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   「4D=II=EQ=1A=&quot;C&quot;」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string CHAR_CODE {
            get {
                return ResourceManager.GetString("CHAR_CODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「項目1,27,2」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DEFAULT_COLLECT_DATA_ITEM1 {
            get {
                return ResourceManager.GetString("DEFAULT_COLLECT_DATA_ITEM1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「項目2,11,0」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DEFAULT_COLLECT_DATA_ITEM2 {
            get {
                return ResourceManager.GetString("DEFAULT_COLLECT_DATA_ITEM2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「640」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DEFAULT_COLLECT_FILE_NAME {
            get {
                return ResourceManager.GetString("DEFAULT_COLLECT_FILE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「登録」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DEFAULT_COLLECT_WORK_NAME {
            get {
                return ResourceManager.GetString("DEFAULT_COLLECT_WORK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「複照合」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DEFAULT_MULTI_CHECK_WORK_NAME {
            get {
                return ResourceManager.GetString("DEFAULT_MULTI_CHECK_WORK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「マスタ項目1,28,4」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DEFAULT_MULTI_MASTER_DATA {
            get {
                return ResourceManager.GetString("DEFAULT_MULTI_MASTER_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「照合」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DEFAULT_PAIR_CHECK_WORK_NAME {
            get {
                return ResourceManager.GetString("DEFAULT_PAIR_CHECK_WORK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「マスタ項目1,10,1」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DEFAULT_PAIR_MASTER_DATA {
            get {
                return ResourceManager.GetString("DEFAULT_PAIR_MASTER_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「項目を削除してもよろしいですか？」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DELETE_ITEM {
            get {
                return ResourceManager.GetString("DELETE_ITEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ワークを削除してもよろしいですか？」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DELETE_WORK {
            get {
                return ResourceManager.GetString("DELETE_WORK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「追加文字」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_ADD_ON {
            get {
                return ResourceManager.GetString("DESCRIPTION_ADD_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「日時自動入力機能」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_AUTO_DATE {
            get {
                return ResourceManager.GetString("DESCRIPTION_AUTO_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「省電力オートパワーオフ」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_AUTO_POWER_OFF {
            get {
                return ResourceManager.GetString("DESCRIPTION_AUTO_POWER_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「バーコード読み取り機能」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_BARCODE {
            get {
                return ResourceManager.GetString("DESCRIPTION_BARCODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ブザー･バイブレータ機能」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_BUZZ_VIB {
            get {
                return ResourceManager.GetString("DESCRIPTION_BUZZ_VIB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ブザー音量」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_BUZZ_VOL {
            get {
                return ResourceManager.GetString("DESCRIPTION_BUZZ_VOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「データ照合」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_CHECK_DATA_MULTI {
            get {
                return ResourceManager.GetString("DESCRIPTION_CHECK_DATA_MULTI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「データ照合」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_CHECK_DATA_PAIR {
            get {
                return ResourceManager.GetString("DESCRIPTION_CHECK_DATA_PAIR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「0を1文字と判断」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_CHECK_DIGIT {
            get {
                return ResourceManager.GetString("DESCRIPTION_CHECK_DIGIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「登録」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_COLLECT {
            get {
                return ResourceManager.GetString("DESCRIPTION_COLLECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「共通設定」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_COMMON {
            get {
                return ResourceManager.GetString("DESCRIPTION_COMMON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「データ」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_DATA {
            get {
                return ResourceManager.GetString("DESCRIPTION_DATA", resourceCulture);
            }
        }

        /// <summary>
        ///   「データ項目」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_DATA_ITEM {
            get {
                return ResourceManager.GetString("DESCRIPTION_DATA_ITEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ファイル名」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_FILE_NAME {
            get {
                return ResourceManager.GetString("DESCRIPTION_FILE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ヘッダ」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_HEADER {
            get {
                return ResourceManager.GetString("DESCRIPTION_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ヘッダ項目」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_HEADER_ITEM {
            get {
                return ResourceManager.GetString("DESCRIPTION_HEADER_ITEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「入力メニュー表示方法」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_INPUT_WAY {
            get {
                return ResourceManager.GetString("DESCRIPTION_INPUT_WAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「項目名称」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_ITEM_NAME {
            get {
                return ResourceManager.GetString("DESCRIPTION_ITEM_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ライト明るさ」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_LCD_BRIGHT {
            get {
                return ResourceManager.GetString("DESCRIPTION_LCD_BRIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ライト省電力設定」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_LCD_POWER_SAVE {
            get {
                return ResourceManager.GetString("DESCRIPTION_LCD_POWER_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「マスタ照合時表示」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_MASTER_DISPLAY {
            get {
                return ResourceManager.GetString("DESCRIPTION_MASTER_DISPLAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「マスタデータ」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_MASTER_MULTI {
            get {
                return ResourceManager.GetString("DESCRIPTION_MASTER_MULTI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「マスタ項目名称」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_MASTER_NAME {
            get {
                return ResourceManager.GetString("DESCRIPTION_MASTER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「マスタデータ」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_MASTER_PAIR {
            get {
                return ResourceManager.GetString("DESCRIPTION_MASTER_PAIR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「最大桁数」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_MAX_DIGIT {
            get {
                return ResourceManager.GetString("DESCRIPTION_MAX_DIGIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「最少桁数」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_MIN_DIGIT {
            get {
                return ResourceManager.GetString("DESCRIPTION_MIN_DIGIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「複照合」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_MULTI_CHECK {
            get {
                return ResourceManager.GetString("DESCRIPTION_MULTI_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「重複登録エラー」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_OVERLAP {
            get {
                return ResourceManager.GetString("DESCRIPTION_OVERLAP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「照合」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_PAIR_CHECK {
            get {
                return ResourceManager.GetString("DESCRIPTION_PAIR_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「開始文字」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_START_CHAR {
            get {
                return ResourceManager.GetString("DESCRIPTION_START_CHAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「終了文字」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_STOP_CHAR {
            get {
                return ResourceManager.GetString("DESCRIPTION_STOP_CHAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「システム設定」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_SYSTEM_SETTING {
            get {
                return ResourceManager.GetString("DESCRIPTION_SYSTEM_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ワーク名」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_WORK_NAME {
            get {
                return ResourceManager.GetString("DESCRIPTION_WORK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ワーク画面表示」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string DESCRIPTION_WORK_VIEW {
            get {
                return ResourceManager.GetString("DESCRIPTION_WORK_VIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ファイル拡張子が間違っています。*.04D, *.04P以外はセーブ出来ません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_FILE_EXTENSION {
            get {
                return ResourceManager.GetString("ERROR_FILE_EXTENSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ファイル名が記述されていません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_FILE_NAME_NON {
            get {
                return ResourceManager.GetString("ERROR_FILE_NAME_NON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「半角の「.」がファイル名の先頭についています。xxxx.04D, xxxx.04P以外はセーブ出来ません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_FILE_PERIOD_START {
            get {
                return ResourceManager.GetString("ERROR_FILE_PERIOD_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「半角の「.」が２つ以上ついています。xxxx.04D, xxxx.04P以外はセーブ出来ません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_FILE_PL_PERIOD {
            get {
                return ResourceManager.GetString("ERROR_FILE_PL_PERIOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「同名のファイルがあります。上書きしますか？」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_FILE_SAME_NAME {
            get {
                return ResourceManager.GetString("ERROR_FILE_SAME_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「バーコード読み取り機能」に整数以外の文字が記述されています。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_BARCODE {
            get {
                return ResourceManager.GetString("ERROR_READ_BARCODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「「項目名,」以外に記述されています。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_COMMON_TAG {
            get {
                return ResourceManager.GetString("ERROR_READ_COMMON_TAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「項目に記述されている情報が100以下でないと設定できません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_COMMON_VALUE {
            get {
                return ResourceManager.GetString("ERROR_READ_COMMON_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「データ項目の数が77以下でないと設定できません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_DATA_NUM_CHECK {
            get {
                return ResourceManager.GetString("ERROR_READ_DATA_NUM_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「データ項目の数が74以下でないと設定できません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_DATA_NUM_COLLECT {
            get {
                return ResourceManager.GetString("ERROR_READ_DATA_NUM_COLLECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ヘッダ項目の数が70以下でないと設定できません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_HEADER_NUM_CHECK {
            get {
                return ResourceManager.GetString("ERROR_READ_HEADER_NUM_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ヘッダ項目の数が67以下でないと設定できません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_HEADER_NUM_COLLECT {
            get {
                return ResourceManager.GetString("ERROR_READ_HEADER_NUM_COLLECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「項目名称が記述されていません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_ITEM_NAME {
            get {
                return ResourceManager.GetString("ERROR_READ_ITEM_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「項目,」に整数以外の文字が記述されています。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_ITEM_NUM {
            get {
                return ResourceManager.GetString("ERROR_READ_ITEM_NUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「「項目,」以外に記述されています。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_ITEM_TAG {
            get {
                return ResourceManager.GetString("ERROR_READ_ITEM_TAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「項目で許容される値に記述されていません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_ITEM_TYPE {
            get {
                return ResourceManager.GetString("ERROR_READ_ITEM_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「「メニュー,」以外に記述されています。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_MENU_TAG {
            get {
                return ResourceManager.GetString("ERROR_READ_MENU_TAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「項目で１つめは0,1です」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_MENU_VALUE {
            get {
                return ResourceManager.GetString("ERROR_READ_MENU_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「データ項目がありません。作成できません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_NON_DATA_ITEM {
            get {
                return ResourceManager.GetString("ERROR_READ_NON_DATA_ITEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「マスタ項目がありません。作成できません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_NON_MASTER_ITEM {
            get {
                return ResourceManager.GetString("ERROR_READ_NON_MASTER_ITEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「項目に記述されている情報が0～100の間に記述されていません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_RANGE {
            get {
                return ResourceManager.GetString("ERROR_READ_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「項目に記述されている情報が50以下でないと設定できません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_RECORD_NUM {
            get {
                return ResourceManager.GetString("ERROR_READ_RECORD_NUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ワークファイルを開くことができません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_WORK_FILE {
            get {
                return ResourceManager.GetString("ERROR_READ_WORK_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ワーク情報に名前が記述されていません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_WORK_NAME {
            get {
                return ResourceManager.GetString("ERROR_READ_WORK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「項目,数の項目が記述されていません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_WORK_NUM {
            get {
                return ResourceManager.GetString("ERROR_READ_WORK_NUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ワーク情報で許容される値に記述されていません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_READ_WORK_TYPE {
            get {
                return ResourceManager.GetString("ERROR_READ_WORK_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「編集中のデータ項目があります。編集を解除してください」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_SAVE_EDITING {
            get {
                return ResourceManager.GetString("ERROR_SAVE_EDITING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「データ項目がありません。作成できません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_SAVE_NO_DATA_ITEM {
            get {
                return ResourceManager.GetString("ERROR_SAVE_NO_DATA_ITEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ワークがありません。作成できません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_SAVE_NO_WORK {
            get {
                return ResourceManager.GetString("ERROR_SAVE_NO_WORK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ファイル名が間違っています。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string ERROR_SAVE_WRONG_FILE_NAME {
            get {
                return ResourceManager.GetString("ERROR_SAVE_WRONG_FILE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「;(セミコロン)は"データ入力メニュー表示方法"では動作しない場合があります。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string FILE_COMMENT_COMMON {
            get {
                return ResourceManager.GetString("FILE_COMMENT_COMMON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「;(セミコロン)または　,(カンマ)はヘッダ情報で使用できません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string FILE_COMMENT_HEADER {
            get {
                return ResourceManager.GetString("FILE_COMMENT_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「「半角のカンマ、アルファベットは大文字」を守って下さい。半角のカンマを見落としやすいので、別のエディタ(例:メモ帳)にコピー＆ペーストすることをお薦めします。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string FILE_COMMENT_ITEM {
            get {
                return ResourceManager.GetString("FILE_COMMENT_ITEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「「半角のカンマ、アルファベットは大文字」を守って下さい。半角のカンマを見落としやすいので、別のエディタ(例:メモ帳)にコピー＆ペーストすることをお薦めします。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string FILE_COMMENT_MENU {
            get {
                return ResourceManager.GetString("FILE_COMMENT_MENU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ファイル名」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string FILE_NAME {
            get {
                return ResourceManager.GetString("FILE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「全てのファイル」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string FILTER_ALL_FILE {
            get {
                return ResourceManager.GetString("FILTER_ALL_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「バーコードeasy入力ファイル(*.04D, *.04P)」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string FILTER_FILE_KIND {
            get {
                return ResourceManager.GetString("FILTER_FILE_KIND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「正常データ」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string NAME_CHECK_DATA {
            get {
                return ResourceManager.GetString("NAME_CHECK_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「データ」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string NAME_COLLECT {
            get {
                return ResourceManager.GetString("NAME_COLLECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「データ」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string NAME_DATA {
            get {
                return ResourceManager.GetString("NAME_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ヘッダ」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string NAME_HEADER {
            get {
                return ResourceManager.GetString("NAME_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「マスタデータ」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string NAME_MASTER_DATA {
            get {
                return ResourceManager.GetString("NAME_MASTER_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「マスタ項目名1」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string NAME_MULTI_CHECK {
            get {
                return ResourceManager.GetString("NAME_MULTI_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「マスタデータ」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string NAME_PAIR_CHECK {
            get {
                return ResourceManager.GetString("NAME_PAIR_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「collect」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string NODE_COLLECT {
            get {
                return ResourceManager.GetString("NODE_COLLECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「check_multi」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string NODE_MULTI_CHECK {
            get {
                return ResourceManager.GetString("NODE_MULTI_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「check_pair」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string NODE_PAIR_CHECK {
            get {
                return ResourceManager.GetString("NODE_PAIR_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「BHT-900かんたん梱包おまかせネ EZアド設定ツール - (仮名)」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string TITLE_APPLICATION {
            get {
                return ResourceManager.GetString("TITLE_APPLICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「半角の「.」どちらかが記述されていません。xxxx.04D, xxxx.04P以外はセーブ出来ません。」 に類似した型付きのリソースを検索します。
        /// </summary>
        internal static string WARNING_FILE_NAME {
            get {
                return ResourceManager.GetString("WARNING_FILE_NAME", resourceCulture);
            }
        }
    }
}
