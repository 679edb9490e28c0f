// Stands in for the host program: opens the dialog that the first argument names, the way the
// host does, and prints what the host reads back once it has closed.
using System;
using ZwMouseGestureUI;

namespace ZwMouseGestureExample
{
    class Program
    {
        /// <summary>
        /// The dialogs are shown from this thread, and UI windows require a single-threaded
        /// apartment thread, so Main is marked to run as one.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // With no arguments the empty string matches no case and falls to the usage message;
            // "main" also reads args[1], and "edit" reads args[1] and args[2].
            switch (args.Length > 0 ? args[0] : "")
            {
                case "main":
                    MainWindow mainWnd = new MainWindow("en-US");
                    // The third value is the second command-line argument, shown in the usage text
                    // as ROOT.
                    mainWnd.SetRegInfo("MouseGesture", "SmartMouse", args[1]);
                    // ShowDialog blocks until the window closes, so the lines after it read the
                    // fields' final values.
                    mainWnd.ShowDialog();
                    Console.WriteLine("m_bSaved: " + mainWnd.m_bSaved);
                    Console.WriteLine("m_bSmartMouseStatus: " + mainWnd.m_bSmartMouseStatus);
                    break;
                case "add":
                    AddGestWnd addWnd = new AddGestWnd();
                    addWnd.ShowDialog();
                    Console.WriteLine("GestrueName: " + addWnd.GestrueName);
                    Console.WriteLine("CommandName: " + addWnd.CommandName);
                    break;
                case "choice":
                    ChoiceOperaWnd choiceWnd = new ChoiceOperaWnd();
                    choiceWnd.ShowDialog();
                    Console.WriteLine("m_eOpera: " + choiceWnd.m_eOpera);
                    break;
                case "edit":
                    EditGestureWnd editWnd = new EditGestureWnd();
                    // Both values are set before the dialog opens so it starts from them; the
                    // values printed afterwards may differ.
                    editWnd.GestrueName = args[1];
                    editWnd.CommandName = args[2];
                    editWnd.ShowDialog();
                    Console.WriteLine("GestrueName: " + editWnd.GestrueName);
                    Console.WriteLine("CommandName: " + editWnd.CommandName);
                    break;
                case "custom":
                    // Nothing is read back from this dialog, so this case prints no output.
                    new CustomGesture().ShowDialog();
                    break;
                default:
                    Console.WriteLine("usage: ZwMouseGestureExample main ROOT | add | choice | edit NAME COMMAND | custom");
                    break;
            }
        }
    }
}
