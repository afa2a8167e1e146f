using System.Windows.Forms;

namespace EzAdTrans
{
    /// <summary>
    /// 画面の基底フォーム
    /// </summary>
    public class LocaleForm : Form
    {
    }
}
