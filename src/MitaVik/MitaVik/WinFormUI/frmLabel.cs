/*
 * Modal dialog with a prompt above a single text box. OK and Cancel set the DialogResult, and
 * Enter and Esc press them. The caller reads the typed text through LabelText once the dialog has
 * closed.
 */
using System.Drawing;
using System.Windows.Forms;
using MitaVik.WinFormUI.Properties;

namespace MitaVik.WinFormUI
{
    /// <summary>
    /// 输入存储标签的对话框
    /// </summary>
    public class frmLabel : Form
    {
        private Label _tipsLabel;
        private TextBoxEx _labelTextBox;
        private Button _okButton;
        private Button _cancelButton;

        /// <summary>
        /// 输入存储标签的对话框
        /// </summary>
        /// <param name="tips">提示文字</param>
        public frmLabel(string tips)
        {
            InitializeComponent();
            _tipsLabel.Text = tips;
        }

        /// <summary>
        /// 输入的存储标签
        /// </summary>
        public string LabelText
        {
            get { return _labelTextBox.Text; }
        }

        private void InitializeComponent()
        {
            _tipsLabel = new Label();
            _labelTextBox = new TextBoxEx();
            _okButton = new Button();
            _cancelButton = new Button();
            SuspendLayout();

            _tipsLabel.Location = new Point(12, 12);
            _tipsLabel.Size = new Size(320, 36);

            _labelTextBox.Location = new Point(12, 52);
            _labelTextBox.Size = new Size(320, 23);
            _labelTextBox.TabIndex = 0;

            _okButton.Location = new Point(176, 88);
            _okButton.Size = new Size(75, 23);
            _okButton.TabIndex = 1;
            _okButton.Text = "确定";
            _okButton.DialogResult = DialogResult.OK;

            _cancelButton.Location = new Point(257, 88);
            _cancelButton.Size = new Size(75, 23);
            _cancelButton.TabIndex = 2;
            _cancelButton.Text = "取消";
            _cancelButton.DialogResult = DialogResult.Cancel;

            AcceptButton = _okButton;
            CancelButton = _cancelButton;
            ClientSize = new Size(344, 123);
            Controls.Add(_tipsLabel);
            Controls.Add(_labelTextBox);
            Controls.Add(_okButton);
            Controls.Add(_cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Resources.COMMOM_SOFTWARE_NAME;
            ResumeLayout(false);
        }
    }
}
