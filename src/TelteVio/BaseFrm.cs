using System.Windows.Forms;

namespace TelteVio
{
    /// <summary>
    /// 窗体基类
    /// </summary>
    public class BaseFrm : Form
    {
        /// <summary>
        /// 窗体关闭时的状态
        /// </summary>
        protected StateOfFormClose isCloseFrm;
    }
}
