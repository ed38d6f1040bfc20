/*
 * Exercises the USB open dialog on a temp folder set up before each test. The folder holds two
 * stub logger files and one empty file. ListTheDrive writes the dialog's drive fields and builds
 * its file list, and ClickRow selects a single row and runs the list's click handler. The tests
 * check the listed properties, the path each row picks, and that the main form opens the picked
 * file when its USB menu raises the dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace PowerLoggerWin.Tests
{
    /// <summary>
    /// The removable-drive search finds no drive under Mono on Linux, so the dialog is handed a
    /// folder as its drive, holding the two stub files and one file it can't read.
    /// </summary>
    [TestFixture]
    public class UsbOpenDlgTests : FormTests
    {
        /// <summary>
        /// Folder made for each test and given to the dialog as its drive.
        /// </summary>
        private string drive;

        [SetUp]
        public void MakeTheDrive()
        {
            drive = Driver.TempDir();
            foreach (string name in new[] { "MP601DT0.DAT", "MP601DT2.DAT" })
            {
                File.Copy(Driver.StubFile(name), Path.Combine(drive, name));
            }
            // An empty file that follows the logger's naming, so it is listed as a row the dialog
            // can't read.
            File.WriteAllText(Path.Combine(drive, "MP601DT5.DAT"), "");
        }

        /// <summary>
        /// Sets the two fields the drive search would set, then builds the file list from that
        /// folder.
        /// </summary>
        private void ListTheDrive(UsbOpenDlg dlg)
        {
            Driver.Set(dlg, "usbDriveStr", drive);
            Driver.Set(dlg, "usbDriveReady", true);
            Driver.Call(dlg, "InitiateUSBlist");
        }

        private static void ClickRow(UsbOpenDlg dlg, int row)
        {
            ListView list = Driver.Get<ListView>(dlg, "listViewUSBfiles");
            // Clears the old selection, so the handler sees only the row just clicked.
            list.SelectedItems.Clear();
            list.Items[row].Selected = true;
            Driver.Click(dlg, "listViewUSBfiles_Click");
        }

        private UsbOpenDlg ShowDialogWithTheDrive()
        {
            UsbOpenDlg dlg = new UsbOpenDlg();
            dlg.Show();
            // Pumps messages so the dialog has finished showing before ListTheDrive sets its
            // fields.
            Application.DoEvents();
            ListTheDrive(dlg);
            return dlg;
        }

        [Test]
        public void ListsEachLoggerFileWithItsProperties()
        {
            UsbOpenDlg dlg = ShowDialogWithTheDrive();

            string[][] rows = Driver.Get<ListView>(dlg, "listViewUSBfiles").Items.Cast<ListViewItem>()
                .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(sub => sub.Text).ToArray()).ToArray();
            // Rows follow the order DT0, DT2, DT5, and the unreadable empty file shows "Empty"
            // with blank properties.
            Assert.AreEqual(new[]
            {
                new[] { "1", "2026/11/02 09:00", "50.00Hz", "10min.", "3P4W", "150" },
                new[] { "3", "2026/11/05 13:30", "50.00Hz", "1min.", "1P2W", "200" },
                new[] { "Empty", "", "", "", "", "" },
            }, rows);
        }

        [Test]
        public void ClickingARowPicksItsOwnFile()
        {
            UsbOpenDlg dlg = ShowDialogWithTheDrive();
            Button enter = Driver.Get<Button>(dlg, "buttonEnter");

            // The empty file's row gives no path and leaves Enter disabled.
            ClickRow(dlg, 2);
            Assert.AreEqual("", dlg.OpenFilePath);
            Assert.IsFalse(enter.Enabled);

            // Rows are clicked out of order, so the path is shown to follow the clicked row and
            // not the click order.
            ClickRow(dlg, 1);
            Assert.AreEqual(Path.Combine(drive, "MP601DT2.DAT"), dlg.OpenFilePath);
            Assert.IsTrue(enter.Enabled);
            ClickRow(dlg, 0);
            Assert.AreEqual(Path.Combine(drive, "MP601DT0.DAT"), dlg.OpenFilePath);
        }

        [Test]
        public void ThePickedRowOpensInTheMainWindow()
        {
            TopAppForm form = Driver.Start();

            Driver.Answer<UsbOpenDlg>(dlg =>
            {
                // Pumps pending messages first, as ShowDialogWithTheDrive does, before the drive
                // fields are set.
                Application.DoEvents();
                ListTheDrive(dlg);
                ClickRow(dlg, 1);
                Driver.Get<Button>(dlg, "buttonEnter").PerformClick();
            }, () => Driver.Click(form, "menuOpenFromUSB_Click"));

            // Opened from the USB dialog, the title shows the file name without its extension,
            // unlike opens through the file dialog.
            Assert.AreEqual("Power Logger Graph Viewer [MP601DT2]", form.Text);
            Assert.AreEqual(200, Driver.Get<DataGridView>(form, "dataGridViewLogData").Rows.Count);
        }
    }
}
