/*
 * Builds a 160 by 100 checked list box that keeps its items sorted, on whitesmoke with a fixed
 * single border and tab index zero.
 */
namespace CustomBase.Controls {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义检查列表框</summary>
    /// <inheritdoc />
    public class CheckedListBox_CLB_ : CheckedListBox {
        /// <summary>创建自定义检查列表框</summary>
        /// <inheritdoc />
        public CheckedListBox_CLB_() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            Size = new Size(160, 100);
            Sorted = true;
            TabIndex = 0;
            BackColor = Color.WhiteSmoke;
            BorderStyle = BorderStyle.FixedSingle;
            ResumeLayout(false);
        }
    }
}
