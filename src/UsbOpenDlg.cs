/*
 * A modal Windows Forms dialog that finds the first ready removable drive with files matching
 * MP601DT?.DAT in its root and lists each file with details read from it. It returns the chosen
 * path in OpenFilePath with DialogResult.OK. On Shown and on the re-search button, SearchUSBmemory
 * sets usbDriveStr and usbDriveReady, then InitiateUSBlist rebuilds the list from them and fills
 * usbFiles in sorted order. A row click maps the row index back into usbFiles and enables Enter
 * only for rows whose data could be read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PowerLoggerWin {
    public class UsbOpenDlg : Form {
        /// <summary>
        /// Set to empty on Load and to a path by each readable row click, so it keeps a clicked
        /// path even if the dialog is then cancelled.
        /// </summary>
        public string OpenFilePath;
        private string usbDriveStr;
        private bool usbDriveReady;
        /// <summary>
        /// Sorted paths on the found drive, where row i of the list is usbFiles[i]; null until a
        /// drive has been found.
        /// </summary>
        private string[] usbFiles;

        private System.ComponentModel.IContainer components;
        private ListView listViewUSBfiles;
        private Button buttonEnter;
        private Button buttonCancel;
        private Button buttonResearch;

        /// <summary>
        /// Indexed by the numeric value of MeasLineType, so only values 0 through 3 have a label.
        /// </summary>
        private readonly string[] strLineType = {
            "1P2W", "1P3W", "3P3W", "3P4W"
        };

        public UsbOpenDlg() {
            InitializeComponent();
        }

        private void UsbOpenDlg_Load(object sender, EventArgs e) {
            OpenFilePath = "";
        }

        private void UsbOpenDlg_Shown(object sender, EventArgs e) {
            SearchUSBmemory();
            InitiateUSBlist();
            // The list has just been rebuilt with nothing selected, so Enter waits for a click on
            // a readable row.
            buttonEnter.Enabled = false;
        }

        private void buttonResearch_Click(object sender, EventArgs e) {
            SearchUSBmemory();
            InitiateUSBlist();
            buttonEnter.Enabled = false;
        }

        private void buttonEnter_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void listViewUSBfiles_Click(object sender, EventArgs e) {
            if (listViewUSBfiles.SelectedItems.Count > 0) {
                var item = listViewUSBfiles.SelectedItems[0];
                int index;
                // Rows whose data could not be read show "Empty" in No., which fails the parse, so
                // they can never be chosen, and Enter is disabled again.
                if (!int.TryParse(item.SubItems[1].Text, out index)) {
                    buttonEnter.Enabled = false;
                    return;
                }
                // The rows were added in the order of the sorted usbFiles, so the row's index is
                // its file's index.
                OpenFilePath = usbFiles[item.Index];
                buttonEnter.Enabled = true;
            }
        }

        private void listViewUSBfiles_DoubleClick(object sender, EventArgs e) {
            if (listViewUSBfiles.SelectedItems.Count > 0 && buttonEnter.Enabled) {
                // Click fires before DoubleClick, so OpenFilePath has already been set from this
                // row, and Enter is enabled only when the row could be read.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void SearchUSBmemory() {
            Cursor.Current = Cursors.WaitCursor;

            // Cleared first so that a search finding nothing leaves InitiateUSBlist showing an
            // empty list.
            usbDriveReady = false;
            usbDriveStr = "";
            // Only the first drive in GetDrives order that has a match is used, and only its root
            // folder is searched.
            foreach (var drive in System.IO.DriveInfo.GetDrives()) {
                if (drive.IsReady && drive.DriveType == DriveType.Removable) {
                    var search = System.IO.Directory.GetFiles(drive.Name, "MP601DT?.DAT");
                    if (search.Length > 0) {
                        usbDriveStr = drive.Name;
                        usbDriveReady = true;
                        break;
                    }
                }
            }
            Cursor.Current = Cursors.Default;
        }

        private void InitiateUSBlist() {
            Cursor.Current = Cursors.WaitCursor;

            // Columns and rows are cleared on every call, so without a drive the list stays empty
            // in List view.
            listViewUSBfiles.Columns.Clear();
            listViewUSBfiles.GridLines = false;
            listViewUSBfiles.View = View.List;
            listViewUSBfiles.Items.Clear();

            if (usbDriveReady) {
                listViewUSBfiles.GridLines = true;
                listViewUSBfiles.View = View.Details;

                var stColumn = new ColumnHeader[7];
                for (int i = 0; i < stColumn.Length; i++) {
                    stColumn[i] = new ColumnHeader();
                }

                // The zero width hides the item's main text (element 0, always empty), so No. is
                // subitem 1, which the click handler reads.
                stColumn[0].Text = "";
                stColumn[0].Width = 0;
                stColumn[1].Text = "No.";
                stColumn[1].TextAlign = HorizontalAlignment.Center;
                stColumn[1].Width = 35;
                stColumn[2].Text = "測定開始日時";
                stColumn[2].TextAlign = HorizontalAlignment.Center;
                stColumn[2].Width = 120;
                stColumn[3].Text = "周波数";
                stColumn[3].TextAlign = HorizontalAlignment.Center;
                stColumn[3].Width = 70;
                stColumn[4].Text = "インターバル";
                stColumn[4].TextAlign = HorizontalAlignment.Center;
                stColumn[4].Width = 90;
                stColumn[5].Text = "相線式";
                stColumn[5].TextAlign = HorizontalAlignment.Center;
                stColumn[5].Width = 70;
                stColumn[6].Text = "データサイズ";
                stColumn[6].TextAlign = HorizontalAlignment.Center;
                stColumn[6].Width = 94;
                listViewUSBfiles.Columns.AddRange(stColumn);

                // The files are listed again here rather than reusing the earlier search result,
                // and the sort fixes the order of the rows that the click looks up.
                usbFiles = System.IO.Directory.GetFiles(usbDriveStr, "MP601DT?.DAT");
                Array.Sort(usbFiles);
                for (int i = 0; i < usbFiles.Length; i++) {
                    var stProperty = GetUSBdataProperty(usbFiles[i]);
                    listViewUSBfiles.Items.Add(new ListViewItem(stProperty));
                }
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Returns seven strings in column order, where element 0 becomes the item text and the
        /// rest become subitems. If the read fails or yields no records, No. stays "Empty" and the
        /// others stay blank.
        /// </summary>
        private string[] GetUSBdataProperty(string filename) {
            MeasureLogData logData = new MeasureLogData();
            var stProperty = new string[7];

            stProperty[1] = "Empty";
            stProperty[0] = stProperty[2] = stProperty[3] = stProperty[4] = stProperty[5] = stProperty[6] = "";
            if (logData.ReadDataFromFile(filename) && logData.MeasDataArray.Count >= 1) {
                // No. is the character before the extension plus one, e.g. MP601DT3.DAT gives "3"
                // and shows 4.
                stProperty[1] = (int.Parse(filename.Substring(filename.LastIndexOf('.') - 1, 1))+1).ToString("D");
                stProperty[2] = logData.MeasTopDateTime.ToString("yyyy/MM/dd HH:mm");
                // The frequency is the first field of the first measurement record.
                stProperty[3] = ((string[])logData.MeasDataArray[0])[0]+"Hz";
                stProperty[4] = logData.MeasIntervalMin.ToString("D") + "min.";
                stProperty[5] = strLineType[(int)logData.MeasLineType];
                // The size is the number of measurement records, not bytes.
                stProperty[6] = logData.MeasDataArray.Count.ToString("D");
            }

            return stProperty;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Cancel button closes the dialog through its DialogResult with no handler, and the
        /// Load and Shown handlers wired at the end drive the search.
        /// </summary>
        private void InitializeComponent() {
            listViewUSBfiles = new ListView();
            buttonEnter = new Button();
            buttonCancel = new Button();
            buttonResearch = new Button();
            SuspendLayout();

            listViewUSBfiles.Alignment = ListViewAlignment.Default;
            listViewUSBfiles.AutoArrange = false;
            listViewUSBfiles.FullRowSelect = true;
            listViewUSBfiles.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewUSBfiles.Location = new Point(12, 12);
            listViewUSBfiles.MultiSelect = false;
            listViewUSBfiles.Name = "listViewUSBfiles";
            listViewUSBfiles.Size = new Size(483, 144);
            listViewUSBfiles.TabIndex = 1;
            listViewUSBfiles.UseCompatibleStateImageBehavior = false;
            listViewUSBfiles.View = View.List;
            listViewUSBfiles.DoubleClick += new EventHandler(listViewUSBfiles_DoubleClick);
            listViewUSBfiles.Click += new EventHandler(listViewUSBfiles_Click);

            buttonEnter.Location = new Point(408, 167);
            buttonEnter.Name = "buttonEnter";
            buttonEnter.Size = new Size(87, 29);
            buttonEnter.TabIndex = 2;
            buttonEnter.Text = "読み込み";
            buttonEnter.UseVisualStyleBackColor = true;
            buttonEnter.Click += new EventHandler(buttonEnter_Click);

            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(12, 168);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(87, 28);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "キャンセル";
            buttonCancel.UseVisualStyleBackColor = true;

            buttonResearch.Location = new Point(268, 168);
            buttonResearch.Name = "buttonResearch";
            buttonResearch.Size = new Size(122, 28);
            buttonResearch.TabIndex = 4;
            buttonResearch.Text = "USBメモリを再検索";
            buttonResearch.UseVisualStyleBackColor = true;
            buttonResearch.Click += new EventHandler(buttonResearch_Click);

            AcceptButton = buttonEnter;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(509, 210);
            Controls.Add(buttonResearch);
            Controls.Add(buttonCancel);
            Controls.Add(buttonEnter);
            Controls.Add(listViewUSBfiles);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UsbOpenDlg";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "USBメモリの読み込み";
            TopMost = true;
            Load += new EventHandler(UsbOpenDlg_Load);
            Shown += new EventHandler(UsbOpenDlg_Shown);
            ResumeLayout(false);
        }
    }
}
