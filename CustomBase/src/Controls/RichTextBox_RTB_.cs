/*
 * Creates a 160 by 100 borderless rich text box on whitesmoke that does not wrap lines and caps
 * its text at 10000 characters.
 */
namespace CustomBase.Controls {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义编辑器</summary>
    /// <inheritdoc />
    public class RichTextBox_RTB_ : RichTextBox {
        /// <summary>创建自定义编辑器</summary>
        /// <inheritdoc />
        public RichTextBox_RTB_() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            Size = new Size(160, 100);
            MaxLength = 10000;
            TabIndex = 0;
            WordWrap = false;
            BackColor = Color.WhiteSmoke;
            BorderStyle = BorderStyle.None;
            ResumeLayout(false);
        }
    }
}
