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
            // OpenSubKey returns null for a missing directory, so a missing path throws instead of
            // returning false. Names are compared case-sensitively here, even though the registry
            // itself is not case-sensitive.
            foreach (string _SubKeyNames in _KeyType.OpenSubKey(_KeyDirectory).GetSubKeyNames()) {
                if (_SubKeyNames == _KeyName) {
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
            // The directory and name are joined as-is, so the directory must end with a backslash.
            // Creating a key that already exists just opens it.
            _KeyType.CreateSubKey(_KeyDirectory + _KeyName);
        }

        /// <summary>删除注册表键</summary>
        /// <param name="_KeyType">基础键</param>
        /// <param name="_KeyDirectory">键目录</param>
        /// <param name="_KeyName">键名称</param>
        public static void DeleteKey(RegistryKey _KeyType, string _KeyDirectory, string _KeyName) {
            // DeleteSubKey throws if the key still has subkeys or does not exist.
            _KeyType.OpenSubKey(_KeyDirectory, true).DeleteSubKey(_KeyName);
        }

        /// <param name="_KeyType">基础键</param>
        /// <param name="_KeyDirectory">键目录</param>
        /// <param name="_ValueName">值名称</param>
        /// <returns>返回是否存在指定值</returns>
        public static bool SearchValue(RegistryKey _KeyType, string _KeyDirectory, string _ValueName) {
            foreach (string _ValueNames in _KeyType.OpenSubKey(_KeyDirectory).GetValueNames()) {
                if (_ValueNames == _ValueName) {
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
            // This throws if either the directory or the value is missing.
            return _KeyType.OpenSubKey(_KeyDirectory).GetValue(_ValueName).ToString();
        }

        /// <summary>创建或修改注册表值</summary>
        /// <param name="_KeyType">基础键</param>
        /// <param name="_KeyDirectory">键目录</param>
        /// <param name="_KeyName">键名称</param>
        /// <param name="_ValueType">值类型</param>
        /// <param name="_ValueName">值名称</param>
        /// <param name="_ValueString">值数据</param>
        public static void CreateOrEditValue(RegistryKey _KeyType, string _KeyDirectory, string _KeyName, RegistryValueKind _ValueType, string _ValueName, string _ValueString) {
            // Unknown means "no kind given", so SetValue infers the kind from the string and
            // stores it as a string value.
            if (_ValueType == RegistryValueKind.Unknown) {
                _KeyType.OpenSubKey(_KeyDirectory + _KeyName, true).SetValue(_ValueName, _ValueString);
            }
            else {
                _KeyType.OpenSubKey(_KeyDirectory + _KeyName, true).SetValue(_ValueName, _ValueString, _ValueType);
            }
        }

        /// <summary>删除注册表值</summary>
        /// <param name="_KeyType">基础键</param>
        /// <param name="_KeyDirectory">键目录</param>
        /// <param name="_KeyName">键名称</param>
        /// <param name="_ValueName">值名称</param>
        public static void DeleteValue(RegistryKey _KeyType, string _KeyDirectory, string _KeyName, string _ValueName) {
            // The false argument means a value that is already missing is ignored, but a missing
            // key still throws.
            _KeyType.OpenSubKey(_KeyDirectory + _KeyName, true).DeleteValue(_ValueName, false);
        }
    }

    /// <summary>刷新注册表项</summary>
    public class RegeditTableRefresh {
        private const int INTERNET_OPTION_REFRESH = 37;
        private const int INTERNET_OPTION_SETTINGS_CHANGED = 39;

        [DllImport("wininet.dll", EntryPoint = "InternetSetOption", SetLastError = true)]
        private static extern bool InternetSetOption(System.IntPtr hInternet, int dwOption, System.IntPtr lPBuffer, int lpdwBufferLength);

        /// <summary>刷新注册表项</summary>
        public void Refresh() {
            // Settings-changed comes first so the following refresh reloads the new registry
            // values; both calls use a null handle, which applies them globally.
            InternetSetOption(System.IntPtr.Zero, INTERNET_OPTION_SETTINGS_CHANGED, System.IntPtr.Zero, 0);
            InternetSetOption(System.IntPtr.Zero, INTERNET_OPTION_REFRESH, System.IntPtr.Zero, 0);
        }
    }
}
