/*
 * Main editor for the gesture-to-command table. On load it reads Gesture elements from
 * MouseGesture.xml under the root folder given through SetRegInfo, falling back to the application
 * directory. It shows them in the list view and fills the combo with the built-in gesture names
 * not yet used. Adding appends a new entry to the bound collection, and saving rewrites the file
 * under the root folder's Support directory and sets m_bSaved and m_bSmartMouseStatus for the
 * caller to read after the window closes. SetRegInfo has to be called before the window loads.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Globalization;

namespace ZwMouseGestureUI
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Stays false unless SaveButton_Click writes the file; Exit and Escape close without
        /// setting it.
        /// </summary>
        public bool m_bSaved = false;
        /// <summary>
        /// Read on load to set the check box, and overwritten with its state only on a successful
        /// save.
        /// </summary>
        public bool m_bSmartMouseStatus = false;

        public string m_regLocalRootFolder;

        public System.Windows.Media.ImageSource m_imageSource;

        /// <summary>
        /// Path chosen at load. SaveButton_Click needs this file to exist and reads the root
        /// element from it before choosing its own output path.
        /// </summary>
        private string gestXml;

        private string regSetction, regKeyword;
        /// <summary>
        /// Built-in gesture names offered in the combo; a name is offered only while no entry in
        /// the list uses it.
        /// </summary>
        private static string[] gestNames = {
            "B",
            "C",
            "E",
            "F",
            "H",
            "J",
            "K",
            "L",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z",
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "↑",
            "↓",
            "←",
            "→",
            "↖",
            "↗",
            "↘",
            "↙",
            "↑←",
            "↑→",
            "↓←",
            "↓→",
            "↑↓",
            "←↓→",
            "→↓←↑",
            "→↘↓↙←↖↑↗"
        };

        public static ResourceDictionary ZmgCurrSkinResDict = new ResourceDictionary();
        /// <summary>
        /// Each call adds another merged dictionary rather than replacing the earlier one; the
        /// static field keeps only the latest.
        /// </summary>
        public void SetCurrentSkin(ResourceDictionary rd)
        {
            ZmgCurrSkinResDict = rd;
            this.Resources.MergedDictionaries.Add(rd);
        }
        public MainWindow.Operate m_eOpera = Operate.eEdit;

        public enum Operate
        {
            eAdd = 0,
            eEdit = 1,
            eDel = 2,
            eNodo = 3,
        }

        public MainWindow(string strVerLang)
        {
            // Set before InitializeComponent so resource strings looked up from then on use this
            // culture. An unknown culture name makes the CultureInfo constructor throw.
            ZwMouseGestureUI.Properties.ZwMouseGestureRes.Culture = new CultureInfo(strVerLang);
            InitializeComponent();
            this.CustomizeButton.Visibility = System.Windows.Visibility.Hidden;
            // The Add button stays disabled until there is both command text and a combo
            // selection, as checked by CommandInput_TextChanged and
            // GestListComboBox_DropDownClosed.
            AddGestButton.IsEnabled = false;
            this.Loaded += ZwGestListView_Load;
        }
        #region indivisualwindow function
        private void ZwGestListView_Load(object sender, RoutedEventArgs e)
        {
            if (this.m_imageSource != null)
                this.Icon = m_imageSource;
            {
                // This block runs on every load whether or not an icon was set, because the if
                // above governs only the Icon assignment.
                Uri oUri = new Uri("/ZaldelixRibbonStyle;component/Resources/Skins/Black.xaml", UriKind.Relative);
                ResourceDictionary oResourceDictionary = new ResourceDictionary();
                oResourceDictionary.Source = oUri;
                SetCurrentSkin(oResourceDictionary);
            }

            Hashtable hashGests = new Hashtable();
            ObservableCollection<ZwGesture> dataSource = new ObservableCollection<ZwGesture>();

            // Both forms yield the same path: "C:\Zw\" and "C:\Zw" each give
            // "C:\Zw\Support\MouseGesture.xml". A null root folder, meaning SetRegInfo was not
            // called, throws here.
            if (m_regLocalRootFolder.EndsWith("\\") || m_regLocalRootFolder.EndsWith("/"))
            {
                gestXml = m_regLocalRootFolder + "Support\\MouseGesture.xml";
            }
            else
            {
                gestXml = m_regLocalRootFolder + "\\Support\\MouseGesture.xml";
            }

            if (!File.Exists(gestXml))
            {
                string szPath = System.AppDomain.CurrentDomain.BaseDirectory;
                gestXml = szPath + "MouseGesture.xml";
            }
            // With no file in either place the window stays empty, with no list source and no
            // combo entries, and a later save returns without writing.
            if (!File.Exists(gestXml))
            {
                return;
            }

            XmlDocument gestDoc = new XmlDocument();
            // A null resolver stops Load from fetching external DTDs or entities.
            gestDoc.XmlResolver = null;
            gestDoc.Load(gestXml);
            // GetElementsByTagName matches Gesture elements at any depth, not just direct children
            // of the root.
            XmlNodeList gestNodes = gestDoc.DocumentElement.GetElementsByTagName("Gesture");

            for (int i = 0; i < gestNodes.Count; i++)
            {
                XmlNode gestNode = gestNodes[i];
                XmlNode commandNode = gestNode.SelectSingleNode("Command");
                XmlNode nameNode = gestNode.SelectSingleNode("Name");
                XmlNode tooltipNode = gestNode.SelectSingleNode("Tooltip");
                XmlNode isUsedNode = gestNode.SelectSingleNode("IsUse");

                // Entries lacking a Command or Name element are skipped.
                if (commandNode != null && nameNode != null)
                {
                    string command = commandNode.InnerText;
                    command = command.Trim();
                    string name = nameNode.InnerText;
                    name = name.Trim();
                    string tooltip = tooltipNode != null ? tooltipNode.InnerText : "";
                    tooltip = tooltip.Trim();
                    // The list always shows "..." as the tooltip; the text read from the file is
                    // discarded.
                    tooltip = "...";
                    string used = isUsedNode != null ? isUsedNode.InnerText.Trim() : "";

                    bool isUse = false;
                    // Case-insensitive, so "true" or "TRUE" count. A missing IsUse element gives
                    // an empty string and false.
                    if (string.Compare(used, "True", true) == 0)
                        isUse = true;
                    var g = new ZwGesture(name, command, tooltip, isUse);
                    // When two entries share a name, the first wins and later ones are left out of
                    // both the table and the list.
                    if (!hashGests.ContainsKey(name))
                    {
                        hashGests.Add(name, g);
                        dataSource.Add(g);
                    }
                }
            }

            this.ZwGestListView.ItemsSource = dataSource;
            this.IsUseCheckBox.IsChecked = m_bSmartMouseStatus;

            GestListComboBox.Items.Clear();
            for (int i = 0; i < gestNames.Length; i++)
            {
                if (!hashGests.ContainsKey(gestNames[i]))
                {
                    GestListComboBox.Items.Add(gestNames[i]);
                }
            }
        }

        public void SetRegInfo(string setction, string keyword, string localRootFolder)
        {
            this.regSetction = setction;
            this.regKeyword = keyword;
            this.m_regLocalRootFolder = localRootFolder;
        }

        private void GestListComboBox_DropDownOpened(object sender, EventArgs e)
        {
            // Rebuilt from the current list each time the drop-down opens, so names added since
            // load disappear from the choices.
            Hashtable hashGests = new Hashtable();
            var gestCount = this.ZwGestListView.Items.Count;
            for (int i = 0; i < gestCount; i++)
            {
                var gest = (this.ZwGestListView.ItemsSource as ObservableCollection<ZwGesture>).ElementAt(i);
                hashGests.Add(gest.Name, gest);
            }

            GestListComboBox.Items.Clear();
            for (int i = 0; i < gestNames.Length; i++)
            {
                if (!hashGests.ContainsKey(gestNames[i]))
                {
                    GestListComboBox.Items.Add(gestNames[i]);
                }
            }
        }

        private void AddGestButton_Click(object sender, RoutedEventArgs e)
        {
            string gestName = GestListComboBox.Text;
            string cmdString = CmdInputTextBox.Text;

            // An empty name or command adds nothing, but the code below still clears the inputs
            // and reselects the last item.
            if (gestName != "" && cmdString != "")
            {
                ZwGesture zwg = new ZwGesture(gestName, cmdString, "...");

                // IsAdded being true is what makes SaveButton_Click write this entry.
                zwg.IsAdded = true;
                if (!(this.ZwGestListView.ItemsSource is ObservableCollection<ZwGesture>))
                    return;
                (this.ZwGestListView.ItemsSource as ObservableCollection<ZwGesture>).Add(zwg);
            }

            GestListComboBox.Items.Clear();
            // Clearing the text fires CommandInput_TextChanged, which disables the Add button
            // again. The combo is refilled on its next DropDownOpened.
            CmdInputTextBox.Text = "";

            // Selects, scrolls to and focuses the newest entry, which is the last item because Add
            // appends.
            var lastItemIndex = this.ZwGestListView.Items.Count - 1;
            var lastItem = this.ZwGestListView.Items.GetItemAt(lastItemIndex);
            this.ZwGestListView.ScrollIntoView(lastItem);
            this.ZwGestListView.SelectedItem = lastItem;

            (this.ZwGestListView.ItemContainerGenerator.ContainerFromIndex(lastItemIndex) as ListBoxItem).Focus();
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            m_bSaved = false;
            Close();
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Loading the existing file keeps its root element. RemoveAll then drops every child
            // and attribute of that root before the list is written back.
            if (!File.Exists(gestXml))
            {
                return ;
            }

            XmlDocument gestDoc = new XmlDocument();
            gestDoc.XmlResolver = null;
            gestDoc.Load(gestXml);
            XmlElement root = gestDoc.DocumentElement;

            root.RemoveAll();
            int gestCount = this.ZwGestListView.Items.Count;
            for (int i = 0; i < gestCount; i++)
            {
                var gsetItem = (this.ZwGestListView.ItemsSource as ObservableCollection<ZwGesture>).ElementAt(i);

                // Only entries with IsAdded true are written, so entries loaded with IsUse false
                // are left out of the saved file. Because of that filter, IsUse is always "True",
                // Type is always "0" and Tooltip is a single space.
                if (gsetItem.IsAdded)
                {
                    XmlElement gestEle = gestDoc.CreateElement("Gesture");
                    root.AppendChild(gestEle);

                    XmlElement nameEle = gestDoc.CreateElement("Name");
                    XmlElement commandEle = gestDoc.CreateElement("Command");
                    XmlElement isUseEle = gestDoc.CreateElement("IsUse");
                    XmlElement typeEle = gestDoc.CreateElement("Type");
                    XmlElement tooltipEle = gestDoc.CreateElement("Tooltip");

                    gestEle.AppendChild(nameEle);
                    gestEle.AppendChild(commandEle);
                    gestEle.AppendChild(isUseEle);
                    gestEle.AppendChild(typeEle);
                    gestEle.AppendChild(tooltipEle);

                    nameEle.InnerText = gsetItem.Name;
                    commandEle.InnerText = gsetItem.Command;
                    isUseEle.InnerText = gsetItem.IsAdded.ToString();
                    typeEle.InnerText = "0";
                    tooltipEle.InnerText = " ";
                }
            }

            if (!Directory.Exists(m_regLocalRootFolder))
            {
                Directory.CreateDirectory(m_regLocalRootFolder);
            }

            // The output always goes under the root folder's Support directory, even when the file
            // was loaded from the application directory.
            if (m_regLocalRootFolder.EndsWith("\\") || m_regLocalRootFolder.EndsWith("/"))
            {
                gestXml = m_regLocalRootFolder + "Support\\MouseGesture.xml";
            }
            else
            {
                gestXml = m_regLocalRootFolder + "\\Support\\MouseGesture.xml";
            }

            string gestDir = Path.GetDirectoryName(gestXml);
            if (!string.IsNullOrEmpty(gestDir) && !Directory.Exists(gestDir))
            {
                Directory.CreateDirectory(gestDir);
            }

            if (File.Exists(gestXml))
            {
                FileAttributes attributes = File.GetAttributes(gestXml);

                // Clears only the read-only bit so Save can overwrite the file, keeping its other
                // attributes.
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    attributes = attributes & ~FileAttributes.ReadOnly;
                    File.SetAttributes(gestXml, attributes);
                }
            }

            gestDoc.Save(gestXml);
            // Set only after Save returns; if Save throws, both flags keep their earlier values
            // and the window stays open.
            m_bSaved = true;
            // IsChecked is nullable; only true maps to true, while both false and indeterminate
            // give false.
            m_bSmartMouseStatus = this.IsUseCheckBox.IsChecked == true;

            Close();
        }

        private void CustomizeButton_Click(object sender, RoutedEventArgs e)
        {
            // The main window is hidden while the custom gesture dialog runs modally, and shown
            // again once it closes.
            this.Hide();
            CustomGesture customwnd = new CustomGesture();
            customwnd.ShowDialog();
            this.Show();
        }

        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            // Escape closes without saving unless the key was already marked handled, leaving
            // m_bSaved unchanged.
            if (!e.Handled && (e.Key == System.Windows.Input.Key.Escape))
            {
                this.Close();
            }
        }

        private void CommandInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Both conditions are needed: non-empty command text and a selected combo entry.
            // DropDownClosed applies the same rule when the selection changes.
            if (CmdInputTextBox.Text != "" && GestListComboBox.SelectedIndex != -1)
            {
                AddGestButton.IsEnabled = true;
            }
            else
            {
                AddGestButton.IsEnabled = false;
            }
        }

        private void GestListComboBox_DropDownClosed(object sender, EventArgs e)
        {
            if (CmdInputTextBox.Text != "" && GestListComboBox.SelectedIndex != -1)
            {
                AddGestButton.IsEnabled = true;
            }
            else
            {
                AddGestButton.IsEnabled = false;
            }
        }
        #endregion
    }
}
