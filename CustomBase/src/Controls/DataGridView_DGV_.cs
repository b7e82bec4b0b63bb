/*
 * Sets up a read-only grid with one full row selected at a time and columns filling the width.
 * Users cannot add, delete, resize, copy or see row headers.
 */
namespace CustomBase.Controls {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>自定义数据表格</summary>
    /// <inheritdoc />
    public class DataGridView_DGV_ : DataGridView {
        /// <summary>创建自定义数据表格</summary>
        /// <inheritdoc />
        public DataGridView_DGV_() {
            InitializeComponent();
        }
        /// <summary>初始化</summary>
        private void InitializeComponent() {
            SuspendLayout();
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Size = new Size(160, 100);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeColumns = false;
            AllowUserToResizeRows = false;
            ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            MultiSelect = false;
            ReadOnly = true;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            TabIndex = 0;
            BackgroundColor = Color.WhiteSmoke;
            BorderStyle = BorderStyle.None;
            ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle{ Alignment = DataGridViewContentAlignment.MiddleLeft, BackColor = Color.WhiteSmoke };
            DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, BackColor = Color.WhiteSmoke };
            EnableHeadersVisualStyles = false;
            RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            RowHeadersVisible = false;
            ResumeLayout(false);
        }
    }
}
