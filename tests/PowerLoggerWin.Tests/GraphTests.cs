/*
 * Exercises the main window's graph by calling its private handlers and reading its fields by
 * reflection through Driver, after opening logger stub files. Each test gets a new window started
 * from default settings, so fields such as graphStartTime reflect only that test's steps. Mouse
 * drags, axis menus and the splitter toggle are driven as a user would, and several private
 * conversion rules are called directly with expected results.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace PowerLoggerWin.Tests
{
    [TestFixture]
    public class GraphTests : FormTests
    {
        /// <summary>
        /// A new window is created in each SetUp, and FormTests' teardown disposes it.
        /// </summary>
        private TopAppForm form;

        /// <summary>
        /// NUnit runs the base class SetUp first, so the settings are already reset when the window
        /// starts.
        /// </summary>
        [SetUp]
        public void StartTheWindow()
        {
            form = Driver.Start();
        }

        /// <summary>
        /// The start and end of the shown span, counted in record intervals from the first record.
        /// </summary>
        private int StartTime
        {
            get { return Driver.Get<int>(form, "graphStartTime"); }
        }

        private int EndTime
        {
            get { return Driver.Get<int>(form, "graphEndTime"); }
        }

        /// <summary>
        /// The plotting area in picture box coordinates, laid out by the refresh that Driver.Open
        /// performs.
        /// </summary>
        private Rectangle Body
        {
            get { return Driver.Get<Rectangle>(form, "graphBodyRect"); }
        }

        private T Item<T>(string name)
        {
            return Driver.Get<T>(form, name);
        }

        /// <summary>
        /// The handler is called directly with a single click at (x, y), so no real mouse input is
        /// needed.
        /// </summary>
        private void Mouse(string handler, MouseButtons button, int x, int y)
        {
            Driver.Call(form, "pictureBoxGraphArea_" + handler, Item<PictureBox>("pictureBoxGraphArea"), new MouseEventArgs(button, 1, x, y, 0));
        }

        /// <summary>
        /// A drag is a down, one move and an up, all at the same height.
        /// </summary>
        private void Drag(MouseButtons button, int fromX, int toX, int y)
        {
            Mouse("MouseDown", button, fromX, y);
            Mouse("MouseMove", button, toX, y);
            Mouse("MouseUp", button, toX, y);
        }

        /// <summary>A right click on the n-th Y axis shown, which opens its menu.</summary>
        private void RightClickAxis(int n)
        {
            Rectangle axes = Driver.Get<Rectangle>(form, "graphYscaleRect");
            // The Y axes share graphYscaleRect in equal slots. With three axes in a width of 90, n
            // = 1 clicks at Left + 30 + 15.
            int slot = axes.Width / Driver.Get<int>(form, "graphYscaleNum");
            Mouse("MouseDown", MouseButtons.Right, axes.Left + slot * n + slot / 2, axes.Top + axes.Height / 2);
            Mouse("MouseUp", MouseButtons.Right, axes.Left + slot * n + slot / 2, axes.Top + axes.Height / 2);
        }

        /// <summary>
        /// Calls a private method of the form, rethrowing the method's own exception.
        /// </summary>
        private object Rule(string method, params object[] args)
        {
            return Driver.Call(form, method, args);
        }

        [Test]
        public void SeriesCheckBoxesShowLinesAndFollowTheWiring()
        {
            Driver.Open(form, Driver.StubFile("MP601DT0.DAT"));
            CheckBox[] phases = { Item<CheckBox>("checkBoxGraphDispVs"), Item<CheckBox>("checkBoxGraphDispVt"), Item<CheckBox>("checkBoxGraphDispIs"), Item<CheckBox>("checkBoxGraphDispIt") };

            phases[0].Checked = true;
            Item<CheckBox>("checkBoxGraphDispP").Checked = false;
            Item<PictureBox>("pictureBoxGraphArea").Refresh();
            // Checking Vs and unchecking P leaves axes for Vr, Vs and Ir. Only the first
            // graphYscaleNum entries of graphYscaleKind are in use.
            Assert.AreEqual(new[] { MeasureLogData.DataKind.D_VRVALUE, MeasureLogData.DataKind.D_VSVALUE, MeasureLogData.DataKind.D_IRVALUE },
                Driver.Get<MeasureLogData.DataKind[]>(form, "graphYscaleKind").Take(Driver.Get<int>(form, "graphYscaleNum")).ToArray());

            // MP601DT2's wiring hides and unchecks the S and T phase boxes, which leaves two axes.
            // Reopening MP601DT0 shows the boxes again.
            Driver.Open(form, Driver.StubFile("MP601DT2.DAT"));
            Assert.IsTrue(phases.All(box => !box.Visible && !box.Checked));
            Assert.AreEqual(2, Driver.Get<int>(form, "graphYscaleNum"));

            Driver.Open(form, Driver.StubFile("MP601DT0.DAT"));
            Assert.IsTrue(phases.All(box => box.Visible));
        }

        [Test]
        public void MouseDragsPanAndZoomAndDoubleClicksShowAll()
        {
            Driver.Open(form, Driver.StubFile("MP601DT0.DAT"));
            Rectangle body = Body;
            int y = body.Top + body.Height / 2;
            int quarter = body.Left + body.Width / 4;
            // y is the body's middle height, and quarter and half are x positions a quarter and
            // halfway across.
            int half = body.Left + body.Width / 2;

            // Right-drag left to right: the dragged quarter of the 149 intervals.
            Drag(MouseButtons.Right, quarter, half, y);
            // All 149 intervals are shown, so quarter to half maps to about 149/4 = 37 and 149/2 =
            // 74, hence the tolerance of one.
            Assert.AreEqual(37.0, StartTime, 1.0);
            Assert.AreEqual(74.0, EndTime, 1.0);

            // Left-drag a quarter of the body to the left: a quarter of the span later.
            int start = StartTime, span = EndTime - StartTime;
            Drag(MouseButtons.Left, half, quarter, y);
            // A leftward drag of a quarter of the body width moves the view later by span/4 and
            // keeps its width.
            Assert.AreEqual(start + span / 4, StartTime, 1.0);
            Assert.AreEqual(span, EndTime - StartTime);
            // This drag would move the view before the first record, so the start is held at 0
            // with the span kept.
            Drag(MouseButtons.Left, body.Left, body.Right + body.Width * 3, y);
            Assert.AreEqual(new[] { 0, span }, new[] { StartTime, EndTime });

            // A table row's double-click moves the start there, pulled back at the end.
            Driver.Call(form, "dataGridViewLogData_CellDoubleClick", null, new DataGridViewCellEventArgs(1, 100));
            Assert.AreEqual(new[] { 100, 100 + span }, new[] { StartTime, EndTime });
            // Row 100 plus the span stays within 149, so the start becomes 100. Row 140 would run
            // past the end, so the span is placed to end at 149.
            Driver.Call(form, "dataGridViewLogData_CellDoubleClick", null, new DataGridViewCellEventArgs(1, 140));
            Assert.AreEqual(new[] { 149 - span, 149 }, new[] { StartTime, EndTime });

            // Right-drag right to left widens.
            Drag(MouseButtons.Right, half, quarter, y);
            Assert.Greater(EndTime - StartTime, span);

            Driver.Call(form, "pictureBoxGraphArea_DoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, half, y, 0));
            // A double-click restores the whole range, 0 to 149.
            Assert.AreEqual(new[] { 0, 149 }, new[] { StartTime, EndTime });
        }

        [Test]
        public void XaxisMenuOffersTheSpansThatFitAndSetsThem()
        {
            // Here 2 hours map to 120 intervals and the whole file to 199, so spans up to 3 hours
            // fit and 6, 12 and 24 hours do not.
            Driver.Open(form, Driver.StubFile("MP601DT2.DAT"));
            Rectangle body = Body;
            string[] items = { "toolStripMenu1hour", "toolStripMenu2hour", "toolStripMenu3hour", "toolStripMenu6hour", "toolStripMenu12hour", "toolStripMenu24hour", "toolStripMenuAllData" };

            // A right click just below the body opens the X axis menu.
            Mouse("MouseDown", MouseButtons.Right, body.Left + 10, body.Bottom + 5);
            Mouse("MouseUp", MouseButtons.Right, body.Left + 10, body.Bottom + 5);

            Assert.IsTrue(Item<ContextMenuStrip>("contextMenuStripXaxisSetup").Visible);
            // The Available flags follow the order of items. All data is checked because the whole
            // range is shown.
            Assert.AreEqual(new[] { true, true, true, false, false, false, true }, items.Select(name => Item<ToolStripMenuItem>(name).Available).ToArray());
            Assert.IsTrue(Item<ToolStripMenuItem>("toolStripMenuAllData").Checked);

            Item<ToolStripMenuItem>("toolStripMenu2hour").PerformClick();
            // Two hours are 120 intervals, counted from the current start of 0.
            Assert.AreEqual(new[] { 0, 120 }, new[] { StartTime, EndTime });

            Item<ToolStripMenuItem>("menuStripMenuItemXaxisAll").PerformClick();
            Assert.AreEqual(new[] { 0, 199 }, new[] { StartTime, EndTime });
        }

        [Test]
        public void YaxisMenuSetsScalesAndTheLineColour()
        {
            Driver.Open(form, Driver.StubFile("MP601DT0.DAT"));
            // This is the form's own array, indexed by DataKind, so menu changes show up in it.
            // Index 4 is D_IRVALUE, 1 is D_VRVALUE and 7 is D_POWVALUE.
            double[] fullScale = Driver.Get<double[]>(form, "graphFullScale");

            // The axes shown are 電圧Ｒ, 電流Ｒ and 有効電力: the second is the current's.
            RightClickAxis(1);
            Assert.AreEqual("電流ＲのY軸を自動調整する", Item<ToolStripMenuItem>("toolStripMenuYscaleFit").Text);
            ToolStripItemCollection scales = Item<ToolStripMenuItem>("toolStripMenuYscaleManual").DropDownItems;
            // There are 15 selectable scales, and the one checked is the current axis' scale.
            Assert.AreEqual(15, scales.Count);
            Assert.AreEqual("100.00A", scales.Cast<ToolStripMenuItem>().Single(item => item.Checked).Text);

            // The fifth entry sets 100000, and the fit item brings the current back to 100 for
            // this file.
            scales[4].PerformClick();
            Assert.AreEqual(100000.0, fullScale[4]);
            Item<ToolStripMenuItem>("toolStripMenuYscaleFit").PerformClick();
            Assert.AreEqual(100.0, fullScale[4]);

            // Driver's timer answers the colour dialog. The picked colour becomes that axis' line
            // colour, and the custom colours are kept on the form.
            Driver.Answer<ColorDialog>(dlg =>
            {
                dlg.Color = Color.Gold;
                dlg.CustomColors = new[] { 0x123456 };
                Driver.PressOK(dlg);
            }, () => Item<ToolStripMenuItem>("toolStripMenuYlineColor").PerformClick());
            Assert.AreEqual(Color.Gold.ToArgb(), Driver.Get<Color[]>(form, "graphLineColor")[4].ToArgb());
            Assert.AreEqual(0x123456, Driver.Get<int[]>(form, "customColors")[0]);

            // Frequency (now the first axis) has no scale to pick.
            Item<CheckBox>("checkBoxGraphDispFreq").Checked = true;
            Item<PictureBox>("pictureBoxGraphArea").Refresh();
            RightClickAxis(0);
            Assert.IsFalse(Item<ToolStripMenuItem>("toolStripMenuYscaleManual").Available);
            Item<ContextMenuStrip>("contextMenuStripYaxisSetup").Close();

            // With inflated scales, Y axis auto brings voltage back to 1000 and current to 100.
            // The all-fit item raises a too-small power scale to 100000.
            fullScale[1] = fullScale[4] = 1e6;
            Item<ToolStripMenuItem>("menuStripMenuItemYaxisAuto").PerformClick();
            Assert.AreEqual(new[] { 1000.0, 100.0 }, new[] { fullScale[1], fullScale[4] });
            fullScale[7] = 10.0;
            Item<ToolStripMenuItem>("toolStripMenuAllFit").PerformClick();
            Assert.AreEqual(100000.0, fullScale[7]);
        }

        [Test]
        public void SplitToggleFlipsOrientationAndKeepsEachDistance()
        {
            SplitContainer split = Item<SplitContainer>("splitContainerMainForm");

            Driver.Click(form, "toolStripMenuItemSplit_Click");
            Assert.AreEqual(Orientation.Vertical, split.Orientation);
            // A user's drag of the splitter.
            split.SplitterDistance = 200;
            Driver.Call(form, "splitContainerMainForm_SplitterMoved", split, new SplitterEventArgs(0, 0, 200, 0));

            // Toggling back and forth must restore each orientation's own distance: the stacked
            // one for horizontal and 200 for vertical.
            Driver.Click(form, "toolStripMenuItemSplit_Click");
            Assert.AreEqual(Orientation.Horizontal, split.Orientation);
            int stacked = split.SplitterDistance;
            Driver.Click(form, "toolStripMenuItemSplit_Click");
            Assert.AreEqual(200, split.SplitterDistance);
            Driver.Click(form, "toolStripMenuItemSplit_Click");
            Assert.AreEqual(stacked, split.SplitterDistance);
        }

        /// <summary>
        /// E+03 and E+06 become k and M with the mantissa unchanged. E+02 and E+05 shift the
        /// decimal point two places first, plain numbers pass through, and an unreadable exponent
        /// comes back as is.
        /// </summary>
        [TestCase("2.301E+03", Result = "2.301k")]
        [TestCase("4.5E+06", Result = "4.5M")]
        [TestCase("1.234E+02", Result = "123.4")]
        [TestCase("1.23456E+05", Result = "123.456k")]
        [TestCase("230.1", Result = "230.1")]
        [TestCase("1.0Ex", Result = "1.0Ex")]
        public string ConvExpToSubUnitStringPrefixesTheStoredExponent(string stored)
        {
            return (string)Rule("ConvExpToSubUnitString", stored);
        }

        /// <summary>
        /// Values are shown with four significant digits and a prefix, so 12346 gives 12.35k. 1e16
        /// fits no row and gives *INF*.
        /// </summary>
        [TestCase(9.5, Result = "9.500")]
        [TestCase(12346.0, Result = "12.35k")]
        [TestCase(2.5e7, Result = "25.00M")]
        [TestCase(1e16, Result = "*INF*")]
        public string ConvResultValToStrPicksTheRowThatHoldsTheValue(double value)
        {
            return (string)Rule("ConvResultValToStr", value, 0, 0);
        }

        /// <summary>
        /// A voltage of 230 gets a scale of 1000, 100 stays 100, and a huge value caps at 1e15. A
        /// power factor of 5 gets 100.
        /// </summary>
        [TestCase(MeasureLogData.DataKind.D_VRVALUE, 230.0, Result = 1000.0)]
        [TestCase(MeasureLogData.DataKind.D_VRVALUE, 100.0, Result = 100.0)]
        [TestCase(MeasureLogData.DataKind.D_VRVALUE, 1e20, Result = 1e15)]
        [TestCase(MeasureLogData.DataKind.D_PFVALUE, 5.0, Result = 100.0)]
        public double SetupYaxisScaleValueTakesTheSmallestAllowedScale(MeasureLogData.DataKind kind, double max)
        {
            return (double)Rule("SetupYaxisScaleValue", kind, max);
        }

        [Test]
        public void ConvHourScaleToDataNumCountsRecordsOrGivesMinusOne()
        {
            Driver.Open(form, Driver.StubFile("MP601DT0.DAT"));
            // With MP601DT0, 24 hours are 144 records. MP601DT2 gives 180 for 3 hours and -1 for 6
            // hours, which is more than its records cover.
            Assert.AreEqual(144, Rule("ConvHourScaleToDataNum", 24));
            Driver.Open(form, Driver.StubFile("MP601DT2.DAT"));
            Assert.AreEqual(180, Rule("ConvHourScaleToDataNum", 3));
            Assert.AreEqual(-1, Rule("ConvHourScaleToDataNum", 6));
        }
    }
}
