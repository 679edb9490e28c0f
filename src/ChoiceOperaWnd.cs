/*
 * Dialog that lets the user pick add, edit or delete with radio buttons, and reports the choice
 * through m_eOpera once it closes. Cancel sets eNodo so the caller can tell a dismissal from a
 * choice.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZwMouseGestureUI
{
    /// <summary>
    /// ChoiceOperaWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ChoiceOperaWnd : Window
    {
        public enum Operate
        {
            eAdd = 0,
            eEdit = 1,
            eDel = 2,
            eNodo=3,
        }

        /// <summary>
        /// Stays eEdit if OK is pressed before any radio button is clicked.
        /// </summary>
        public Operate m_eOpera = Operate.eEdit;

        public ChoiceOperaWnd()
        {
            InitializeComponent();
        }

        private void ChoiceRadio_Click(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            // Matching is by control name; any radio button other than the add and delete ones
            // maps to eEdit.
            if (rb.Name == "radioButtonAdd")
            {
                m_eOpera = Operate.eAdd;
            }
            else if (rb.Name == "radioButtonDel")
            {
                m_eOpera = Operate.eDel;
            }
            else
            {
                m_eOpera = Operate.eEdit;
            }
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            m_eOpera = Operate.eNodo;
            Close();
        }
    }
}
