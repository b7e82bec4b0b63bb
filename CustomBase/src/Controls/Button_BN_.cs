/*
 * Gives a standard button a whitesmoke background, the popup flat style and tab index zero. These
 * are set at construction while layout is suspended.
 */
namespace CustomBase.Controls {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义按钮</summary>
    /// <inheritdoc />
    public class Button_BN_ : Button {
        /// <summary>创建自定义按钮</summary>
        /// <inheritdoc />
        public Button_BN_() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            TabIndex = 0;
            BackColor = Color.WhiteSmoke;
            FlatStyle = FlatStyle.Popup;
            ResumeLayout(false);
        }
    }
}
