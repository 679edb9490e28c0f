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
        /// The constructor only loads the XAML; both properties stay null until a caller sets them.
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
    }
}
