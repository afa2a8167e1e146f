namespace EzAdTrans.Resources {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラス。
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EzAdTrans.Resources.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   EzAdTrans のローカライズされた文字列を検索します。
        /// </summary>
        internal static string APPLICATION_NAME {
            get {
                return ResourceManager.GetString("APPLICATION_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動ポート設定に失敗しました。
        ///
        ///「EzAdNetMan」の「再送信」をご確認ください。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_AUTOPORT {
            get {
                return ResourceManager.GetString("ERROR_AUTOPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   相手先ディレクトリ名が変更になっています。
        ///
        ///「詳細」をご確認ください。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_BHTRENAME {
            get {
                return ResourceManager.GetString("ERROR_BHTRENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   相手先からの応答がありません。
        ///
        ///「EzAdNetMan」の「再送信」をご確認ください。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_BHTRESPONSE {
            get {
                return ResourceManager.GetString("ERROR_BHTRESPONSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   受信の処理を中止しました。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_CANCEL {
            get {
                return ResourceManager.GetString("ERROR_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ディレクトリにアクセスできません。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_DIRACCESS {
            get {
                return ResourceManager.GetString("ERROR_DIRACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ディレクトリが作成できませんでした。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_DIRCREATE {
            get {
                return ResourceManager.GetString("ERROR_DIRCREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   同じ名前の EzAdTrans が起動中です。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_EXEEXISTSTART {
            get {
                return ResourceManager.GetString("ERROR_EXEEXISTSTART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルは既に存在します。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_EXISTFILE {
            get {
                return ResourceManager.GetString("ERROR_EXISTFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルを開けません。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_FILEACCESS {
            get {
                return ResourceManager.GetString("ERROR_FILEACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル名が不正です。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_FILENAME {
            get {
                return ResourceManager.GetString("ERROR_FILENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   FileWaterにアクセスできません。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_FILEWATCHACCESS {
            get {
                return ResourceManager.GetString("ERROR_FILEWATCHACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定されているポートにアクセスできません。
        ///
        ///「詳細」をご確認ください。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_PORTUNACCESS {
            get {
                return ResourceManager.GetString("ERROR_PORTUNACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プログラムに問題が発生しました。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_PROGRAM {
            get {
                return ResourceManager.GetString("ERROR_PROGRAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   相手先からデータが受信できません。
        ///
        ///「EzAdNetMan」の「再送信」をご確認ください。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_RECVDATA {
            get {
                return ResourceManager.GetString("ERROR_RECVDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポートのオープンに失敗しました。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_REOPENPORT {
            get {
                return ResourceManager.GetString("ERROR_REOPENPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   相手先へ送信できません。
        ///
        ///「EzAdNetMan」の「再送信」をご確認ください。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_SEND {
            get {
                return ResourceManager.GetString("ERROR_SEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   受信確認ファイルがありません。
        ///
        ///「EzAdNetMan」の「再送信」をご確認ください。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_SYNCFILEEXIST {
            get {
                return ResourceManager.GetString("ERROR_SYNCFILEEXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定されているポートをオープンできません。
        ///
        ///「詳細」をご確認ください。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_SYNCPORTOPEN {
            get {
                return ResourceManager.GetString("ERROR_SYNCPORTOPEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タイムアウトが発生しました。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_TIMEOUT {
            get {
                return ResourceManager.GetString("ERROR_TIMEOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TMPディレクトリ以下のアクセスに失敗しました。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_TMPACCESS {
            get {
                return ResourceManager.GetString("ERROR_TMPACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TMPディレクトリが作成できませんでした。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_TMPCREATE {
            get {
                return ResourceManager.GetString("ERROR_TMPCREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ｙモデムタイムアウトエラーです。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ERROR_YMODEM {
            get {
                return ResourceManager.GetString("ERROR_YMODEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ディレクトリ、ファイルにアクセスできません。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MESSAGE_ACCESS {
            get {
                return ResourceManager.GetString("MESSAGE_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動ポート検索に失敗しました。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MESSAGE_AUTOPORT {
            get {
                return ResourceManager.GetString("MESSAGE_AUTOPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポートのオープンに失敗しました。{0}
        ///
        ///以下をご確認ください。
        ///{1}
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MESSAGE_OPENPORT_BAUDRATE {
            get {
                return ResourceManager.GetString("MESSAGE_OPENPORT_BAUDRATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポートのオープンに失敗しました。{0}
        ///
        ///Configを修正するか自動ポートで再設定してください。
        /// のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MESSAGE_OPENPORT_FAILURE {
            get {
                return ResourceManager.GetString("MESSAGE_OPENPORT_FAILURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソース (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Icon taskB {
            get {
                object obj = ResourceManager.GetObject("taskB", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソース (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Icon taskG {
            get {
                object obj = ResourceManager.GetObject("taskG", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソース (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Icon taskR {
            get {
                object obj = ResourceManager.GetObject("taskR", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
