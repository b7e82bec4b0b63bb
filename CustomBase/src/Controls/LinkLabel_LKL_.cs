/*
 * Makes a link label that underlines its link only on hover, with a transparent background and tab
 * index zero set at construction.
 */
namespace CustomBase.Controls {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义链接标签</summary>
    /// <inheritdoc />
    public class LinkLabel_LKL_ : LinkLabel {
        /// <summary>创建自定义链接标签</summary>
        /// <inheritdoc />
        public LinkLabel_LKL_() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            LinkBehavior = LinkBehavior.HoverUnderline;
            TabIndex = 0;
            BackColor = Color.Transparent;
            ResumeLayout(false);
        }
    }
}
