/*
 * Sets up a list box that keeps its items sorted, with a whitesmoke background, a fixed single
 * border and tab index zero.
 */
namespace CustomBase.Controls {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义列表框</summary>
    /// <inheritdoc />
    public class ListBox_LB_ : ListBox {
        /// <summary>创建自定义列表框</summary>
        /// <inheritdoc />
        public ListBox_LB_() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            Sorted = true;
            TabIndex = 0;
            BackColor = Color.WhiteSmoke;
            BorderStyle = BorderStyle.FixedSingle;
            ResumeLayout(false);
        }
    }
}
