/*
 * Gives a standard check box a transparent background and tab index zero at construction, then
 * resumes layout without forcing a layout pass.
 */
namespace CustomBase.Controls {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义复选框</summary>
    /// <inheritdoc />
    public class CheckBox_CB_ : CheckBox {
        /// <summary>创建自定义复选框</summary>
        /// <inheritdoc />
        public CheckBox_CB_() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            TabIndex = 0;
            BackColor = Color.Transparent;
            ResumeLayout(false);
        }
    }
}
