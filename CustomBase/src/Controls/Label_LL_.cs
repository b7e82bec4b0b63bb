/*
 * Gives a standard label a transparent background and tab index zero at construction, with layout
 * suspended while the values change.
 */
namespace CustomBase.Controls {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义标签</summary>
    /// <inheritdoc />
    public class Label_LL_ : Label {
        /// <summary>创建自定义标签</summary>
        /// <inheritdoc />
        public Label_LL_() {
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
