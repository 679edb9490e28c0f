using System.Windows;
using System.Windows.Controls;

namespace ZwMouseGestureUI
{
    /// <summary>
    /// Interaction logic for EditGesture.xaml
    /// </summary>
    public partial class EditGestureWnd : Window
    {
        /// <summary>
        /// The constructor only loads the XAML; both properties stay null until a caller sets them
        /// or OK copies the text boxes into them.
        /// </summary>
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

        public EditGestureWnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the values the caller set after construction.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.TextBox_GestInput.Text = GestrueName;
            this.TextBox_CmdInput.Text = CommandName;
        }

        /// <summary>
        /// Leaves both properties as the caller set them.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Copies both text boxes into the properties before closing.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            GestrueName = this.TextBox_GestInput.Text;
            CommandName = this.TextBox_CmdInput.Text;

            Close();
        }
    }
}
