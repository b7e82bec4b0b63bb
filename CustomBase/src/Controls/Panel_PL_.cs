/*
 * Creates a 160 by 100 borderless, transparent panel that scrolls when its content overflows and
 * zooms any background image to fit.
 */
namespace CustomBase.Controls {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义面板</summary>
    /// <inheritdoc />
    public class Panel_PL_ : Panel {
        /// <summary>创建自定义面板</summary>
        /// <inheritdoc />
        public Panel_PL_() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            AutoScroll = true;
            Size = new Size(160, 100);
            TabIndex = 0;
            BackColor = Color.Transparent;
            BackgroundImageLayout = ImageLayout.Zoom;
            BorderStyle = BorderStyle.None;
            ResumeLayout(false);
        }
    }
}
