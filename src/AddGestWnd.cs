/*
 * Dialog that collects one gesture name from a fixed combo list and a command string. The caller
 * reads GestrueName and CommandName after the window closes.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZwMouseGestureUI
{
    /// <summary>
    /// Interaction logic for AddGesture.xaml
    /// </summary>
    public partial class AddGestWnd : Window
    {
        public string CommandName
        {
            get;
            set;
        }

        public string GestrueName
        {
            get;
            set;
        }

        public AddGestWnd()
        {
            InitializeComponent();

            // Both start empty, so after Cancel or closing the window the caller sees empty
            // strings rather than null.
            GestrueName = "";
            CommandName = "";

            this.ComboBox_GestList.Items.Add("A");
            this.ComboBox_GestList.Items.Add("B");
            this.ComboBox_GestList.Items.Add("C");
            this.ComboBox_GestList.Items.Add("D");
            this.ComboBox_GestList.Items.Add("E");

            // Index 2 preselects "C", the third of the five names added above.
            this.ComboBox_GestList.SelectedIndex = 2;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // OK copies the combo's displayed text and the command box as they stand, including
            // empty values.
            GestrueName = this.ComboBox_GestList.Text;
            CommandName = this.TextBox_CmdInput.Text;

            Close();
        }

    }
}
