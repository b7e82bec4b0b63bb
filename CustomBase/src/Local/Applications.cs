namespace CustomBase.Local {
    using System.Diagnostics;

    /// <summary>应用程序</summary>
    public class Applications {
        /// <summary>
        /// One Process object per instance, so each Run on the same instance reuses and overwrites
        /// the earlier start settings.
        /// </summary>
        private Process App = new Process();

        /// <summary>运行应用程序</summary>
        /// <param name="_LocalDirectory">应用程序路径</param>
        /// <param name="_Parameter">应用程序参数</param>
        /// <param name="_IsHide">是否隐藏</param>
        /// <param name="_NeedResponse">是否需要应答信息</param>
        /// <returns>返回应答信息</returns>
        /// <example>
        /// <para>返回空类型表示不需要应答信息</para>
        /// <br />
        /// <para>返回应答信息请保持需要应答信息</para>
        /// </example>
        public string Run(string _LocalDirectory, string _Parameter, bool _IsHide, bool _NeedResponse) {
            App.StartInfo = new ProcessStartInfo();
            App.StartInfo.FileName = _LocalDirectory;
            App.StartInfo.Arguments = _Parameter;
            if (_IsHide) {
                // Hiding the window takes effect only without the shell, so UseShellExecute must
                // be off.
                App.StartInfo.UseShellExecute = false;
                App.StartInfo.CreateNoWindow = true;
            }
            if (_NeedResponse) {
                App.StartInfo.UseShellExecute = false;
                // Redirection requires UseShellExecute to be off; otherwise Start throws.
                App.StartInfo.RedirectStandardInput = true;
                App.StartInfo.RedirectStandardOutput = true;
            }
            App.Start();
            // ReadToEnd blocks until the program closes its output, so the call returns only when
            // the program has finished writing. The input is closed first, so a program that reads
            // it sees its end.
            if (_NeedResponse) { App.StandardInput.Close(); return App.StandardOutput.ReadToEnd(); } else { return null; }
        }

        /// <summary>获取应用程序状态</summary>
        /// <returns>返回是否正在运行</returns>
        public bool Status() {
            // Before any Run no process is attached, so nothing is running.
            try { return !App.HasExited; } catch (System.InvalidOperationException) { return false; }
        }

        /// <summary>停止应用程序</summary>
        public void Stop() {
            if (Status()) {
                App.Kill();
            }
        }
    }
}
