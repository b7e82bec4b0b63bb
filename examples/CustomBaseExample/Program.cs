namespace CustomBaseExample {
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using CustomBase.Controls;
    using CustomBase.Forms;
    using CustomBase.Local;
    using CustomBase.Self;

    /// <summary>CustomBase 示例</summary>
    internal static class Program {
        /// <param name="_Args">程序 参数 常驻程序 参数 注册表键名 提取目录</param>
        [STAThread]
        private static void Main(string[] _Args) {
            // All six arguments are used by position below.
            if (_Args.Length < 6) {
                Console.WriteLine("Usage: CustomBaseExample.exe <program> <arguments> <long-running program> <arguments> <registry key name> <folder>");
                return;
            }

            // Base windows and the twelve preset controls.
            Dialog _Dialog = new Dialog { Text = "CustomBase", Size = new System.Drawing.Size(720, 400) };
            FlowLayoutPanel _Panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            _Panel.Controls.AddRange(new Control[] {
                new Button_BN_ { Text = "Button_BN_" }, new CheckBox_CB_ { Text = "CheckBox_CB_" }, new CheckedListBox_CLB_ { Items = { "CheckedListBox_CLB_" } },
                new DataGridView_DGV_(), new Label_LL_ { Text = "Label_LL_" }, new LinkLabel_LKL_ { Text = "LinkLabel_LKL_" },
                new ListBox_LB_ { Items = { "ListBox_LB_" } }, new Panel_PL_(), new PictureBox_PB_(),
                new RadioButton_RB_ { Text = "RadioButton_RB_" }, new RichTextBox_RTB_ { Text = "RichTextBox_RTB_" }, new TextBox_TB_ { Text = "TextBox_TB_" } });
            _Dialog.Controls.Add(_Panel);
            Hidden _Hidden = new Hidden();
            Console.WriteLine("Dialog controls: " + _Panel.Controls.Count + ", Hidden opacity: " + _Hidden.Opacity);

            // Applications: one run with its output, one left running and stopped.
            Console.WriteLine("Run output: " + new Applications().Run(_Args[0], _Args[1], true, true));
            Applications _Running = new Applications();
            _Running.Run(_Args[2], _Args[3], true, false);
            Console.WriteLine("Status: " + _Running.Status());
            _Running.Stop();
            // Stop may not end the process at once; the pause gives Status time to see it gone.
            System.Threading.Thread.Sleep(500);
            Console.WriteLine("Status after Stop: " + _Running.Status());

            // RegeditTable under HKEY_CURRENT_USER\Software.
            string _Key = _Args[4];
            string _KeyPath = @"Software\" + _Key;
            // These calls take the parent path and key name apart; SearchValue and GetValue take
            // the joined path.
            RegeditTable.CreateKey(Registry.CurrentUser, @"Software\", _Key);
            Console.WriteLine("SearchKey: " + RegeditTable.SearchKey(Registry.CurrentUser, "Software", _Key));
            RegeditTable.CreateOrEditValue(Registry.CurrentUser, @"Software\", _Key, RegistryValueKind.Unknown, "Text", "hello");
            RegeditTable.CreateOrEditValue(Registry.CurrentUser, @"Software\", _Key, RegistryValueKind.DWord, "Number", "7");
            Console.WriteLine("SearchValue Text: " + RegeditTable.SearchValue(Registry.CurrentUser, _KeyPath, "Text") + ", GetValue: " + RegeditTable.GetValue(Registry.CurrentUser, _KeyPath, "Text"));
            Console.WriteLine("SearchValue Number: " + RegeditTable.SearchValue(Registry.CurrentUser, _KeyPath, "Number") + ", GetValue: " + RegeditTable.GetValue(Registry.CurrentUser, _KeyPath, "Number"));
            // Writing the same name again replaces the stored value, so GetValue then reads 8.
            RegeditTable.CreateOrEditValue(Registry.CurrentUser, @"Software\", _Key, RegistryValueKind.DWord, "Number", "8");
            Console.WriteLine("GetValue Number after edit: " + RegeditTable.GetValue(Registry.CurrentUser, _KeyPath, "Number"));
            RegeditTable.DeleteValue(Registry.CurrentUser, @"Software\", _Key, "Text");
            Console.WriteLine("SearchValue Text after delete: " + RegeditTable.SearchValue(Registry.CurrentUser, _KeyPath, "Text"));
            RegeditTable.DeleteKey(Registry.CurrentUser, "Software", _Key);
            Console.WriteLine("SearchKey after delete: " + RegeditTable.SearchKey(Registry.CurrentUser, "Software", _Key));
            new RegeditTableRefresh().Refresh();

            // Resource: this program's embedded Data/Hello.txt.
            Console.WriteLine("Resource names: " + string.Join(", ", Resource.Names()));
            // Disposing the reader also disposes the resource stream.
            using (StreamReader _Reader = new StreamReader(Resource.Use("Data", "Hello.txt"))) {
                Console.WriteLine("Resource text: " + _Reader.ReadToEnd().Trim());
            }
            // The folder ends in a separator so a file name can be joined to it directly.
            string _Folder = Path.GetFullPath(_Args[5]) + Path.DirectorySeparatorChar;
            Console.WriteLine("Extract: " + Resource.Extract("Data", "Hello.txt", _Folder, "Hello.txt"));
            // The file already exists, so the second Extract does not overwrite it and reports
            // false.
            Console.WriteLine("Extract again: " + Resource.Extract("Data", "Hello.txt", _Folder, "Hello.txt"));

            // Shown before Application.Run, which blocks until the dialog closes.
            _Hidden.Show();
            Application.Run(_Dialog);
        }
    }
}
