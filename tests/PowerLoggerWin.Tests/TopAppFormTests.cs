/*
 * Drives the main form through start, file opening, saving, CSV conversion, the version dialog and
 * exit, checking each outcome in the form's controls and private fields. Each test starts its own
 * form through Driver and opens stub logger files or files written to a temp folder.
 * AssertEmptyState describes the form with no data loaded: it is checked at start and again after
 * an unreadable file has been opened. The exit test saves settings and starts a second form to see
 * them restored.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;

namespace PowerLoggerWin.Tests
{
    [TestFixture]
    public class TopAppFormTests : FormTests
    {
        /// <summary>
        /// Menus that need loaded data: the empty state expects every one disabled, and a
        /// successful open expects every one enabled.
        /// </summary>
        private static readonly string[] DataMenus =
        {
            "menuSaveAs", "menuSaveCSV", "menuPrintPreviewGraph", "menuPrintGraph",
            "menuPrintPreviewData", "menuPrintData", "menuStripMenuItemXaxisAll", "menuStripMenuItemYaxisAuto",
        };

        /// <summary>
        /// The empty state has the bare title, no grid rows, a blank status label and all data
        /// menus disabled.
        /// </summary>
        private static void AssertEmptyState(TopAppForm form)
        {
            Assert.AreEqual("Power Logger Graph Viewer", form.Text);
            Assert.AreEqual(0, Driver.Get<DataGridView>(form, "dataGridViewLogData").Rows.Count);
            Assert.AreEqual("", Driver.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel").Text);
            foreach (string menu in DataMenus)
            {
                Assert.IsFalse(Driver.Get<ToolStripMenuItem>(form, menu).Enabled, menu);
            }
        }

        [Test]
        public void StartShowsTheEmptyWindowWithItsSavedSeries()
        {
            TopAppForm form = Driver.Start();

            Assert.IsTrue(form.Visible);
            AssertEmptyState(form);
            Assert.IsTrue(Driver.Get<ToolStripMenuItem>(form, "menuOpenFromFile").Enabled);
            // The series checkboxes start as the saved settings leave them: checkBoxGraphDispVr on
            // and checkBoxGraphDispFreq off.
            Assert.IsTrue(Driver.Get<CheckBox>(form, "checkBoxGraphDispVr").Checked);
            Assert.IsFalse(Driver.Get<CheckBox>(form, "checkBoxGraphDispFreq").Checked);
            Assert.AreEqual(Orientation.Horizontal, Driver.Get<SplitContainer>(form, "splitContainerMainForm").Orientation);
        }

        [Test]
        public void OpenFileFillsTableStatusBarGraphAndTitle()
        {
            TopAppForm form = Driver.Start();
            DataGridView grid = Driver.Get<DataGridView>(form, "dataGridViewLogData");

            Driver.Open(form, Driver.StubFile("MP601DT0.DAT"));

            Assert.AreEqual("Power Logger Graph Viewer [MP601DT0.DAT]", form.Text);
            Assert.AreEqual(150, grid.Rows.Count);
            // The first four cells of row index 1, the file's second record, are compared as the
            // text the grid holds.
            Assert.AreEqual(new object[] { "2", "2026/11/02 09:10", "50.02", "2.009E+02" },
                Enumerable.Range(0, 4).Select(col => grid.Rows[1].Cells[col].Value).ToArray());
            // Column 14 of the last row, index 149, is checked for its formatted text.
            Assert.AreEqual("001d01h00m", grid.Rows[149].Cells[14].Value);
            Assert.IsTrue(grid.Columns.Cast<DataGridViewColumn>().All(column => column.Visible));
            // The status text is built from the file's measurement period and totals, with parts
            // joined by ideographic spaces (U+3000).
            Assert.AreEqual("測定期間：2026/11/02 09:00 ～ 2026/11/03 09:50\u3000積算電力量：241.9kWh"
                + "\u3000最大電力（発生日時）：17.75kW (2026/11/02 21:40)",
                Driver.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel").Text);
            // graphEndTime is the index of the last record: 150 rows less one gives 149.
            Assert.AreEqual(149, Driver.Get<int>(form, "graphEndTime"));
            Assert.AreEqual(1000.0, Driver.Get<double[]>(form, "graphFullScale")[1]);
            Assert.IsTrue(DataMenus.All(menu => Driver.Get<ToolStripMenuItem>(form, menu).Enabled));

            // 1P2W: the S and T phases are hidden.
            Driver.Open(form, Driver.StubFile("MP601DT2.DAT"));
            // Of columns 3 to 8, only 3 and 6 stay visible, so each group of three keeps its first
            // column and loses the other two.
            Assert.AreEqual(new[] { true, false, false, true, false, false },
                new[] { 3, 4, 5, 6, 7, 8 }.Select(col => grid.Columns[col].Visible).ToArray());
        }

        [Test]
        public void OpenBadFileLeavesTheEmptyState()
        {
            TopAppForm form = Driver.Start();
            // A good file is opened first, so the test shows that a failed open clears the loaded
            // data rather than merely leaving a form that was already empty.
            Driver.Open(form, Driver.StubFile("MP601DT0.DAT"));
            string bad = Path.Combine(Driver.TempDir(), "bad.csv");
            File.WriteAllText(bad, "not a logger file\r\n");

            // The error box comes up after the file dialog, and is closed as an unexpected dialog.
            AssertionException box = Assert.Throws<AssertionException>(() => Driver.Open(form, bad));
            // The failure message must carry the error box's text, showing that this box, and not
            // some other dialog, stopped the open.
            StringAssert.Contains("ファイルエラー", box.Message);

            AssertEmptyState(form);
            // The grid's columns are cleared as well as its rows.
            Assert.AreEqual(0, Driver.Get<DataGridView>(form, "dataGridViewLogData").Columns.Count);
        }

        [Test]
        public void SaveAsWritesAFileThatOpensToTheSameRecords()
        {
            TopAppForm form = Driver.Start();
            Driver.Open(form, Driver.StubFile("MP601DT0.DAT"));
            MeasureLogData opened = Driver.Get<MeasureLogData>(form, "logData");
            string saved = Path.Combine(Driver.TempDir(), "MP601DT0.csv");

            // Saves through the file dialog to a temp path, then opens that same file in the same
            // form.
            Driver.ChooseFile(form, "menuSaveAs_Click", saved);
            Driver.Open(form, saved);

            MeasureLogData reopened = Driver.Get<MeasureLogData>(form, "logData");
            Assert.AreEqual(opened.MeasTopDateTime, reopened.MeasTopDateTime);
            Assert.AreEqual(opened.MeasIntervalMin, reopened.MeasIntervalMin);
            Assert.AreEqual(opened.MeasLineType, reopened.MeasLineType);
            // Records are compared element by element, together with the start time, interval and
            // line type above.
            Assert.AreEqual(opened.MeasDataArray.ToArray(), reopened.MeasDataArray.ToArray());
            // The title now names the saved file, not the stub it came from.
            Assert.AreEqual("Power Logger Graph Viewer [MP601DT0.csv]", form.Text);
        }

        [Test]
        public void CsvConversionWritesAHeadingAndATimedLinePerRecord()
        {
            TopAppForm form = Driver.Start();
            Driver.Open(form, Driver.StubFile("MP601DT2.DAT"));
            string csv = Path.Combine(Driver.TempDir(), "DATA.csv");

            Driver.ChooseFile(form, "menuSaveCSV_Click", csv);

            string[] lines = File.ReadAllLines(csv, Encoding.UTF8);
            // 201 lines: one heading plus one line for each of this stub's 200 records.
            Assert.AreEqual(201, lines.Length);
            StringAssert.StartsWith("日時,周波数(Hz),電圧R(V),", lines[0]);
            // lines[2] is the second record; it carries all 14 fields, zeros included, although
            // the grid hides some of these columns for this file.
            Assert.AreEqual("2026/11/05 13:31,50.02,1.009E+02,0.000E+00,0.000E+00,2.515E+00,0.000E+00,0.000E+00,"
                + "2.355E+02,0.000E+00,2.537E+02,92.8,7.604E+00,2", lines[2]);
            // The last line is the 200th record.
            StringAssert.StartsWith("2026/11/05 16:49,", lines[200]);
        }

        [Test]
        public void VersionDialogShowsNameAndVersionAndClosesOnOK()
        {
            TopAppForm form = Driver.Start();
            string shown = null;

            Driver.Answer<VersionDlg>(dlg =>
            {
                // Every control's text is joined, so the name and version are found whichever
                // label holds them.
                shown = string.Join("|", dlg.Controls.Cast<Control>().Select(control => control.Text));
                // The dialog is closed through its accept button, as an OK press would close it.
                dlg.AcceptButton.PerformClick();
            }, () => Driver.Click(form, "menuStripItemVersion_Click"));

            StringAssert.Contains("Power Logger Graph Viewer", shown);
            StringAssert.Contains("1.0.0.0", shown);
        }

        [Test]
        public void ExitSavesTheSettingsThatTheNextStartRestores()
        {
            TopAppForm form = Driver.Start();
            // The window is put in the normal state first, so the size set next is the window's
            // own size and not one fixed by maximizing.
            form.WindowState = FormWindowState.Normal;
            form.Size = new Size(720, 560);
            Driver.Click(form, "toolStripMenuItemSplit_Click");
            Driver.Get<CheckBox>(form, "checkBoxGraphDispFreq").Checked = true;
            // The colour array is changed in place, so the form's own field holds Gold when it
            // exits.
            Driver.Get<Color[]>(form, "graphLineColor")[1] = Color.Gold;
            Driver.Set(form, "customColors", new[] { 0x123456, 0x654321 });

            Driver.Click(form, "menuExitApp_Click");
            // Exit must have disposed the form before the settings are reread.
            Assert.IsTrue(form.IsDisposed);
            Properties.Settings.Default.Reload();
            TopAppForm next = Driver.Start();

            Assert.AreEqual(new Size(720, 560), next.Size);
            Assert.AreEqual(Orientation.Vertical, Driver.Get<SplitContainer>(next, "splitContainerMainForm").Orientation);
            Assert.IsTrue(Driver.Get<CheckBox>(next, "checkBoxGraphDispFreq").Checked);
            // Colours are compared by ARGB, since a restored colour can match Gold's components
            // without equalling the named Color value.
            Assert.AreEqual(Color.Gold.ToArgb(), Driver.Get<Color[]>(next, "graphLineColor")[1].ToArgb());
            Assert.AreEqual(new[] { 0x123456, 0x654321 }, Driver.Get<int[]>(next, "customColors"));
        }
    }
}
