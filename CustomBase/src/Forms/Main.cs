/*
 * Sets up the base window for Dialog and Hidden: 960 by 600, centred, fixed single border, no
 * maximize button, whitesmoke, with a 384 by 240 minimum.
 */
namespace CustomBase.Forms {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义主窗口</summary>
    /// <inheritdoc />
    public class Main : Form {
        /// <summary>创建自定义主窗口</summary>
        /// <inheritdoc />
        public Main() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            MinimumSize = new Size(384, 240);
            Size = new Size(960, 600);
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            BackColor = Color.WhiteSmoke;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ResumeLayout(false);
        }
    }
}
