/*
 * Wraps registry work in static helpers that each open a subkey under the given base key, act on
 * it and dispose it. A separate class tells WinINet its settings changed. SearchKey, DeleteKey,
 * SearchValue and GetValue open the directory and handle the name inside it. CreateKey,
 * CreateOrEditValue and DeleteValue join directory and name with no separator, so the directory
 * must end in a backslash. For example, "Software\" plus "Tool" opens "Software\Tool", but
 * "Software" plus "Tool" opens "SoftwareTool".
 */
namespace CustomBase.Local {
    using System.Runtime.InteropServices;
    using Microsoft.Win32;

    /// <summary>注册表项</summary>
    public static class RegeditTable {
        /// <param name="_KeyType">基础键</param>
        /// <param name="_KeyDirectory">键目录</param>
        /// <param name="_KeyName">键名称</param>
        /// <returns>返回是否存在指定键</returns>
        public static bool SearchKey(RegistryKey _KeyType, string _KeyDirectory, string _KeyName) {
            // OpenSubKey returns null for a missing directory, which counts as not found. Names are
            // compared ignoring case, as the registry itself does.
            using RegistryKey _SubKey = _KeyType.OpenSubKey(_KeyDirectory);
            // Only the directory's immediate children are listed, so a name that is itself a
            // nested path never matches.
            foreach (string _SubKeyNames in _SubKey?.GetSubKeyNames() ?? new string[0]) {
                if (string.Equals(_SubKeyNames, _KeyName, System.StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>创建注册表键</summary>
        /// <param name="_KeyType">基础键</param>
        /// <param name="_KeyDirectory">键目录</param>
        /// <param name="_KeyName">键名称</param>
        public static void CreateKey(RegistryKey _KeyType, string _KeyDirectory, string _KeyName) {
            // CreateSubKey opens the key if it already exists and creates any missing keys along
            // the path. The handle is closed at once, since only the key's existence matters here.
            _KeyType.CreateSubKey(_KeyDirectory + _KeyName).Close();
        }

        /// <summary>删除注册表键</summary>
        /// <param name="_KeyType">基础键</param>
        /// <param name="_KeyDirectory">键目录</param>
        /// <param name="_KeyName">键名称</param>
        public static void DeleteKey(RegistryKey _KeyType, string _KeyDirectory, string _KeyName) {
            using RegistryKey _SubKey = _KeyType.OpenSubKey(_KeyDirectory, true);
            // The directory is opened writable, which DeleteSubKey requires, and it must exist.
            // This overload throws if the named key is missing or still has subkeys of its own.
            _SubKey.DeleteSubKey(_KeyName);
        }

        /// <param name="_KeyType">基础键</param>
        /// <param name="_KeyDirectory">键目录</param>
        /// <param name="_ValueName">值名称</param>
        /// <returns>返回是否存在指定值</returns>
        public static bool SearchValue(RegistryKey _KeyType, string _KeyDirectory, string _ValueName) {
            using RegistryKey _SubKey = _KeyType.OpenSubKey(_KeyDirectory);
            // Same lookup as SearchKey, but over the value names held directly in the directory
            // key; a missing directory yields false.
            foreach (string _ValueNames in _SubKey?.GetValueNames() ?? new string[0]) {
                if (string.Equals(_ValueNames, _ValueName, System.StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }

        /// <param name="_KeyType">基础键</param>
        /// <param name="_KeyDirectory">键目录</param>
        /// <param name="_ValueName">值名称</param>
        /// <returns>返回值数据</returns>
        public static string GetValue(RegistryKey _KeyType, string _KeyDirectory, string _ValueName) {
            using RegistryKey _SubKey = _KeyType.OpenSubKey(_KeyDirectory);
            // The stored object is turned into text, so a string comes back as is and a DWORD of 1
            // comes back as "1". Both directory and value must exist.
            return _SubKey.GetValue(_ValueName).ToString();
        }

        /// <summary>创建或修改注册表值</summary>
        /// <param name="_KeyType">基础键</param>
        /// <param name="_KeyDirectory">键目录</param>
        /// <param name="_KeyName">键名称</param>
        /// <param name="_ValueType">值类型</param>
        /// <param name="_ValueName">值名称</param>
        /// <param name="_ValueString">值数据</param>
        public static void CreateOrEditValue(RegistryKey _KeyType, string _KeyDirectory, string _KeyName, RegistryValueKind _ValueType, string _ValueName, string _ValueString) {
            using RegistryKey _SubKey = _KeyType.OpenSubKey(_KeyDirectory + _KeyName, true);
            // With Unknown, SetValue picks the kind from the data, which for a string is a plain
            // string value. For any other kind the string must convert to it, so DWord with "abc"
            // throws ArgumentException.
            if (_ValueType == RegistryValueKind.Unknown) {
                _SubKey.SetValue(_ValueName, _ValueString);
            }
            else {
                _SubKey.SetValue(_ValueName, _ValueString, _ValueType);
            }
        }

        /// <summary>删除注册表值</summary>
        /// <param name="_KeyType">基础键</param>
        /// <param name="_KeyDirectory">键目录</param>
        /// <param name="_KeyName">键名称</param>
        /// <param name="_ValueName">值名称</param>
        public static void DeleteValue(RegistryKey _KeyType, string _KeyDirectory, string _KeyName, string _ValueName) {
            using RegistryKey _SubKey = _KeyType.OpenSubKey(_KeyDirectory + _KeyName, true);
            // Passing false makes a missing value a silent no-op instead of an exception; the key
            // itself must still exist and be writable.
            _SubKey.DeleteValue(_ValueName, false);
        }
    }

    /// <summary>刷新注册表项</summary>
    public class RegeditTableRefresh {
        /// <summary>
        /// WinINet option codes passed to InternetSetOption in Refresh, named after the options
        /// they select.
        /// </summary>
        private const int INTERNET_OPTION_REFRESH = 37;
        private const int INTERNET_OPTION_SETTINGS_CHANGED = 39;

        /// <summary>
        /// SetLastError lets a caller read the Win32 error code with Marshal.GetLastWin32Error
        /// after a call returns false.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetSetOption", SetLastError = true)]
        private static extern bool InternetSetOption(System.IntPtr hInternet, int dwOption, System.IntPtr lpBuffer, int dwBufferLength);

        /// <summary>刷新注册表项</summary>
        public void Refresh() {
            // A zero handle applies the option to the whole process, with no buffer. WinINet is
            // first told its settings changed and then asked to reload them, so the reload picks
            // up the new values.
            InternetSetOption(System.IntPtr.Zero, INTERNET_OPTION_SETTINGS_CHANGED, System.IntPtr.Zero, 0);
            InternetSetOption(System.IntPtr.Zero, INTERNET_OPTION_REFRESH, System.IntPtr.Zero, 0);
        }
    }
}
