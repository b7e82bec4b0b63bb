/*
 * Creates a text box with centred text and a fixed single border on whitesmoke. Its text is capped
 * at 10000 characters, set during construction.
 */
namespace CustomBase.Controls {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义文本框</summary>
    /// <inheritdoc />
    public class TextBox_TB_ : TextBox {
        /// <summary>创建自定义文本框</summary>
        /// <inheritdoc />
        public TextBox_TB_() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            MaxLength = 10000;
            TabIndex = 0;
            BackColor = Color.WhiteSmoke;
            BorderStyle = BorderStyle.FixedSingle;
            TextAlign = HorizontalAlignment.Center;
            ResumeLayout(false);
        }
    }
}
