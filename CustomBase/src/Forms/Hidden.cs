/*
 * Derives from Dialog a fully transparent, topmost 320 by 200 tool window with no control box. It
 * clears Main's 384 by 240 minimum before sizing, so the smaller size holds.
 */
namespace CustomBase.Forms {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义隐藏窗口</summary>
    /// <inheritdoc />
    public class Hidden : Dialog {
        /// <summary>创建自定义隐藏窗口</summary>
        /// <inheritdoc />
        public Hidden() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            MinimumSize = Size.Empty;
            Size = new Size(320, 200);
            ControlBox = false;
            Opacity = 0;
            TopMost = true;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ResumeLayout(false);
        }
    }
}
