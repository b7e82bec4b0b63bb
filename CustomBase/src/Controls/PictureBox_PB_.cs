/*
 * Creates a 160 by 100 borderless, transparent picture box that zooms its background image to fit,
 * set up during construction.
 */
namespace CustomBase.Controls {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义图片框</summary>
    /// <inheritdoc />
    public class PictureBox_PB_ : PictureBox {
        /// <summary>创建自定义图片框</summary>
        /// <inheritdoc />
        public PictureBox_PB_() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            Size = new Size(160, 100);
            BackColor = Color.Transparent;
            BackgroundImageLayout = ImageLayout.Zoom;
            BorderStyle = BorderStyle.None;
            ResumeLayout(false);
        }
    }
}
