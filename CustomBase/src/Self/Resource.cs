/*
 * Reads embedded resources from the entry assembly or from assemblies loaded by path, and copies
 * one to a disk file. Resource names are built as assembly simple name, directory and resource
 * name joined by dots. For example, "App", "Images" and "logo.png" give "App.Images.logo.png".
 * Extract passes Use's stream to WriteStream, which buffers it, writes a new file, closes the
 * stream and reports the outcome as a bool.
 */
namespace CustomBase.Self {
    using System.Collections.Generic;
    using System.Reflection;
    using System.IO;

    /// <summary>资源提取</summary>
    public static class Resource {
        /// <summary>当前程序集</summary>
        /// <returns>返回资源名称数组</returns>
        public static string[] Names() {
            // GetEntryAssembly is the process's startup executable, which need not be the assembly
            // that contains this class.
            return Assembly.GetEntryAssembly().GetManifestResourceNames();
        }

        /// <param name="_OtherAssemblys">所有程序集全路径数组</param>
        /// <returns>返回资源名称数组</returns>
        public static string[] Names(string[] _OtherAssemblys) {
            // Names from every path are appended in input order, and duplicates across assemblies
            // are kept. A path that fails to load throws out of the method.
            List<string> _OtherResourceNames = new List<string>();
            foreach (string _OtherAssembly in _OtherAssemblys) {
                foreach (string _ResourceName in Assembly.LoadFrom(_OtherAssembly).GetManifestResourceNames()) {
                    _OtherResourceNames.Add(_ResourceName);
                }
            }
            return _OtherResourceNames.ToArray();
        }

        /// <param name="_ResourceDirectory">目录</param>
        /// <param name="_ResourceName">资源名称</param>
        /// <returns>返回资源流</returns>
        public static Stream Use(string _ResourceDirectory, string _ResourceName) {
            // GetManifestResourceStream returns null when no resource has the composed name.
            // WriteStream then turns that null into a false result.
            return Assembly.GetEntryAssembly().GetManifestResourceStream(Assembly.GetEntryAssembly().GetName().Name + "." + _ResourceDirectory + "." + _ResourceName);
        }

        /// <param name="_OtherAssembly">程序集</param>
        /// <param name="_ResourceDirectory">目录</param>
        /// <param name="_ResourceName">资源名称</param>
        /// <returns>返回资源流</returns>
        public static Stream Use(string _OtherAssembly, string _ResourceDirectory, string _ResourceName) {
            // Same name composition as the overload above, but the prefix is the simple name of
            // the assembly loaded from the given path.
            return Assembly.LoadFrom(_OtherAssembly).GetManifestResourceStream(Assembly.LoadFrom(_OtherAssembly).GetName().Name + "." + _ResourceDirectory + "." + _ResourceName);
        }

        /// <param name="_ResourceDirectory">目录</param>
        /// <param name="_ResourceName">资源名称</param>
        /// <param name="_LocalDirectory">提取目录</param>
        /// <param name="_LocalName">提取文件名称</param>
        /// <returns>返回是否成功提取</returns>
        public static bool Extract(string _ResourceDirectory, string _ResourceName, string _LocalDirectory, string _LocalName) {
            // Extracts from the entry assembly; the overload below takes an assembly path instead.
            return WriteStream(Use(_ResourceDirectory, _ResourceName), _LocalDirectory, _LocalName);
        }

        /// <param name="_OtherAssembly">程序集</param>
        /// <param name="_ResourceDirectory">目录</param>
        /// <param name="_ResourceName">资源名称</param>
        /// <param name="_LocalDirectory">提取目录</param>
        /// <param name="_LocalName">提取文件名称</param>
        /// <returns>返回是否成功提取</returns>
        public static bool Extract(string _OtherAssembly, string _ResourceDirectory, string _ResourceName, string _LocalDirectory, string _LocalName) {
            return WriteStream(Use(_OtherAssembly, _ResourceDirectory, _ResourceName), _LocalDirectory, _LocalName);
        }

        /// <param name="_ReadStream">资源流</param>
        /// <param name="_LocalDirectory">提取目录</param>
        /// <param name="_LocalName">提取文件名称</param>
        /// <returns>返回是否成功提取</returns>
        private static bool WriteStream(Stream _ReadStream, string _LocalDirectory, string _LocalName) {
            try {
                // The whole resource is held in memory at its reported length and read in a single
                // call before anything is written.
                byte[] _Buffer = new byte[_ReadStream.Length];
                _ReadStream.Read(_Buffer, 0, _Buffer.Length);
                _ReadStream.Seek(0, SeekOrigin.Begin);
                // CreateNew throws if the target file already exists. Directory and file name are
                // joined with no separator, so the directory must end with one; either failure
                // lands in the catch.
                using (FileStream _FileStream = new FileStream(_LocalDirectory + _LocalName, FileMode.CreateNew)) {
                    using (BinaryWriter _BinaryWriter = new BinaryWriter(_FileStream)) {
                        _BinaryWriter.Write(_Buffer);
                    }
                }
            }
            catch {
                // Any exception, including the null reference from a missing resource stream,
                // becomes false, and no partial result is returned.
                return false;
            }
            finally {
                // Runs on success and on failure, so the resource stream is always closed; the
                // null check covers a missing resource.
                _ReadStream?.Close();
            }
            return true;
        }
    }
}
