/*
 * Gives a standard radio button a transparent background and tab index zero at construction, then
 * resumes layout without forcing a layout pass.
 */
namespace CustomBase.Controls {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义单选按钮</summary>
    /// <inheritdoc />
    public class RadioButton_RB_ : RadioButton {
        /// <summary>创建自定义单选按钮</summary>
        /// <inheritdoc />
        public RadioButton_RB_() {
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
