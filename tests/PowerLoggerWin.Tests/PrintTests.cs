/*
 * Drives the main form's graph and table printing through their preview and print dialogs, then
 * checks how many pages each pass drew and whether each pass went to a preview or to the printer.
 * OpenAndCount starts the form, opens a stub logger file and hooks a page counter onto the named
 * PrintDocument. Preview and Print each click a menu handler and answer the dialog it raises. The
 * counter fields are shared by every pass within a test, so each test zeroes pages before a pass
 * and reads toPreview after it.
 */
using System;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace PowerLoggerWin.Tests
{
    /// <summary>
    /// Printing needs a printer: stubs/pdf-printer.sh makes CUPS's PDF printer the default, and
    /// what these tests print lands in ~/PDF.
    /// </summary>
    [TestFixture]
    public class PrintTests : FormTests
    {
        private TopAppForm form;
        /// <summary>
        /// Pages drawn since the last reset; the PrintPage handler adds one for each page of every
        /// preview and print of the document.
        /// </summary>
        private int pages;
        /// <summary>
        /// Whether the most recent page went to a preview controller rather than to the printer.
        /// </summary>
        private bool toPreview;

        private PrintDocument OpenAndCount(string document)
        {
            form = Driver.Start();
            Driver.Open(form, Driver.StubFile("MP601DT0.DAT"));
            PrintDocument doc = Driver.Get<PrintDocument>(form, document);
            // The handler stays attached for the whole test, so later passes on the same document
            // are counted too.
            doc.PrintPage += (sender, e) =>
            {
                pages++;
                toPreview = ((PrintDocument)sender).PrintController.IsPreview;
            };
            pages = 0;
            return doc;
        }

        /// <summary>Runs a preview menu and closes the preview once it has laid out its pages.</summary>
        private void Preview(string handler, PrintDocument doc)
        {
            bool ended = false;
            PrintEventHandler onEnd = (sender, e) => ended = true;
            doc.EndPrint += onEnd;
            Driver.Answer<PrintPreviewDialog>(dlg =>
            {
                // Waits at most 250 × 20 ms, about five seconds, pumping messages so the preview
                // can lay out its pages, and stops early once EndPrint has set the flag.
                for (int wait = 0; !ended && wait < 250; wait++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                dlg.Close();
            }, () => Driver.Click(form, handler));
            // Detached so a later call's flag is not also set by this handler.
            doc.EndPrint -= onEnd;
            // Checked after the dialog is closed, so a preview that never finishes fails the test
            // instead of hanging it.
            Assert.IsTrue(ended, "the preview laid out its pages");
        }

        private void Print(string handler)
        {
            Driver.Answer<PrintDialog>(Driver.PressOK, () => Driver.Click(form, handler));
        }

        [Test]
        public void GraphPreviewsAndPrintsOnePage()
        {
            PrintDocument doc = OpenAndCount("printDocumentGraph");

            Preview("menuPrintPreviewGraph_Click", doc);
            Assert.AreEqual(1, pages);
            Assert.IsTrue(toPreview);
            pages = 0;
            Print("menuPrintGraph_Click");
            Assert.AreEqual(1, pages);
            // After a preview, toPreview turning false shows the print went to the printer's
            // controller and not the preview's.
            Assert.IsFalse(toPreview, "printed to the printer after the preview");
            // The document takes its name from the opened file.
            Assert.AreEqual("MP601DT0.DAT", doc.DocumentName);

            pages = 0;
            Preview("menuPrintPreviewGraph_Click", doc);
            Assert.AreEqual(1, pages);
            Assert.IsTrue(toPreview, "previewed again after the print");
        }

        [Test]
        public void TablePrintsEveryRowOnceOverSeveralPages()
        {
            PrintDocument doc = OpenAndCount("printDocumentData");

            Preview("menuPrintPreviewData_Click", doc);
            int previewed = pages;
            // The 150-row stub fills more than one page, and this count becomes the figure the
            // print and the second preview must match, so no pass repeats or drops rows.
            Assert.Greater(previewed, 1);
            // numericPrintPosition reads 150, the stub's row count, after the preview, after the
            // print and after the second preview.
            Assert.AreEqual(150, Driver.Get<int>(form, "numericPrintPosition"));

            pages = 0;
            Print("menuPrintData_Click");
            Assert.AreEqual(previewed, pages);
            Assert.IsFalse(toPreview, "printed to the printer after the preview");
            Assert.AreEqual(150, Driver.Get<int>(form, "numericPrintPosition"));

            pages = 0;
            Preview("menuPrintPreviewData_Click", doc);
            Assert.AreEqual(previewed, pages);
            Assert.IsTrue(toPreview, "previewed again after the print");
            Assert.AreEqual(150, Driver.Get<int>(form, "numericPrintPosition"));
        }

        [Test]
        public void PageSetupsAreKeptForTheSaveOnExit()
        {
            form = Driver.Start();
            // Landscape is chosen and confirmed with OK in the dialog of each of the two
            // page-setup menus.
            foreach (string handler in new[] { "menuPageSegging_Click", "menuPageSettingData_Click" })
            {
                Driver.Answer<PageSetupDialog>(dlg =>
                {
                    Driver.Find<RadioButton>(Driver.DialogForm(dlg), radio => radio.Name == "radio_landscape").Checked = true;
                    Driver.PressOK(dlg);
                }, () => Driver.Click(form, handler));
            }

            Driver.Click(form, "menuExitApp_Click");
            // Reload rereads the persisted settings, so the next start sees what exit saved rather
            // than the in-memory values.
            Properties.Settings.Default.Reload();
            TopAppForm next = Driver.Start();

            Assert.IsTrue(Driver.Get<PrintDocument>(next, "printDocumentGraph").DefaultPageSettings.Landscape);
            Assert.IsTrue(Driver.Get<PrintDocument>(next, "printDocumentData").DefaultPageSettings.Landscape);
        }
    }
}
