/*
 * Builds a small fixed dialog showing the product name and this assembly's version; its single OK
 * button answers both Enter and Escape.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PowerLoggerWin {
    public class VersionDlg : Form {
        private Label labelProductName;
        private Label labelVersion;
        private Button buttonOK;

        public VersionDlg() {
            InitializeComponent();
            // The version is the one AssemblyInfo gives this program's assembly.
            labelVersion.Text = "Version " + typeof(VersionDlg).Assembly.GetName().Version.ToString();
        }

        private void InitializeComponent() {
            labelProductName = new Label();
            labelVersion = new Label();
            buttonOK = new Button();
            SuspendLayout();

            labelProductName.AutoSize = true;
            labelProductName.Location = new Point(24, 24);
            labelProductName.Name = "labelProductName";
            labelProductName.TabIndex = 0;
            labelProductName.Text = "Power Logger Graph Viewer";

            labelVersion.AutoSize = true;
            labelVersion.Location = new Point(24, 52);
            labelVersion.Name = "labelVersion";
            labelVersion.TabIndex = 1;

            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(200, 88);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(87, 28);
            buttonOK.TabIndex = 2;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;

            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonOK;
            ClientSize = new Size(300, 128);
            Controls.Add(buttonOK);
            Controls.Add(labelVersion);
            Controls.Add(labelProductName);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "VersionDlg";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "バージョン情報";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
