using System.Windows.Forms;
using Bid.Common.Data;

namespace Bid.Common.Ctrls
{
    /// <summary>
    /// 浏览窗体: the one instance holds the special data the dialogs read.
    /// </summary>
    public class formBrowse : Form
    {
        private static formBrowse m_Instance;
        public SpecialData spData = new SpecialData();

        public static formBrowse GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new formBrowse();
            }
            return m_Instance;
        }
    }
}
