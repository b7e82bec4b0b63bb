/*
 * Derives a dialog from Main: Main's constructor runs first, then this one shrinks it to 480 by
 * 300 and hides the minimize button, icon and taskbar entry.
 */
namespace CustomBase.Forms {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义对话窗口</summary>
    /// <inheritdoc />
    public class Dialog : Main {
        /// <summary>创建自定义对话窗口</summary>
        /// <inheritdoc />
        public Dialog() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            Size = new Size(480, 300);
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            ResumeLayout(false);
        }
    }
}
