/*
 * Holds the tool's five settings as strings and moves them to and from an XML file whose root
 * element is Bundle_Tool. The constructor fills in defaults, Load overwrites only the settings
 * whose elements it finds in the file, and Save writes all five back as child elements of a new
 * document. Both methods report success as a bool and catch every exception rather than throwing.
 */
using System;
using System.Xml;
using System.IO;

namespace EzAdTrans
{
    /// <summary>
    /// All values stay raw strings, with no parsing or range checking, so callers must convert
    /// LogNum, StartStatus and TransRate themselves.
    /// </summary>
    class Config
    {
        #region メンバ変数
        /// <summary>
        /// 配信プログラムパス
        /// </summary>
        private const String DefBHTPath = "C:\\VirtualBHTFile\\";

        /// <summary>
        /// 配信プログラムパス
        /// </summary>
        public String Path{ get; set; }

        /// <summary>
        /// COMポート
        /// </summary>
        public String ComPort{ get; set; }

        /// <summary>
        /// 転送レート
        /// </summary>
        public String TransRate{ get; set; }

        /// <summary>
        /// バックアップ保持数
        /// </summary>
        public String LogNum{ get; set; }

        /// <summary>
        /// 自動配信開始状態
        /// </summary>
        public String StartStatus{ get; set; }
        #endregion

        #region メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Config()
        {
            // These defaults remain in effect whenever Load fails or the file lacks the matching
            // element.
            Path = DefBHTPath;
            ComPort = String.Empty;
            TransRate = String.Empty;
            LogNum = "10";
            StartStatus = "0";
        }

        /// <summary>
        /// Configファイルの読込み
        /// </summary>
        /// <param name="szConfigPath">Configパス</param>
        public bool Load(String szConfigPath)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external resources such as referenced DTDs.
            doc.XmlResolver = null;

            // ファイルの存在チェック
            if (!File.Exists(szConfigPath))
            {
                // A missing file is not an error case here; it returns false and leaves every
                // property unchanged.
                return false;
            }

            try
            {
                // Xmlファイルのロード
                doc.Load(szConfigPath);

                // プログラム情報
                XmlNode root = doc.SelectSingleNode("Bundle_Tool");
                // The root element must be named exactly Bundle_Tool, the same name Save writes,
                // or loading stops with false.
                if (root == null)
                {
                    return false;
                }

                // プログラム項目の読み込み
                foreach (XmlNode node in root.ChildNodes)
                {
                    //接続パラメータのロード
                    if (node.LocalName.CompareTo("Path") == 0)
                    {
                        // Unknown child elements are ignored, and if a name appears twice the
                        // later element's text wins because each match simply overwrites the
                        // property.
                        Path = node.InnerText;
                    }

                    if (node.LocalName.CompareTo("ComPort") == 0)
                    {
                        ComPort = node.InnerText;
                    }

                    if (node.LocalName.CompareTo("TransRate") == 0)
                    {
                        TransRate = node.InnerText;
                    }

                    if (node.LocalName.CompareTo("LogNum") == 0)
                    {
                        LogNum = node.InnerText;
                    }
                    if (node.LocalName.CompareTo("StartStatus") == 0)
                    {
                        StartStatus = node.InnerText;
                    }
                }
            }
            catch
            {
                // Any load or XPath error becomes a false result instead of an exception.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Configファイルの書き込み
        /// </summary>
        /// <param name="szConfigPath">Configパス</param>
        public bool Save(String szConfigPath)
        {
            // 格納ディレクトリ情報
            String szDir;
            XmlDocument doc = new XmlDocument();
            XmlNode root;
            XmlNode node;

            try
            {
                // The target folder is created if needed so the first save on a new machine can
                // succeed.
                szDir = System.IO.Path.GetDirectoryName(szConfigPath);

                // ディレクトリがなければ作る
                if (!Directory.Exists(szDir))
                {
                    Directory.CreateDirectory(szDir);
                }

                // XML作成
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "shift_jis", "yes"));
                // The document is rebuilt from scratch, so any extra elements in an existing file
                // are lost on save.
                root = doc.AppendChild(doc.CreateElement("Bundle_Tool"));

                node = doc.CreateElement("Path");
                node.InnerText = Path;
                root.AppendChild(node);

                node = doc.CreateElement("ComPort");
                node.InnerText = ComPort;
                root.AppendChild(node);

                node = doc.CreateElement("TransRate");
                node.InnerText = TransRate;
                root.AppendChild(node);

                node = doc.CreateElement("LogNum");
                node.InnerText = LogNum;
                root.AppendChild(node);

                node = doc.CreateElement("StartStatus");
                node.InnerText = StartStatus;
                root.AppendChild(node);

                // ファイルにアクセスできる状態に設定
                FileAPI.SetFileAccessRule(szConfigPath, System.Security.AccessControl.FileSystemRights.FullControl,
                    System.Security.AccessControl.InheritanceFlags.None, true, false);
                // The access-rule call runs first, so if it throws, nothing is written. The file
                // is encoded as shift_jis, following the XML declaration.
                doc.Save(szConfigPath);
            }
            catch
            {
                // Failures while creating the folder, setting access or writing all surface only
                // as false.
                return false;
            }
            return true;
        }

        #endregion
    }
}
