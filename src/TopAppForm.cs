/*
 * Main window of a viewer for power-measurement logs. A log file is loaded into a MeasureLogData,
 * its rows are listed in the grid, and selected quantities are plotted on a graph drawn by hand in
 * the picture box; both the graph and the table can be printed. isDataReady gates most actions,
 * and graphStartTime and graphEndTime are row indexes that set the plotted range for drawing, the
 * mouse handlers and the menus. DrawGraph records the plot rectangles and the list of shown Y
 * axes, and the mouse and context-menu handlers use them later to map a click to a time or an
 * axis. Window, splitter, printer, line colour and display choices are read from the application
 * settings in Load and written back in FormClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace PowerLoggerWin
{
    public partial class TopAppForm : Form
    {
        /// <summary>
        /// Only builds the controls. Every field that depends on saved settings is set up later in
        /// TopAppForm_Load, so nothing may draw or read those fields before Load has run.
        /// </summary>
        public TopAppForm()
        {
            InitializeComponent();
        }

        #region form

        //*************************************
        // フォームのイベント
        //*************************************

        private void TopAppForm_Load(object sender, EventArgs e)
        {
            // 前回終了時の設定を読み出す
            iniFormSize = Properties.Settings.Default.AppFormSize;
            // The values are copied into the ini* fields, and the move, resize and splitter
            // handlers keep those fields current while the form runs. FormClosing writes them
            // back, so a restart opens with the last normal-window bounds.
            iniFormPos = Properties.Settings.Default.AppFormPos;
            iniSplitSaveOrientaion = Properties.Settings.Default.AppSplitSaveOrientaion;
            iniSplitSaveDistH = Properties.Settings.Default.AppSplitSaveDistH;
            iniSplitSaveDistV = Properties.Settings.Default.AppSplitSaveDistV;
            iniSplitSaveSize = Properties.Settings.Default.AppSplitSaveSize;
            iniOpenFilePath = Properties.Settings.Default.AppOpenFilePath;
            // The saved printer and page settings objects replace the designer defaults of both
            // print documents. Page setup and printing later change these same objects, so the
            // changes are saved at close.
            printDocumentGraph.PrinterSettings = Properties.Settings.Default.AppPrinterSettingsGraph;
            printDocumentGraph.DefaultPageSettings = Properties.Settings.Default.AppPrinterPageSettingsGraph;
            printDocumentData.PrinterSettings = Properties.Settings.Default.AppPrinterSettingsData;
            printDocumentData.DefaultPageSettings = Properties.Settings.Default.AppPrinterPageSettingsData;

            // Both arrays hold one slot per DataKind. The settings keys are numbered from 1, so
            // kind 0 reads "AppGraphLineColor1" and "AppGraphDispOn1".
            graphLineColor = new Color[13];
            graphIsDisp = new Boolean[13];
            for (int wi = 0; wi <= (int)MeasureLogData.DataKind.D_WHVALUE; wi++)
            {
                graphLineColor[wi] = (Color)Properties.Settings.Default["AppGraphLineColor" + (wi + 1).ToString()];
                graphIsDisp[wi] = (bool)Properties.Settings.Default["AppGraphDispOn" + (wi + 1).ToString()];
            }

            // 作成済みのカスタムカラー
            string colors = Properties.Settings.Default.AppCreateColors;
            // The saved custom colours are one comma-separated string of decimal integers, for
            // example "255,65280", which becomes {255, 65280}. int.Parse throws if an item is not
            // a number.
            if (colors.Length > 0)
            {
                string[] items = colors.Split(new char[] { ',' });
                customColors = new int[items.Length];
                for (int wi = 0; wi < items.Length; wi++)
                {
                    customColors[wi] = int.Parse(items[wi]);
                }
            }
            else
            {
                // A null array makes the colour dialog keep its own custom colours, and
                // FormClosing then leaves the stored string unchanged.
                customColors = null;
            }

            // Per-session graph state. The scale array is filled by GraphInitialize once a file
            // loads, and the layout rectangles are filled on each DrawGraph call.
            graphFullScale = new double[13];
            isDataReady = false;
            graphBodyRect = new Rectangle();
            graphMouseStatus = 0;
            graphNowContext = false;
            graphYscaleRect = new Rectangle();
            graphYscaleKind = new MeasureLogData.DataKind[13];

            // ウィンドウの位置と大きさ
            if (iniFormSize.Width == 0 && iniFormSize.Height == 0)
            {
                // A saved size of 0×0 is the marker TopAppForm_SizeChanged stores while the window
                // is maximized, so the form opens maximized again.
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                // Manual start position is needed or Windows Forms would ignore the restored
                // Location.
                StartPosition = FormStartPosition.Manual;
                Size = iniFormSize;
                Location = iniFormPos;
            }

            // All twelve boxes share one handler, which finds the sender's position in its own
            // list. It is attached here, after the designer code, so it fires when Shown sets the
            // Checked values.
            checkBoxGraphDispFreq.CheckedChanged += new EventHandler(GraphDispCheckBox_ChackedChanged);
            checkBoxGraphDispVr.CheckedChanged += new EventHandler(GraphDispCheckBox_ChackedChanged);
            checkBoxGraphDispVs.CheckedChanged += new EventHandler(GraphDispCheckBox_ChackedChanged);
            checkBoxGraphDispVt.CheckedChanged += new EventHandler(GraphDispCheckBox_ChackedChanged);
            checkBoxGraphDispIr.CheckedChanged += new EventHandler(GraphDispCheckBox_ChackedChanged);
            checkBoxGraphDispIs.CheckedChanged += new EventHandler(GraphDispCheckBox_ChackedChanged);
            checkBoxGraphDispIt.CheckedChanged += new EventHandler(GraphDispCheckBox_ChackedChanged);
            checkBoxGraphDispP.CheckedChanged += new EventHandler(GraphDispCheckBox_ChackedChanged);
            checkBoxGraphDispRP.CheckedChanged += new EventHandler(GraphDispCheckBox_ChackedChanged);
            checkBoxGraphDispVA.CheckedChanged += new EventHandler(GraphDispCheckBox_ChackedChanged);
            checkBoxGraphDispPF.CheckedChanged += new EventHandler(GraphDispCheckBox_ChackedChanged);
            checkBoxGraphDispWH.CheckedChanged += new EventHandler(GraphDispCheckBox_ChackedChanged);

            // The X-axis range items share one handler that dispatches on the item's Name.
            toolStripMenu1hour.Click += new EventHandler(toolStripXaxisSubMenuSelected);
            toolStripMenu2hour.Click += new EventHandler(toolStripXaxisSubMenuSelected);
            toolStripMenu3hour.Click += new EventHandler(toolStripXaxisSubMenuSelected);
            toolStripMenu6hour.Click += new EventHandler(toolStripXaxisSubMenuSelected);
            toolStripMenu12hour.Click += new EventHandler(toolStripXaxisSubMenuSelected);
            toolStripMenu24hour.Click += new EventHandler(toolStripXaxisSubMenuSelected);
            toolStripMenuAllData.Click += new EventHandler(toolStripXaxisSubMenuSelected);

            // データ未読み込みなのでメニューを無効にしておく
            SetResetDataMenus();
        }

        /// <summary>
        /// The splitter is restored here and not in Load, because the container only has its final
        /// size once the form is shown. The saved distance is scaled by the ratio of the sizes; for
        /// example, 300 saved at height 600 becomes 200 at height 400.
        /// </summary>
        private void TopAppForm_Shown(object sender, EventArgs e)
        {
            // Raising this flag makes splitContainerMainForm_SplitterMoved ignore the moves caused
            // by the code below, so it does not overwrite the saved values with scaled ones.
            isNowModifySplitBar = true;
            splitContainerMainForm.Orientation = iniSplitSaveOrientaion;
            if (iniSplitSaveOrientaion == Orientation.Horizontal)
            {
                splitContainerMainForm.SplitterDistance = splitContainerMainForm.Size.Height * iniSplitSaveDistH / iniSplitSaveSize.Height;
            }
            else
            {
                splitContainerMainForm.SplitterDistance = splitContainerMainForm.Size.Width * iniSplitSaveDistV / iniSplitSaveSize.Width;
            }
            isNowModifySplitBar = false;

            // Setting Checked fires GraphDispCheckBox_ChackedChanged, which writes the same value
            // back into graphIsDisp and repaints. The box order in that handler must match the
            // DataKind order used here.
            checkBoxGraphDispFreq.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_FREQ];
            checkBoxGraphDispVr.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_VRVALUE];
            checkBoxGraphDispVs.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_VSVALUE];
            checkBoxGraphDispVt.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_VTVALUE];
            checkBoxGraphDispIr.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_IRVALUE];
            checkBoxGraphDispIs.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_ISVALUE];
            checkBoxGraphDispIt.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_ITVALUE];
            checkBoxGraphDispP.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_POWVALUE];
            checkBoxGraphDispRP.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_RGVALUE];
            checkBoxGraphDispVA.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_VAVALUE];
            checkBoxGraphDispPF.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_PFVALUE];
            checkBoxGraphDispWH.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_WHVALUE];
        }

        /// <summary>
        /// Copies the ini* fields, printer objects, line colours, display flags and custom colours
        /// into the settings and saves them.
        /// </summary>
        private void TopAppForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 印刷ファイル名が空だと設定の保存に失敗するため仮の名前を入れる
            try
            {
                // Reading PrintFileName may throw for some printer setups, so the catch also
                // assigns the name.
                if (string.IsNullOrEmpty(printDocumentGraph.PrinterSettings.PrintFileName))
                {
                    printDocumentGraph.PrinterSettings.PrintFileName = "\\";
                }
            }
            catch
            {
                printDocumentGraph.PrinterSettings.PrintFileName = "\\";
            }
            try
            {
                if (string.IsNullOrEmpty(printDocumentData.PrinterSettings.PrintFileName))
                {
                    printDocumentData.PrinterSettings.PrintFileName = "\\";
                }
            }
            catch
            {
                printDocumentData.PrinterSettings.PrintFileName = "\\";
            }

            Properties.Settings.Default.AppFormSize = iniFormSize;
            Properties.Settings.Default.AppFormPos = iniFormPos;
            Properties.Settings.Default.AppSplitSaveOrientaion = iniSplitSaveOrientaion;
            Properties.Settings.Default.AppSplitSaveDistH = iniSplitSaveDistH;
            Properties.Settings.Default.AppSplitSaveDistV = iniSplitSaveDistV;
            Properties.Settings.Default.AppSplitSaveSize = iniSplitSaveSize;
            Properties.Settings.Default.AppOpenFilePath = iniOpenFilePath;
            Properties.Settings.Default.AppPrinterSettingsGraph = printDocumentGraph.PrinterSettings;
            Properties.Settings.Default.AppPrinterPageSettingsGraph = printDocumentGraph.DefaultPageSettings;
            Properties.Settings.Default.AppPrinterSettingsData = printDocumentData.PrinterSettings;
            Properties.Settings.Default.AppPrinterPageSettingsData = printDocumentData.DefaultPageSettings;

            // Loops over the same kinds as Load, so key numbering stays the DataKind value plus
            // one.
            for (MeasureLogData.DataKind dk = MeasureLogData.DataKind.D_MIN; dk <= MeasureLogData.DataKind.D_WHVALUE; dk++)
            {
                Properties.Settings.Default["AppGraphLineColor" + ((int)dk + 1).ToString()] = graphLineColor[(int)dk];
                Properties.Settings.Default["AppGraphDispOn" + ((int)dk + 1).ToString()] = graphIsDisp[(int)dk];
            }

            // When no custom colours exist the stored string is left as it was.
            if (customColors != null)
            {
                string colors = "";
                for (int wi = 0; wi < customColors.Length; wi++)
                {
                    if (wi > 0)
                    {
                        colors += ",";
                    }
                    // Decimal "D" values joined by commas, for example {255, 65280} gives
                    // "255,65280", which is the format the parse in TopAppForm_Load expects.
                    colors += customColors[wi].ToString("D");
                }
                Properties.Settings.Default.AppCreateColors = colors;
            }

            // Nothing set above persists until Save is called.
            Properties.Settings.Default.Save();
        }

        private void TopAppForm_LocationChanged(object sender, EventArgs e)
        {
            // Only a normal window's position is kept, so a maximized or minimized window does not
            // replace the bounds restored at the next start.
            if (WindowState == FormWindowState.Normal)
            {
                iniFormPos = Location;
            }
        }

        private void TopAppForm_SizeChanged(object sender, EventArgs e)
        {
            // Maximized is stored as 0×0, which TopAppForm_Load reads as the flag to maximize. A
            // minimized window changes neither branch and keeps the last normal size.
            if (WindowState == FormWindowState.Normal)
            {
                iniFormSize = Size;
            }
            else if (WindowState == FormWindowState.Maximized)
            {
                iniFormSize = new Size(0, 0);
            }
        }

        private void menuExitApp_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void splitContainerMainForm_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moves caused by code that restores or switches the orientation are skipped here, so
            // only moves made by the user are recorded.
            if (isNowModifySplitBar)
            {
                return;
            }
            // Each orientation keeps its own distance, and the container size at that moment is
            // saved with it so the distance can be scaled later by TopAppForm_Shown or
            // toolStripMenuItemSplit_Click.
            if (splitContainerMainForm.Orientation == Orientation.Horizontal)
            {
                iniSplitSaveDistH = splitContainerMainForm.SplitterDistance;
                iniSplitSaveSize = splitContainerMainForm.Size;
            }
            else
            {
                iniSplitSaveDistV = splitContainerMainForm.SplitterDistance;
                iniSplitSaveSize = splitContainerMainForm.Size;
            }
        }

        /// <summary>
        /// Switches between stacked and side-by-side panes. The distance saved for the new
        /// orientation is scaled by the current size over the saved size, in the same way as in
        /// TopAppForm_Shown.
        /// </summary>
        private void toolStripMenuItemSplit_Click(object sender, EventArgs e)
        {
            // Raised so the SplitterMoved events caused by the orientation change do not overwrite
            // the saved distances.
            isNowModifySplitBar = true;
            if (splitContainerMainForm.Orientation == Orientation.Horizontal)
            {
                iniSplitSaveOrientaion = Orientation.Vertical;
                splitContainerMainForm.Orientation = Orientation.Vertical;
                splitContainerMainForm.SplitterDistance = splitContainerMainForm.Size.Width * iniSplitSaveDistV / iniSplitSaveSize.Width;
            }
            else
            {
                iniSplitSaveOrientaion = Orientation.Horizontal;
                splitContainerMainForm.Orientation = Orientation.Horizontal;
                splitContainerMainForm.SplitterDistance = splitContainerMainForm.Size.Height * iniSplitSaveDistH / iniSplitSaveSize.Height;
            }
            isNowModifySplitBar = false;
        }

        #endregion

        #region graph events

        //*************************************
        // グラフ領域のイベント
        //*************************************

        private void pictureBoxGraphArea_Paint(object sender, PaintEventArgs e)
        {
            // On screen the plot is inset by ValGraphMargin[ToWindow], 10 px on each side; a
            // 660×280 client area becomes a 640×260 rectangle at (10,10). For the printer the
            // margin row is zero.
            Rectangle rect = pictureBoxGraphArea.ClientRectangle;
            rect.Inflate(-ValGraphMargin[ToWindow, 0], -ValGraphMargin[ToWindow, 1]);
            DrawGraph(e.Graphics, ToWindow, rect);
        }

        private void pictureBoxGraphArea_Resize(object sender, EventArgs e)
        {
            // The whole layout depends on the client size, so any resize forces a full repaint.
            pictureBoxGraphArea.Invalidate();
        }

        private void GraphDispCheckBox_ChackedChanged(object sender, EventArgs e)
        {
            // The sender's index in this list is used as the DataKind index, so the list must stay
            // in DataKind order.
            CheckBox box = (CheckBox)sender;
            CheckBox[] boxes =
            {
                checkBoxGraphDispFreq, checkBoxGraphDispVr, checkBoxGraphDispVs, checkBoxGraphDispVt,
                checkBoxGraphDispIr, checkBoxGraphDispIs, checkBoxGraphDispIt, checkBoxGraphDispP,
                checkBoxGraphDispRP, checkBoxGraphDispVA, checkBoxGraphDispPF, checkBoxGraphDispWH,
            };
            for (int wi = 0; wi < boxes.Length; wi++)
            {
                if (box == boxes[wi])
                {
                    graphIsDisp[wi] = box.Checked;
                }
            }
            pictureBoxGraphArea.Invalidate();
        }

        private void pictureBoxGraphArea_MouseDown(object sender, MouseEventArgs e)
        {
            // Nothing reacts before data loads or while a drag or range selection is still
            // running. graphMouseStatus is 0 when idle, 1 while panning and 2 while selecting a
            // range.
            if (!isDataReady || graphMouseStatus != 0)
            {
                return;
            }

            if (graphBodyRect.Contains(e.X, e.Y))
            {
                // A left drag inside the plot pans. The range at press time is stored so that each
                // MouseMove shifts from that fixed start and not from the last step.
                if (e.Button == MouseButtons.Left)
                {
                    // グラフの移動開始
                    graphMouseStatus = 1;
                    // graphMouseCurrPos set to -1 means no second marker line has been drawn yet.
                    graphMouseStartPos = e.X;
                    graphMouseCurrPos = -1;
                    graphMoveStartStartTime = graphStartTime;
                    graphMoveStartEndTime = graphEndTime;
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // 拡大縮小範囲の選択開始
                    graphMouseStatus = 2;
                    // A right drag inside the plot selects a range to zoom. A reversible gray line
                    // marks the start point.
                    graphMouseStartPos = e.X;
                    graphMouseCurrPos = -1;
                    // DrawReversibleLine works in screen coordinates and inverts pixels, so
                    // drawing the same line again erases it. The MouseMove and MouseUp handlers
                    // rely on this.
                    Point top = pictureBoxGraphArea.PointToScreen(new Point(graphMouseStartPos, graphBodyRect.Top));
                    Point bottom = pictureBoxGraphArea.PointToScreen(new Point(graphMouseStartPos, graphBodyRect.Bottom));
                    ControlPaint.DrawReversibleLine(top, bottom, Color.Gray);
                }
            }
            else if (!graphNowContext)
            {
                // A right press on the Y-axis labels or under the plot only records where and
                // which menu; the menu is built and shown on MouseUp.
                if (graphYscaleRect.Contains(e.X, e.Y))
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        // Y軸のコンテキストメニュー
                        graphContextPosX = e.X;
                        // graphContextKind 0 is the Y-axis menu and 1 is the X-axis menu.
                        // graphNowContext blocks another press until MouseUp consumes it.
                        graphNowContext = true;
                        graphContextKind = 0;
                    }
                }
                else if (e.X >= graphBodyRect.Left && e.X <= graphBodyRect.Right && e.Y > graphBodyRect.Bottom && e.Button == MouseButtons.Right)
                {
                    // X軸のコンテキストメニュー
                    graphContextPosX = e.X;
                    // The X-axis area is anything below the plot within the plot's horizontal
                    // span, where the date labels are drawn.
                    graphNowContext = true;
                    graphContextKind = 1;
                }
            }
        }

        private void pictureBoxGraphArea_MouseMove(object sender, MouseEventArgs e)
        {
            if (graphMouseStatus == 2)
            {
                // The marker moves only while the cursor is inside the plot and away from the
                // start column, so the start line is never inverted twice.
                if (graphBodyRect.Contains(e.X, e.Y) && e.X != graphMouseStartPos)
                {
                    Point top, bottom;
                    // The previous marker is inverted again to erase it before the new one is
                    // drawn at the cursor.
                    if (graphMouseCurrPos > 0)
                    {
                        // 前回の線を消す
                        top = pictureBoxGraphArea.PointToScreen(new Point(graphMouseCurrPos, graphBodyRect.Top));
                        bottom = pictureBoxGraphArea.PointToScreen(new Point(graphMouseCurrPos, graphBodyRect.Bottom));
                        ControlPaint.DrawReversibleLine(top, bottom, Color.Gray);
                    }
                    top = pictureBoxGraphArea.PointToScreen(new Point(e.X, graphBodyRect.Top));
                    bottom = pictureBoxGraphArea.PointToScreen(new Point(e.X, graphBodyRect.Bottom));
                    ControlPaint.DrawReversibleLine(top, bottom, Color.Gray);
                    // Remembered so the next move, or MouseUp, can erase this line.
                    graphMouseCurrPos = e.X;
                }
            }
            else if (graphMouseStatus == 1)
            {
                int shift;
                // The pixel distance is converted to rows in proportion to the range at press
                // time. For example, a range of 200 to 700 with a 500 px plot dragged 100 px right
                // gives shift 100 and range 100 to 600, so dragging right shows earlier data.
                if (graphMoveStartEndTime != graphMoveStartStartTime)
                {
                    shift = (e.X - graphMouseStartPos) * (graphMoveStartEndTime - graphMoveStartStartTime) / graphBodyRect.Width;
                }
                else
                {
                    // With a zero-length range the integer division stays 0 unless the drag is
                    // wider than the plot.
                    shift = (e.X - graphMouseStartPos) / graphBodyRect.Width;
                }
                // Both ends move by the same shift, so the span stays the same.
                graphStartTime = graphMoveStartStartTime - shift;
                graphEndTime = graphMoveStartEndTime - shift;
                // Clamping at either end moves the other end by the same amount, so the span is
                // kept; for example, start -100 with end 900 becomes 0 to 1000.
                if (graphStartTime < 0)
                {
                    graphEndTime += -graphStartTime;
                    graphStartTime = 0;
                }
                if (graphEndTime > logData.MeasDataArray.Count - 1)
                {
                    // Pulls the start back by the overshoot so the window ends on the last row.
                    graphStartTime -= graphEndTime - (logData.MeasDataArray.Count - 1);
                    graphEndTime = logData.MeasDataArray.Count - 1;
                }
                pictureBoxGraphArea.Invalidate();
            }
        }

        private void pictureBoxGraphArea_MouseUp(object sender, MouseEventArgs e)
        {
            // Panning was already applied on each move, so release only returns to idle.
            if (graphMouseStatus == 1)
            {
                graphMouseStatus = 0;
                return;
            }

            if (graphMouseStatus == 2)
            {
                // 選択線を消す
                // The start line drawn on MouseDown is inverted again here to remove it.
                Point top = pictureBoxGraphArea.PointToScreen(new Point(graphMouseStartPos, graphBodyRect.Top));
                // Erases the start line drawn on MouseDown, then the moving marker if one was
                // drawn.
                Point bottom = pictureBoxGraphArea.PointToScreen(new Point(graphMouseStartPos, graphBodyRect.Bottom));
                ControlPaint.DrawReversibleLine(top, bottom, Color.Gray);
                if (graphMouseCurrPos > 0)
                {
                    top = pictureBoxGraphArea.PointToScreen(new Point(graphMouseCurrPos, graphBodyRect.Top));
                    bottom = pictureBoxGraphArea.PointToScreen(new Point(graphMouseCurrPos, graphBodyRect.Bottom));
                    ControlPaint.DrawReversibleLine(top, bottom, Color.Gray);
                }

                // A release without any movement inside the plot leaves the range unchanged.
                if (graphMouseCurrPos >= 0)
                {
                    if (graphMouseStartPos < graphMouseCurrPos)
                    {
                        // 左から右：選択範囲を拡大
                        int newStart = (graphMouseStartPos - graphBodyRect.Left) * (graphEndTime - graphStartTime) / graphBodyRect.Width + graphStartTime;
                        // Left to right zooms into the selected columns. With range 0 to 1000,
                        // plot Left 100 and Width 500, pressing at x=200 and releasing at x=300
                        // gives 200 to 400.
                        int newEnd = (graphMouseCurrPos - graphBodyRect.Left) * (graphEndTime - graphStartTime) / graphBodyRect.Width + graphStartTime;
                        while (newEnd - newStart < 0)
                        {
                            if (newStart > 0)
                            {
                                newStart--;
                            }
                            else if (newEnd < logData.MeasDataArray.Count - 1)
                            {
                                newEnd++;
                            }
                            else
                            {
                                newStart = 0;
                                newEnd = logData.MeasDataArray.Count - 1;
                                break;
                            }
                        }
                        graphStartTime = newStart;
                        graphEndTime = newEnd;
                        pictureBoxGraphArea.Invalidate();
                    }
                    else if (graphMouseStartPos > graphMouseCurrPos)
                    {
                        // 右から左：縮小
                        int widen = (graphEndTime - graphStartTime) * (graphMouseStartPos - graphMouseCurrPos) / graphBodyRect.Width;
                        // Right to left zooms out. The added rows are the dragged share of the
                        // span, plus one, times three. A span of 400 to 600 dragged 250 px on a
                        // 500 px plot gives 100, then 303, so 97 to 903 before clamping to the
                        // data.
                        widen = (widen + 1) * 3;
                        graphStartTime -= widen;
                        graphEndTime += widen;
                        // Unlike panning, each end is clamped on its own, so near the data edges
                        // the span may come out shorter.
                        if (graphStartTime < 0)
                        {
                            graphStartTime = 0;
                        }
                        if (graphEndTime > logData.MeasDataArray.Count - 1)
                        {
                            graphEndTime = logData.MeasDataArray.Count - 1;
                        }
                        pictureBoxGraphArea.Invalidate();
                    }
                }
                graphMouseStatus = 0;
                return;
            }

            // Reached only for a release that follows a right press on an axis area.
            if (!graphNowContext)
            {
                return;
            }

            if (graphContextKind == 0)
            {
                // Y軸のコンテキストメニューを組み立てて表示
                graphNowContext = false;
                // The Y label strip is split evenly among the shown axes in drawing order. With
                // Left 10, three axes in a 180 px strip and a press at x=100, the result is
                // (90)/60 = 1, the second shown axis.
                int kindPos = (graphContextPosX - graphYscaleRect.Left) / (graphYscaleRect.Width / graphYscaleNum);
                MeasureLogData.DataKind dk = graphYscaleKind[kindPos];
                // The "％％" in each template is replaced with the axis name, for example the
                // voltage-R axis name in front of the auto-fit text.
                toolStripMenuYscaleFit.Text = ValYaxisContextMenu[0].Replace("％％", ValYaxisName[(int)dk]);
                toolStripMenuYscaleManual.Text = ValYaxisContextMenu[1].Replace("％％", ValYaxisName[(int)dk]);
                toolStripMenuYlineColor.Text = ValYaxisContextMenu[2].Replace("％％", ValYaxisName[(int)dk]);

                // ValYaxisUsableScales gives the first and last index into ValYaxisScaleValues for
                // this kind. Frequency and power factor have only index 1, so their fit and manual
                // scale items and the separator are hidden.
                int scaleMin = ValYaxisUsableScales[(int)dk, 0];
                ToolStripMenuItem[] scaleItems = new ToolStripMenuItem[ValYaxisUsableScales[(int)dk, 1] - scaleMin + 1];
                bool canChangeScale = scaleItems.Length > 1;
                toolStripMenuYscaleFit.Available = canChangeScale;
                toolStripMenuYscaleManual.Available = canChangeScale;
                toolStripSeparatorForScale.Available = canChangeScale;

                for (int wi = 0; wi < scaleItems.Length; wi++)
                {
                    scaleItems[wi] = new ToolStripMenuItem();
                    scaleItems[wi].Text = ValYaxisScaleNames[wi + scaleMin] + ValYaxisUnit[(int)dk];
                    // The item Name holds the scale table index; toolStripSubMenuSelected parses
                    // it back.
                    scaleItems[wi].Name = (wi + scaleMin).ToString("D");
                    // Exact double comparison works because graphFullScale is always assigned from
                    // ValYaxisScaleValues.
                    if (graphFullScale[(int)dk] == ValYaxisScaleValues[wi + scaleMin])
                    {
                        scaleItems[wi].Checked = true;
                    }
                    scaleItems[wi].Click += new EventHandler(toolStripSubMenuSelected);
                }
                ContextMenuStrip scaleMenu = new ContextMenuStrip();
                scaleMenu.Items.AddRange(scaleItems);
                // A new submenu is built and attached on every open, so the items always match the
                // axis under the cursor.
                toolStripMenuYscaleManual.DropDown = scaleMenu;
                contextMenuStripYaxisSetup.Show(pictureBoxGraphArea, e.X, e.Y);
                return;
            }

            // X軸のコンテキストメニュー
            graphNowContext = false;
            // Each hour item is ticked when the current span equals that many rows, and hidden
            // when the data is shorter than that span.
            ToolStripMenuItem[] hourItems =
            {
                toolStripMenu1hour, toolStripMenu2hour, toolStripMenu3hour,
                toolStripMenu6hour, toolStripMenu12hour, toolStripMenu24hour,
            };
            int[] hours = { 1, 2, 3, 6, 12, 24 };
            for (int wi = 0; wi < hourItems.Length; wi++)
            {
                hourItems[wi].Checked = IsXaxisScaleHour(hours[wi]);
                hourItems[wi].Available = ConvHourScaleToDataNum(hours[wi]) >= 0;
            }
            toolStripMenuAllData.Checked = IsXaxisScaleHour(-1);
            // The full range choice is always offered, and ticked only when the whole log is
            // shown.
            toolStripMenuAllData.Available = true;
            contextMenuStripXaxisSetup.Show(pictureBoxGraphArea, e.X, e.Y);
        }

        private void toolStripSubMenuSelected(object sender, EventArgs e)
        {
            // The axis is found again from graphContextPosX and the layout of the last DrawGraph,
            // which matches the menu as long as the shown axes have not changed since it opened.
            int kindPos = (graphContextPosX - graphYscaleRect.Left) / (graphYscaleRect.Width / graphYscaleNum);
            MeasureLogData.DataKind dk = graphYscaleKind[kindPos];
            int scaleIndex = int.Parse(((ToolStripMenuItem)sender).Name);
            // Applies the chosen full scale to that kind only; DrawGraph picks it up on the next
            // paint.
            graphFullScale[(int)dk] = ValYaxisScaleValues[scaleIndex];
            pictureBoxGraphArea.Invalidate();
        }

        private void toolStripXaxisSubMenuSelected(object sender, EventArgs e)
        {
            // An hour choice keeps the start and sets the end to start plus the row count; with
            // 10-minute data, 2 hours gives 60/10×2 = 12 rows.
            switch (((ToolStripMenuItem)sender).Name)
            {
                case "toolStripMenu1hour":
                    graphEndTime = graphStartTime + ConvHourScaleToDataNum(1);
                    break;
                case "toolStripMenu2hour":
                    graphEndTime = graphStartTime + ConvHourScaleToDataNum(2);
                    break;
                case "toolStripMenu3hour":
                    graphEndTime = graphStartTime + ConvHourScaleToDataNum(3);
                    break;
                case "toolStripMenu6hour":
                    graphEndTime = graphStartTime + ConvHourScaleToDataNum(6);
                    break;
                case "toolStripMenu12hour":
                    graphEndTime = graphStartTime + ConvHourScaleToDataNum(12);
                    break;
                case "toolStripMenu24hour":
                    graphEndTime = graphStartTime + ConvHourScaleToDataNum(24);
                    break;
                case "toolStripMenuAllData":
                    graphStartTime = 0;
                    graphEndTime = logData.MeasDataArray.Count - 1;
                    break;
            }
            // An end past the last row shifts the whole window back, keeping the chosen span.
            if (graphEndTime > logData.MeasDataArray.Count - 1)
            {
                graphStartTime -= graphEndTime - (logData.MeasDataArray.Count - 1);
                graphEndTime = logData.MeasDataArray.Count - 1;
            }
            pictureBoxGraphArea.Invalidate();
        }

        private void pictureBoxGraphArea_DoubleClick(object sender, EventArgs e)
        {
            // The event args are read as MouseEventArgs to get the click position; a double click
            // inside the plot shows the whole log.
            MouseEventArgs me = e as MouseEventArgs;
            if (graphBodyRect.Contains(me.X, me.Y))
            {
                graphStartTime = 0;
                graphEndTime = logData.MeasDataArray.Count - 1;
                pictureBoxGraphArea.Invalidate();
            }
        }

        private void toolStripMenuYscaleFit_Click(object sender, EventArgs e)
        {
            // Same axis lookup as toolStripSubMenuSelected, based on where the menu was opened.
            MeasureLogData.DataKind dk = graphYscaleKind[(graphContextPosX - graphYscaleRect.Left) / (graphYscaleRect.Width / graphYscaleNum)];
            // Only rows in the shown range count. The maximum starts at 0, so all-negative data
            // gets the smallest scale allowed for that kind.
            double maxVal = 0.0;
            for (int wi = graphStartTime; wi <= graphEndTime; wi++)
            {
                string[] row = logData.MeasDataArray[wi] as string[];
                double val = double.Parse(row[(int)dk]);
                if (maxVal < val)
                {
                    maxVal = val;
                }
            }
            // Rounds up to the first allowed scale at or above the maximum; for example, 230 V
            // gives 1000.
            graphFullScale[(int)dk] = SetupYaxisScaleValue(dk, maxVal);
            pictureBoxGraphArea.Invalidate();
        }

        private void toolStripMenuYlineColor_Click(object sender, EventArgs e)
        {
            MeasureLogData.DataKind dk = graphYscaleKind[(graphContextPosX - graphYscaleRect.Left) / (graphYscaleRect.Width / graphYscaleNum)];
            ColorDialog dlg = new ColorDialog();
            dlg.Color = graphLineColor[(int)dk];
            dlg.AllowFullOpen = true;
            dlg.SolidColorOnly = false;
            // The dialog starts from the colours kept by earlier dialogs or loaded from settings.
            if (customColors != null)
            {
                dlg.CustomColors = customColors;
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                graphLineColor[(int)dk] = dlg.Color;
                if (dlg.CustomColors != null)
                {
                    // The possibly edited custom colours are kept for the next dialog and saved by
                    // TopAppForm_FormClosing.
                    customColors = dlg.CustomColors;
                }
                pictureBoxGraphArea.Invalidate();
            }
        }

        /// <summary>
        /// Applies the same fit as toolStripMenuYscaleFit_Click to each shown kind, over the shown
        /// row range; hidden kinds keep their scale.
        /// </summary>
        private void toolStripMenuAllFit_Click(object sender, EventArgs e)
        {
            for (MeasureLogData.DataKind dk = MeasureLogData.DataKind.D_MIN; dk <= MeasureLogData.DataKind.D_WHVALUE; dk++)
            {
                if (!graphIsDisp[(int)dk])
                {
                    continue;
                }
                double maxVal = 0.0;
                for (int wi = graphStartTime; wi <= graphEndTime; wi++)
                {
                    string[] row = logData.MeasDataArray[wi] as string[];
                    double val = double.Parse(row[(int)dk]);
                    if (maxVal < val)
                    {
                        maxVal = val;
                    }
                }
                graphFullScale[(int)dk] = SetupYaxisScaleValue(dk, maxVal);
            }
            pictureBoxGraphArea.Invalidate();
        }

        private void dataGridViewLogData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report row index -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Moves the plot to start at the double-clicked row with the same span. With 100 rows,
            // span 20 and row 90, the result 90 to 110 is shifted back to 79 to 99.
            int span = graphEndTime - graphStartTime;
            graphStartTime = e.RowIndex;
            graphEndTime = graphStartTime + span;
            if (graphEndTime > logData.MeasDataArray.Count - 1)
            {
                graphStartTime -= graphEndTime - (logData.MeasDataArray.Count - 1);
                graphEndTime = logData.MeasDataArray.Count - 1;
            }
            pictureBoxGraphArea.Invalidate();
        }

        /// <summary>
        /// Same as a double click inside the plot: the whole log.
        /// </summary>
        private void menuStripMenuItemXaxisAll_Click(object sender, EventArgs e)
        {
            graphStartTime = 0;
            graphEndTime = logData.MeasDataArray.Count - 1;
            pictureBoxGraphArea.Invalidate();
        }

        /// <summary>
        /// Same fit as toolStripMenuAllFit_Click, reached from the main menu.
        /// </summary>
        private void menuStripMenuItemYaxisAuto_Click(object sender, EventArgs e)
        {
            for (MeasureLogData.DataKind dk = MeasureLogData.DataKind.D_MIN; dk <= MeasureLogData.DataKind.D_WHVALUE; dk++)
            {
                if (!graphIsDisp[(int)dk])
                {
                    continue;
                }
                double maxVal = 0.0;
                for (int wi = graphStartTime; wi <= graphEndTime; wi++)
                {
                    string[] row = logData.MeasDataArray[wi] as string[];
                    double val = double.Parse(row[(int)dk]);
                    if (maxVal < val)
                    {
                        maxVal = val;
                    }
                }
                graphFullScale[(int)dk] = SetupYaxisScaleValue(dk, maxVal);
            }
            pictureBoxGraphArea.Invalidate();
        }

        private void menuStripItemVersion_Click(object sender, EventArgs e)
        {
            // Shown modally; nothing is read back.
            VersionDlg dlg = new VersionDlg();
            dlg.ShowDialog();
        }

        #endregion

        #region print

        //*************************************
        // 印刷関係
        //*************************************

        private void menuPageSegging_Click(object sender, EventArgs e)
        {
            // Edits the graph document's page settings.
            PageSetupDialog dlg = new PageSetupDialog();
            dlg.Document = printDocumentGraph;
            dlg.EnableMetric = true;
            dlg.PrinterSettings = printDocumentGraph.PrinterSettings;
            dlg.PageSettings = printDocumentGraph.DefaultPageSettings;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Attaches the document's printer settings to its default page settings after the
                // dialog closes.
                printDocumentGraph.DefaultPageSettings.PrinterSettings = printDocumentGraph.PrinterSettings;
            }
        }

        private void menuPrintPreviewGraph_Click(object sender, EventArgs e)
        {
            // The document name is the open file's name.
            printDocumentGraph.DocumentName = currOpenFileName;
            PrintPreviewDialog dlg = new PrintPreviewDialog();
            dlg.Document = printDocumentGraph;
            dlg.StartPosition = FormStartPosition.CenterParent;
            // The preview window takes the main form's bounds.
            dlg.SetBounds(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height, BoundsSpecified.All);
            // Mono's preview lays out no pages through the controller a print dialog leaves on the
            // document, and leaves its own there: the preview gets a preview controller, and the
            // print after it the one the document had.
            PrintController controller = printDocumentGraph.PrintController;
            // The preview gets its own controller, and the previous one is restored afterwards so
            // a later Print uses it.
            printDocumentGraph.PrintController = new PreviewPrintController();
            dlg.ShowDialog(this);
            printDocumentGraph.PrintController = controller;
        }

        private void menuPrintGraph_Click(object sender, EventArgs e)
        {
            printDocumentGraph.DocumentName = currOpenFileName;
            PrintDialog dlg = new PrintDialog();
            dlg.Document = printDocumentGraph;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Print runs printDocumentGraph_PrintPage once.
                printDocumentGraph.Print();
            }
        }

        private void printDocumentGraph_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Must run before any drawing so the Mono unit change affects the whole page.
            SetPrintPageUnit(sender, e.Graphics);
            // OriginAtMargins is set in the designer, so (0,0) is the top-left margin corner, and
            // the graph fills the margin area through the same DrawGraph as the screen with
            // ToPrinter's zero margins.
            Rectangle rect = new Rectangle(0, 0, e.MarginBounds.Width, e.MarginBounds.Height);
            DrawGraph(e.Graphics, ToPrinter, rect);
            // The graph always fits on one page.
            e.HasMorePages = false;
        }

        private void menuPageSettingData_Click(object sender, EventArgs e)
        {
            // Same as menuPageSegging_Click, for the table document.
            PageSetupDialog dlg = new PageSetupDialog();
            dlg.Document = printDocumentData;
            dlg.EnableMetric = true;
            dlg.PrinterSettings = printDocumentData.PrinterSettings;
            dlg.PageSettings = printDocumentData.DefaultPageSettings;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                printDocumentData.DefaultPageSettings.PrinterSettings = printDocumentData.PrinterSettings;
            }
        }

        private void menuPrintPreviewData_Click(object sender, EventArgs e)
        {
            // Same flow as menuPrintPreviewGraph_Click, for the table.
            printDocumentData.DocumentName = currOpenFileName;
            PrintPreviewDialog dlg = new PrintPreviewDialog();
            dlg.Document = printDocumentData;
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.SetBounds(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height, BoundsSpecified.All);
            PrintController controller = printDocumentData.PrintController;
            printDocumentData.PrintController = new PreviewPrintController();
            dlg.ShowDialog();
            printDocumentData.PrintController = controller;
        }

        private void menuPrintData_Click(object sender, EventArgs e)
        {
            // Print runs BeginPrint once, then PrintPage until HasMorePages is false.
            printDocumentData.DocumentName = currOpenFileName;
            PrintDialog dlg = new PrintDialog();
            dlg.Document = printDocumentData;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                printDocumentData.Print();
            }
        }

        private void printDocumentData_BeginPrint(object sender, PrintEventArgs e)
        {
            // The table row cursor carries across pages, so every preview or print must start
            // again at row 0.
            numericPrintPosition = 0;
        }

        private void printDocumentData_PrintPage(object sender, PrintPageEventArgs e)
        {
            SetPrintPageUnit(sender, e.Graphics);
            Font printFont = new Font("MS ゴシック", 9.5f, FontStyle.Regular);
            // Rows are a quarter taller than the font; a 13-unit font height gives 13 + 3 = 16.
            int rowHeight = printFont.Height + printFont.Height / 4;
            int[] colWidth = new int[dataGridViewLogData.ColumnCount];
            // Columns at or below this width are left out, including hidden columns, which are set
            // to 0 below.
            int minColWidth = 10;   // これ以下の幅の列は印刷しない

            for (int wi = 0; wi < dataGridViewLogData.ColumnCount; wi++)
            {
                // Grid widths in pixels are widened by 1.2 for the printed font; a 100 px column
                // prints 120 units wide.
                colWidth[wi] = (int)(dataGridViewLogData.Columns[wi].Width * 1.2);
                if (!dataGridViewLogData.Columns[wi].Visible)
                {
                    colWidth[wi] = 0;
                }
            }

            float thinLine = 1.0f;
            float thickLine = 1.5f;
            Pen thinPen = new Pen(Brushes.Black, thinLine);
            Pen thickPen = new Pen(Brushes.Black, thickLine);
            int left = 0;
            int top = 0;
            int tableWidth = 0;
            // The table width counts only printed columns, so horizontal rules end at the last
            // printed column.
            for (int wi = 0; wi < colWidth.Length; wi++)
            {
                if (colWidth[wi] > minColWidth)
                {
                    tableWidth += colWidth[wi];
                }
            }

            StringFormat headerFormat = new StringFormat();
            headerFormat.Alignment = StringAlignment.Center;
            headerFormat.LineAlignment = StringAlignment.Center;
            StringFormat cellFormat = new StringFormat();
            cellFormat.Alignment = StringAlignment.Far;
            cellFormat.LineAlignment = StringAlignment.Center;

            // Horizontal rules span the table; the vertical rules move one column per cell and one
            // row per line.
            Point rowLineStart = new Point(left, top);
            Point rowLineEnd = new Point(tableWidth + left, top);
            Point colLineTop = new Point(left, top);
            Point colLineBottom = new Point(left, colLineTop.Y + rowHeight);
            int lineCount = 0;

            // Each page starts with a header line (lineCount 0), then data rows from
            // numericPrintPosition until the page or the data runs out.
            while (numericPrintPosition < dataGridViewLogData.Rows.Count)
            {
                // 行の上端の罫線 (見出しの上下は太線)
                e.Graphics.DrawLine(lineCount < 2 ? thickPen : thinPen, rowLineStart, rowLineEnd);

                // Skipped columns add no width, so the printed cells stay side by side.
                for (int col = 0; col < dataGridViewLogData.ColumnCount; col++)
                {
                    if (colWidth[col] <= minColWidth)
                    {
                        continue;
                    }
                    Rectangle cellRect = new Rectangle(colLineTop.X, colLineTop.Y, colWidth[col], rowHeight);
                    e.Graphics.DrawLine(col == 0 ? thickPen : thinPen, colLineTop, colLineBottom);
                    if (lineCount == 0)
                    {
                        e.Graphics.DrawString(dataGridViewLogData.Columns[col].Name, printFont, Brushes.Black, cellRect, headerFormat);
                    }
                    else
                    {
                        e.Graphics.DrawString(Convert.ToString(dataGridViewLogData.Rows[numericPrintPosition].Cells[col].Value), printFont, Brushes.Black, cellRect, cellFormat);
                    }
                    colLineTop.X += colWidth[col];
                    colLineBottom.X += colWidth[col];
                }
                // 右端の罫線
                e.Graphics.DrawLine(thickPen, colLineTop, colLineBottom);

                // Moves the rule and vertical-line anchors down one row and back to the left edge.
                rowLineStart.Y += rowHeight;
                rowLineEnd.Y += rowHeight;
                colLineTop.X = left;
                colLineTop.Y = rowLineStart.Y;
                colLineBottom.X = left;
                colLineBottom.Y = rowLineStart.Y + rowHeight;

                // The header line does not use up a data row; only lines after it advance the
                // shared cursor.
                if (lineCount++ > 0)
                {
                    numericPrintPosition++;
                }
                // Once the next row's top is past the margin height, the page is closed with a
                // thick bottom rule and printing continues on the next page.
                if (rowLineStart.Y > e.MarginBounds.Height)
                {
                    e.Graphics.DrawLine(thickPen, rowLineStart, rowLineEnd);
                    break;
                }
                // After the last data row the table is closed with a thick rule.
                if (numericPrintPosition == dataGridViewLogData.Rows.Count)
                {
                    e.Graphics.DrawLine(thickPen, rowLineStart, rowLineEnd);
                }
            }

            thinPen.Dispose();
            thickPen.Dispose();
            headerFormat.Dispose();
            cellFormat.Dispose();
            printFont.Dispose();

            // The loop leaves the cursor at the first row not yet printed, so more pages follow
            // while rows remain.
            e.HasMorePages = numericPrintPosition < dataGridViewLogData.Rows.Count;
        }

        /// <summary>
        /// 印刷ページの単位を合わせる<br />
        /// Mono's printer Graphics (not its preview's) places text in points whatever its page
        /// unit, so there the page is drawn in points scaled to 1/100 inch, which keeps text and
        /// lines together. Mono keeps one Graphics for all pages of a print, so it is set once.
        /// </summary>
        private void SetPrintPageUnit(object sender, Graphics g)
        {
            // The Mono runtime is detected by type name. Each PrintPage handler calls this, and
            // the PageUnit check stops the 72/100 scale from being applied twice on the shared
            // Graphics, so 100 hundredths of an inch map to 72 points, one inch.
            if (Type.GetType("Mono.Runtime") != null && !((PrintDocument)sender).PrintController.IsPreview
                && g.PageUnit != GraphicsUnit.Point)
            {
                g.PageUnit = GraphicsUnit.Point;
                g.ScaleTransform(72.0f / 100.0f, 72.0f / 100.0f);
            }
        }

        #endregion

        #region file

        //*************************************
        // ファイル操作
        //*************************************

        private void menuOpenFromFile_Click(object sender, EventArgs e)
        {
            // Opens a log file chosen by the user, starting in the last folder used.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.FileName = "";
            dlg.InitialDirectory = iniOpenFilePath;
            dlg.Filter = "データファイル(*.dat, *.csv)|*.dat;*.csv|すべてのファイル(*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Title = "開くファイルを選択してください";
            dlg.RestoreDirectory = true;
            dlg.CheckFileExists = true;
            dlg.DefaultExt = "csv";
            dlg.CheckPathExists = true;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The folder is remembered for the next open or save dialog and is saved in the
            // settings.
            iniOpenFilePath = Path.GetDirectoryName(dlg.FileName);
            // SafeFileName is the name without the folder and is used in the title bar and as the
            // print document name.
            currOpenFileName = dlg.SafeFileName;
            // A new MeasureLogData replaces the old one even on failure, so the earlier log is
            // dropped either way.
            logData = new MeasureLogData();
            Cursor.Current = Cursors.WaitCursor;
            if (logData.ReadDataFromFile(dlg.FileName))
            {
                isDataReady = true;
                Text = "Power Logger Graph Viewer [" + currOpenFileName + "]";
            }
            else
            {
                isDataReady = false;
                Text = "Power Logger Graph Viewer";
                // The cursor is reset before the message box so the box is not shown with the wait
                // cursor.
                Cursor.Current = Cursors.Default;
                MessageBox.Show(logData.GetLastErrorMessage(), ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Each of these steps checks isDataReady, so after a failure they clear the grid,
            // status text and graph, and disable the data menus.
            DispDataGrid();
            GetFileStatus();
            GraphInitialize();
            SetResetYaxisCheckBox();
            SetResetDataMenus();
            Cursor.Current = Cursors.Default;
        }

        private void menuOpenFromUSB_Click(object sender, EventArgs e)
        {
            // The USB dialog supplies the full path; the rest matches menuOpenFromFile_Click,
            // except that the folder is not remembered and the title shows the name without
            // extension.
            UsbOpenDlg dlg = new UsbOpenDlg();
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            logData = new MeasureLogData();
            Cursor.Current = Cursors.WaitCursor;
            if (logData.ReadDataFromFile(dlg.OpenFilePath))
            {
                isDataReady = true;
                currOpenFileName = Path.GetFileNameWithoutExtension(dlg.OpenFilePath);
                Text = "Power Logger Graph Viewer [" + currOpenFileName + "]";
            }
            else
            {
                isDataReady = false;
                Text = "Power Logger Graph Viewer";
                Cursor.Current = Cursors.Default;
                MessageBox.Show(logData.GetLastErrorMessage(), ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            DispDataGrid();
            GetFileStatus();
            GraphInitialize();
            SetResetYaxisCheckBox();
            SetResetDataMenus();
            Cursor.Current = Cursors.Default;
        }

        private void menuSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // The save dialog suggests the open file's name with a .csv extension.
            dlg.FileName = Path.GetFileNameWithoutExtension(currOpenFileName) + ".csv";
            dlg.InitialDirectory = iniOpenFilePath;
            dlg.Filter = "データファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Title = "保存するファイルを指定してください";
            dlg.RestoreDirectory = true;
            dlg.OverwritePrompt = true;
            dlg.CheckPathExists = true;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            iniOpenFilePath = Path.GetDirectoryName(dlg.FileName);
            Cursor.Current = Cursors.WaitCursor;
            // Written by logData in its own file format; failure shows its last error message.
            bool result = logData.WriteDataToFile(dlg.FileName);
            Cursor.Current = Cursors.Default;
            if (!result)
            {
                MessageBox.Show(logData.GetLastErrorMessage(), ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void menuSaveCSV_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // The suggested name is always DATA.csv.
            dlg.FileName = Path.GetFileNameWithoutExtension("DATA") + ".csv";
            dlg.InitialDirectory = iniOpenFilePath;
            dlg.Filter = "データファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Title = "保存するファイルを指定してください";
            dlg.RestoreDirectory = true;
            dlg.OverwritePrompt = true;
            dlg.CheckPathExists = true;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            iniOpenFilePath = Path.GetDirectoryName(dlg.FileName);
            Cursor.Current = Cursors.WaitCursor;
            // The spreadsheet CSV export is a separate write method on logData.
            bool result = logData.WriteDataToCSVFile(dlg.FileName);
            Cursor.Current = Cursors.Default;
            if (!result)
            {
                MessageBox.Show(logData.GetLastErrorMessage(), ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion

        #region display

        //*************************************
        // 表示関係
        //*************************************

        /// <summary>
        /// ログデータを表に表示する<br />
        /// </summary>
        private void DispDataGrid()
        {
            // The grid is fully reset first, so after a failed load it is left empty with headers.
            dataGridViewLogData.DataSource = null;
            dataGridViewLogData.Rows.Clear();
            dataGridViewLogData.Columns.Clear();
            dataGridViewLogData.AutoGenerateColumns = false;
            dataGridViewLogData.ColumnHeadersVisible = true;
            dataGridViewLogData.RowHeadersVisible = false;
            dataGridViewLogData.AutoSize = false;
            dataGridViewLogData.AllowUserToResizeColumns = true;
            dataGridViewLogData.AllowUserToResizeRows = false;
            dataGridViewLogData.AllowUserToAddRows = false;
            dataGridViewLogData.AllowUserToDeleteRows = false;
            dataGridViewLogData.ReadOnly = true;
            dataGridViewLogData.MultiSelect = false;
            dataGridViewLogData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            if (!isDataReady)
            {
                return;
            }

            // 列を作成
            DataGridViewColumn[] columns = new DataGridViewColumn[DataColTitle.Length];
            // Each grid column binds by DataPropertyName "COL0", "COL1", and so on to the table
            // column of the same name, in DataColTitle order.
            for (int wi = 0; wi < DataColTitle.Length; wi++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.DataPropertyName = "COL" + wi.ToString();
                column.Name = DataColTitle[wi];
                columns[wi] = column;
            }
            dataGridViewLogData.Columns.AddRange(columns);
            for (int wi = 0; wi < dataGridViewLogData.ColumnCount; wi++)
            {
                dataGridViewLogData.Columns[wi].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewLogData.Columns[wi].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewLogData.Columns[wi].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            // 表示用のテーブルを作成
            DataTable table = new DataTable("D_TABLE");
            // Every table column is a string, so cells show the log's text unchanged.
            for (int wi = 0; wi < dataGridViewLogData.ColumnCount; wi++)
            {
                DataColumn dataColumn = new DataColumn();
                dataColumn.DataType = Type.GetType("System.String");
                dataColumn.ColumnName = "COL" + wi.ToString();
                table.Columns.Add(dataColumn);
            }

            // Row times are not stored in the log rows; they start at MeasTopDateTime and step by
            // MeasIntervalMin per row.
            DateTime measTime = logData.MeasTopDateTime;
            int rowNo = 1;
            foreach (string[] rowData in logData.MeasDataArray)
            {
                DataRow row = table.NewRow();
                // COL0 is a 1-based row number and COL1 the time. Log fields 0 onward fill COL2
                // onward, except the last title, which is computed from the minute count.
                row["COL0"] = rowNo.ToString();
                row["COL1"] = measTime.ToString("yyyy/MM/dd HH:mm");
                for (int col = 2; col < DataColTitle.Length - 1; col++)
                {
                    row["COL" + col.ToString()] = rowData[col - 2];
                }

                // 積算時間 (分) を 日・時・分 に変換
                int minutes = int.Parse(rowData[DataColTitle.Length - 1 - 2]);
                // Minutes are split into days, hours and minutes; 1505 minutes gives 1 day, 1 hour
                // and 5 minutes, shown as "001d01h05m".
                int days = minutes / 1440;
                minutes -= days * 1440;
                int hours = minutes / 60;
                minutes -= hours * 60;
                row["COL" + (DataColTitle.Length - 1).ToString()] =
                    days.ToString("D3") + "d" + hours.ToString("D2") + "h" + minutes.ToString("D2") + "m";

                table.Rows.Add(row);
                rowNo++;
                measTime += new TimeSpan(0, logData.MeasIntervalMin, 0);
            }

            // 結線方式により使わない列を隠す
            if (logData.MeasLineType == MeasureLogData.LineType.L_1P2W)
            {
                // Columns 4, 5, 7 and 8 are voltage S and T and current S and T. 1P2W hides all
                // four, and every other type except 3P4W hides only voltage S and current S.
                dataGridViewLogData.Columns[4].Visible = false;
                dataGridViewLogData.Columns[5].Visible = false;
                dataGridViewLogData.Columns[7].Visible = false;
                dataGridViewLogData.Columns[8].Visible = false;
            }
            else if (logData.MeasLineType != MeasureLogData.LineType.L_3P4W)
            {
                dataGridViewLogData.Columns[4].Visible = false;
                dataGridViewLogData.Columns[7].Visible = false;
            }

            // Binding happens after the columns are set up, then columns and rows are sized to
            // their shown cells.
            dataGridViewLogData.DataSource = table;
            dataGridViewLogData.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            dataGridViewLogData.AutoResizeRows(DataGridViewAutoSizeRowsMode.DisplayedCells);
        }

        /// <summary>
        /// ステータスバーに測定期間・積算電力量・最大電力を表示する<br />
        /// </summary>
        private void GetFileStatus()
        {
            // Clears the status text when no log is loaded.
            if (!isDataReady)
            {
                toolStripStatusLabel.Text = "";
                return;
            }

            string maxPowerStr = "";
            double maxPower = -1.0;
            int maxPowerPos = 0;
            int pos = 0;
            foreach (string[] row in logData.MeasDataArray)
            {
                // Uses a strict greater-than, so the first row with the highest power wins. Its
                // original text is kept for display.
                double val = double.Parse(row[(int)MeasureLogData.DataKind.D_POWVALUE]);
                if (val > maxPower)
                {
                    maxPowerStr = row[(int)MeasureLogData.DataKind.D_POWVALUE];
                    maxPower = val;
                    maxPowerPos = pos;
                }
                pos++;
            }

            DateTime startTime = logData.MeasTopDateTime;
            // The end is the last row's time; 145 rows at 10 minutes gives 144 × 10 = 1440
            // minutes, one day after the start.
            DateTime endTime = startTime.AddMinutes((logData.MeasDataArray.Count - 1) * logData.MeasIntervalMin);
            DateTime maxTime = startTime.AddMinutes(maxPowerPos * logData.MeasIntervalMin);
            // The last row's accumulated energy is used as the total, so at least one row is
            // required.
            string totalPower = ConvExpToSubUnitString(((string[])logData.MeasDataArray[logData.MeasDataArray.Count - 1])[(int)MeasureLogData.DataKind.D_WHVALUE]);

            // Both energy and peak power pass through ConvExpToSubUnitString so exponent forms
            // show with k, M, G or T.
            toolStripStatusLabel.Text = "測定期間：" + startTime.ToString("yyyy/MM/dd HH:mm")
                + " ～ " + endTime.ToString("yyyy/MM/dd HH:mm")
                + "\u3000積算電力量：" + totalPower
                + "Wh\u3000最大電力（発生日時）：" + ConvExpToSubUnitString(maxPowerStr)
                + "W (" + maxTime.ToString("yyyy/MM/dd HH:mm") + ")";
        }

        /// <summary>
        /// グラフの表示範囲とY軸スケールを初期化する<br />
        /// </summary>
        private void GraphInitialize()
        {
            if (isDataReady)
            {
                // A new log always shows its full range.
                graphStartTime = 0;
                graphEndTime = logData.MeasDataArray.Count - 1;

                double[] maxVals = new double[13];
                for (MeasureLogData.DataKind dk = MeasureLogData.DataKind.D_MIN; dk <= MeasureLogData.DataKind.D_WHVALUE; dk++)
                {
                    maxVals[(int)dk] = 0.0;
                }
                foreach (string[] row in logData.MeasDataArray)
                {
                    for (MeasureLogData.DataKind dk = MeasureLogData.DataKind.D_MIN; dk <= MeasureLogData.DataKind.D_WHVALUE; dk++)
                    {
                        // Null fields are skipped; any other field must parse as a number.
                        if (row[(int)dk] != null)
                        {
                            double val = double.Parse(row[(int)dk]);
                            if (maxVals[(int)dk] < val)
                            {
                                maxVals[(int)dk] = val;
                            }
                        }
                    }
                }
                for (MeasureLogData.DataKind dk = MeasureLogData.DataKind.D_MIN; dk <= MeasureLogData.DataKind.D_WHVALUE; dk++)
                {
                    // Each kind starts at the smallest allowed scale at or above its maximum over
                    // the whole log.
                    graphFullScale[(int)dk] = SetupYaxisScaleValue(dk, maxVals[(int)dk]);
                }
            }
            pictureBoxGraphArea.Invalidate();
        }

        /// <summary>
        /// グラフを描画する<br />
        /// </summary>
        /// <param name="g">描画先</param>
        /// <param name="target">ToWindow または ToPrinter</param>
        /// <param name="rect">描画範囲</param>
        private void DrawGraph(Graphics g, int target, Rectangle rect)
        {
            if (!isDataReady)
            {
                // With no data only the background is painted, so the mouse handlers never see a
                // layout.
                g.Clear(SystemColors.Window);
                return;
            }

            Font unitFont = new Font("MS UI Gothic", ValGraphUnitFontSize);
            Pen gridPen = new Pen(Color.FromArgb(128, 128, 128), ValGraphLineWidth[target]);
            SolidBrush blackBrush = new SolidBrush(Color.Black);

            // Sample strings set the width of one Y label column and the text height, so layout
            // follows the font and the Graphics scale.
            SizeF textSize = g.MeasureString("0.000 電", unitFont);
            int scaleWidth = (int)(textSize.Width + 0.5);
            int textHeight = (int)(textSize.Height + 0.5);
            textSize = g.MeasureString("2000/00/00W", unitFont);
            int dateWidth = (int)(textSize.Width + 0.5);

            // 表示するY軸を数える
            graphYscaleNum = 0;
            // Counts shown kinds and lists them in drawing order. The mouse handlers divide the
            // label strip by this count and index this list to find the clicked axis.
            int kindPos = 0;
            for (MeasureLogData.DataKind dk = MeasureLogData.DataKind.D_MIN; dk <= MeasureLogData.DataKind.D_WHVALUE; dk++)
            {
                if (graphIsDisp[(int)dk])
                {
                    graphYscaleNum++;
                    graphYscaleKind[kindPos++] = dk;
                }
            }

            // One label column per shown axis sits left of the plot, and two text lines are left
            // below for dates. With rect (10,10,640,260), three axes 60 wide and text 14 high, the
            // plot is x 190, width 460, height 232, and the label strip is x 10, width 180.
            graphBodyRect = rect;
            graphBodyRect.X += graphYscaleNum * scaleWidth;
            graphBodyRect.Width -= graphYscaleNum * scaleWidth;
            graphBodyRect.Height -= textHeight * 2;
            graphYscaleRect = rect;
            graphYscaleRect.Width -= graphBodyRect.Width;
            graphYscaleRect.Height -= textHeight * 2;

            // 枠と目盛り線
            g.DrawRectangle(gridPen, graphBodyRect);
            // Nine dotted lines at tenths of the height; the scale labels below sit on the same
            // tenths.
            gridPen.DashStyle = DashStyle.Dot;
            for (int wi = 1; wi <= 9; wi++)
            {
                int y = graphBodyRect.Height * wi / 10 + graphBodyRect.Top;
                g.DrawLine(gridPen, graphBodyRect.Left, y, graphBodyRect.Right, y);
            }

            int midTime = -1;
            int midX = 0;
            // A middle time line and label appear only for spans of 20 rows or more.
            if (graphEndTime - graphStartTime >= 20)
            {
                midTime = (graphEndTime - graphStartTime) / 2 + graphStartTime;
                midX = (midTime - graphStartTime) * graphBodyRect.Width / (graphEndTime - graphStartTime) + graphBodyRect.Left;
                g.DrawLine(gridPen, midX, graphBodyRect.Top, midX, graphBodyRect.Bottom);
            }

            // Y軸の目盛り
            int scaleX = rect.Left;
            for (MeasureLogData.DataKind dk = MeasureLogData.DataKind.D_MIN; dk <= MeasureLogData.DataKind.D_WHVALUE; dk++)
            {
                if (!graphIsDisp[(int)dk])
                {
                    continue;
                }
                SolidBrush lineBrush = new SolidBrush(graphLineColor[(int)dk]);
                Pen linePen = new Pen(graphLineColor[(int)dk], ValGraphLineWidth[target]);

                // Label digits come from the full scale. 1000 gives digits 2, no prefix, format F1
                // and step 100, so labels 100.0 to 900.0; 10000 gives digits 3, prefix k, F3 and
                // step 1, so 1.000 to 9.000 (kV).
                int digits = (int)Math.Log10(graphFullScale[(int)dk]) - 1;
                int subUnitIndex = digits / 3;
                string format = "F" + (3 - digits % 3).ToString("D");
                double step = Math.Pow(10.0, digits % 3);
                for (int wi = 1; wi <= 9; wi++)
                {
                    Rectangle labelRect = new Rectangle(scaleX, graphBodyRect.Bottom - graphBodyRect.Height * wi / 10 - textHeight / 2, scaleWidth, textHeight);
                    StringFormat labelFormat = new StringFormat();
                    labelFormat.Alignment = StringAlignment.Far;
                    g.DrawString((step * wi).ToString(format), unitFont, lineBrush, labelRect, labelFormat);
                    labelFormat.Dispose();
                }
                // Each axis gets a coloured vertical line at its right edge and a short base tick,
                // in the line's colour.
                g.DrawLine(linePen, scaleX + scaleWidth, graphBodyRect.Top, scaleX + scaleWidth, graphBodyRect.Bottom);
                g.DrawLine(linePen, scaleX, graphBodyRect.Bottom, scaleX + scaleWidth, graphBodyRect.Bottom);

                // 軸の名前 (縦書き) と単位
                Font verticalFont = new Font("@MS UI Gothic", ValGraphUnitFontSize);
                // The "@" font name is the Windows vertical form of the font, used with
                // DirectionVertical for the upright axis name.
                StringFormat nameFormat = new StringFormat();
                nameFormat.FormatFlags = StringFormatFlags.DirectionVertical;
                g.DrawString(ValYaxisName[(int)dk], verticalFont, lineBrush, scaleX, graphBodyRect.Top + graphBodyRect.Height / 4, nameFormat);
                Rectangle unitRect = new Rectangle(scaleX, graphBodyRect.Top, scaleWidth, textHeight);
                nameFormat.FormatFlags = 0;
                nameFormat.Alignment = StringAlignment.Far;
                // The prefix index is digits / 3, so for example a 10000 scale gives "( kV )" on a
                // voltage axis.
                string unitStr = "( " + ValYaxisSubUnit[subUnitIndex] + ValYaxisUnit[(int)dk] + " )";
                g.DrawString(unitStr, unitFont, lineBrush, unitRect, nameFormat);
                verticalFont.Dispose();
                nameFormat.Dispose();

                scaleX += scaleWidth;
                linePen.Dispose();
                lineBrush.Dispose();
            }

            // X軸の日時
            DateTime startTime = logData.MeasTopDateTime.AddMinutes(graphStartTime * logData.MeasIntervalMin);
            // Times are again derived from MeasTopDateTime plus row index times the interval.
            // Start and end labels are aligned to the plot's edges.
            string startStr = startTime.ToString("HH:mm") + "\n" + startTime.ToString("yyyy/MM/dd");
            Rectangle dateRect = new Rectangle(graphBodyRect.Left, graphBodyRect.Bottom, dateWidth, textHeight * 2);
            StringFormat dateFormat = new StringFormat();
            dateFormat.Alignment = StringAlignment.Near;
            dateFormat.LineAlignment = StringAlignment.Far;
            g.DrawString(startStr, unitFont, blackBrush, dateRect, dateFormat);

            DateTime endTime = logData.MeasTopDateTime.AddMinutes(graphEndTime * logData.MeasIntervalMin);
            string endStr = endTime.ToString("HH:mm") + "\n" + endTime.ToString("yyyy/MM/dd");
            dateRect.X = graphBodyRect.Right - dateWidth;
            dateFormat.Alignment = StringAlignment.Far;
            g.DrawString(endStr, unitFont, blackBrush, dateRect, dateFormat);

            if (midTime >= 0)
            {
                DateTime midDateTime = logData.MeasTopDateTime.AddMinutes(midTime * logData.MeasIntervalMin);
                string midStr = midDateTime.ToString("HH:mm") + "\n" + midDateTime.ToString("yyyy/MM/dd");
                dateRect.X = midX - dateWidth / 2;
                dateFormat.Alignment = StringAlignment.Center;
                g.DrawString(midStr, unitFont, blackBrush, dateRect, dateFormat);
            }
            dateFormat.Dispose();

            // グラフ線
            for (MeasureLogData.DataKind dk = MeasureLogData.DataKind.D_MIN; dk <= MeasureLogData.DataKind.D_WHVALUE; dk++)
            {
                // Second pass over the kinds: all labels above are drawn before any data line.
                if (!graphIsDisp[(int)dk])
                {
                    continue;
                }
                Pen linePen = new Pen(graphLineColor[(int)dk], ValGraphLineWidth[target]);

                // With more rows than pixels, each pixel column draws the minimum-to-maximum span
                // of its rows and joins the midpoints of neighbouring columns. With span 5000 on a
                // 500 px plot, each column covers about 10 rows.
                if (graphEndTime - graphStartTime > graphBodyRect.Width)
                {
                    // 1ドットに複数データがあるときは最小値～最大値を縦線で描く
                    bool isFirst = true;
                    // dataPos continues from the previous column's last row, so the boundary row
                    // counts in both columns.
                    int dataPos = graphStartTime;
                    Point prevMax = new Point();
                    Point prevMin = new Point();
                    Point currMax = new Point();
                    Point currMin = new Point();
                    if (graphBodyRect.Width > 0)
                    {
                        for (int x = graphBodyRect.Left; x <= graphBodyRect.Right; x++)
                        {
                            // Last row for this pixel column, in proportion across the range.
                            int dataEnd = (x - graphBodyRect.Left) * (graphEndTime - graphStartTime) / graphBodyRect.Width + graphStartTime;
                            double minVal = 1e+50;
                            double maxVal = 0.0;
                            for (int wi = dataPos; wi <= dataEnd; wi++)
                            {
                                string[] row = logData.MeasDataArray[wi] as string[];
                                double val = double.Parse(row[(int)dk]);
                                if (val < minVal)
                                {
                                    minVal = val;
                                }
                                if (val > maxVal)
                                {
                                    maxVal = val;
                                }
                            }
                            dataPos = dataEnd;

                            currMax.X = x;
                            currMin.X = x;
                            // Values map linearly from the bottom; 230 on a 1000 scale with height
                            // 232 and Bottom 242 gives y = 242 − 53.36, so 188. Points outside the
                            // plot are clamped to its edges.
                            currMin.Y = (int)(graphBodyRect.Bottom - minVal / graphFullScale[(int)dk] * graphBodyRect.Height);
                            currMax.Y = (int)(graphBodyRect.Bottom - maxVal / graphFullScale[(int)dk] * graphBodyRect.Height);
                            if (currMin.Y < graphBodyRect.Top)
                            {
                                currMin.Y = graphBodyRect.Top;
                            }
                            if (currMin.Y > graphBodyRect.Bottom)
                            {
                                currMin.Y = graphBodyRect.Bottom;
                            }
                            if (currMax.Y < graphBodyRect.Top)
                            {
                                currMax.Y = graphBodyRect.Top;
                            }
                            if (currMax.Y > graphBodyRect.Bottom)
                            {
                                currMax.Y = graphBodyRect.Bottom;
                            }

                            // The first column only sets the previous points; drawing starts from
                            // the second.
                            if (isFirst)
                            {
                                isFirst = false;
                            }
                            else
                            {
                                g.DrawLine(linePen, currMin.X, currMin.Y, currMax.X, currMax.Y);
                                g.DrawLine(linePen, prevMin.X, (prevMin.Y + prevMax.Y) / 2, currMin.X, (currMin.Y + currMax.Y) / 2);
                            }
                            prevMin = currMin;
                            prevMax = currMax;
                        }
                    }
                }
                else
                {
                    bool isFirst = true;
                    Point prevPoint = new Point();
                    Point currPoint = new Point();
                    if (graphStartTime == graphEndTime)
                    {
                        // データが1点だけのときは水平線を描く
                        string[] row = logData.MeasDataArray[graphStartTime] as string[];
                        // With a single row there is no X step, so its value is drawn as a flat
                        // line across the plot.
                        double val = double.Parse(row[(int)dk]);
                        currPoint.Y = (int)(graphBodyRect.Bottom - val / graphFullScale[(int)dk] * graphBodyRect.Height);
                        if (currPoint.Y < graphBodyRect.Top)
                        {
                            currPoint.Y = graphBodyRect.Top;
                        }
                        if (currPoint.Y > graphBodyRect.Bottom)
                        {
                            currPoint.Y = graphBodyRect.Bottom;
                        }
                        currPoint.X = graphBodyRect.Left;
                        prevPoint = currPoint;
                        prevPoint.X = graphBodyRect.Right;
                        g.DrawLine(linePen, currPoint, prevPoint);
                    }
                    else
                    {
                        // Fewer rows than pixels: one point per row, spread evenly across the
                        // width, joined by straight lines.
                        for (int wi = graphStartTime; wi <= graphEndTime; wi++)
                        {
                            string[] row = logData.MeasDataArray[wi] as string[];
                            double val = double.Parse(row[(int)dk]);
                            currPoint.X = (wi - graphStartTime) * graphBodyRect.Width / (graphEndTime - graphStartTime) + graphBodyRect.Left;
                            currPoint.Y = (int)(graphBodyRect.Bottom - val / graphFullScale[(int)dk] * graphBodyRect.Height);
                            if (currPoint.Y < graphBodyRect.Top)
                            {
                                currPoint.Y = graphBodyRect.Top;
                            }
                            if (currPoint.Y > graphBodyRect.Bottom)
                            {
                                currPoint.Y = graphBodyRect.Bottom;
                            }
                            if (isFirst)
                            {
                                isFirst = false;
                            }
                            else
                            {
                                g.DrawLine(linePen, prevPoint, currPoint);
                            }
                            prevPoint = currPoint;
                        }
                    }
                }
                linePen.Dispose();
            }

            blackBrush.Dispose();
            unitFont.Dispose();
            gridPen.Dispose();
        }

        /// <summary>
        /// 結線方式によるグラフ線選択チェックボックスのリセット<br />
        /// </summary>
        private void SetResetYaxisCheckBox()
        {
            // Hides the phase boxes a wiring type does not use. The chained assignment clears both
            // the display flag and Visible, and clearing Checked fires the shared handler, so a
            // hidden line stays off and that choice is saved on close.
            if (isDataReady)
            {
                switch (logData.MeasLineType)
                {
                    case MeasureLogData.LineType.L_1P2W:
                        checkBoxGraphDispVs.Visible = graphIsDisp[(int)MeasureLogData.DataKind.D_VSVALUE] = false;
                        checkBoxGraphDispVs.Checked = false;
                        checkBoxGraphDispVt.Visible = graphIsDisp[(int)MeasureLogData.DataKind.D_VTVALUE] = false;
                        checkBoxGraphDispVt.Checked = false;
                        checkBoxGraphDispIs.Visible = graphIsDisp[(int)MeasureLogData.DataKind.D_ISVALUE] = false;
                        checkBoxGraphDispIs.Checked = false;
                        checkBoxGraphDispIt.Visible = graphIsDisp[(int)MeasureLogData.DataKind.D_ITVALUE] = false;
                        checkBoxGraphDispIt.Checked = false;
                        return;
                    case MeasureLogData.LineType.L_1P3W:
                        checkBoxGraphDispVs.Visible = graphIsDisp[(int)MeasureLogData.DataKind.D_VSVALUE] = false;
                        checkBoxGraphDispVs.Checked = false;
                        // 1P3W and 3P3W show T and hide S; their boxes take the stored flags.
                        checkBoxGraphDispVt.Visible = true;
                        checkBoxGraphDispVt.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_VTVALUE];
                        checkBoxGraphDispIs.Visible = graphIsDisp[(int)MeasureLogData.DataKind.D_ISVALUE] = false;
                        checkBoxGraphDispIs.Checked = false;
                        checkBoxGraphDispIt.Visible = true;
                        checkBoxGraphDispIt.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_ITVALUE];
                        return;
                    case MeasureLogData.LineType.L_3P3W:
                        checkBoxGraphDispVs.Visible = graphIsDisp[(int)MeasureLogData.DataKind.D_VSVALUE] = false;
                        checkBoxGraphDispVs.Checked = false;
                        checkBoxGraphDispVt.Visible = true;
                        checkBoxGraphDispVt.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_VTVALUE];
                        checkBoxGraphDispIs.Visible = graphIsDisp[(int)MeasureLogData.DataKind.D_ISVALUE] = false;
                        checkBoxGraphDispIs.Checked = false;
                        checkBoxGraphDispIt.Visible = true;
                        checkBoxGraphDispIt.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_ITVALUE];
                        return;
                    case MeasureLogData.LineType.L_3P4W:
                        checkBoxGraphDispVs.Visible = true;
                        checkBoxGraphDispVs.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_VSVALUE];
                        checkBoxGraphDispVt.Visible = true;
                        checkBoxGraphDispVt.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_VTVALUE];
                        checkBoxGraphDispIs.Visible = true;
                        checkBoxGraphDispIs.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_ISVALUE];
                        checkBoxGraphDispIt.Visible = true;
                        checkBoxGraphDispIt.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_ITVALUE];
                        return;
                    // An unlisted wiring type leaves the boxes as they are.
                    default:
                        return;
                }
            }
            // With no data loaded, every phase box is shown with its stored flag.
            checkBoxGraphDispVs.Visible = true;
            checkBoxGraphDispVs.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_VSVALUE];
            checkBoxGraphDispVt.Visible = true;
            checkBoxGraphDispVt.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_VTVALUE];
            checkBoxGraphDispIs.Visible = true;
            checkBoxGraphDispIs.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_ISVALUE];
            checkBoxGraphDispIt.Visible = true;
            checkBoxGraphDispIt.Checked = graphIsDisp[(int)MeasureLogData.DataKind.D_ITVALUE];
        }

        #endregion

        #region util

        //*************************************
        // 補助メソッド群 (Utilメソッド)
        //*************************************

        /// <summary>
        /// 指定文字列の数値が格納用の指数表記文字列を指定単位記号付きの文字列に変換する。<br />
        /// </summary>
        /// <param name="str">変換する文字列</param>
        /// <returns>変換された文字列</returns>
        private string ConvExpToSubUnitString(string str)
        {
            // An empty string is returned as it is.
            if (str.Length <= 0)
            {
                return str;
            }

            string retStr;

            // を指数を得る。なければ変換は不要。
            int indexExpPos = str.IndexOfAny(new char[] { 'e', 'E' });
            // No 'e' or 'E' means plain notation, which is returned unchanged; a leading 'e' at
            // index 0 is treated the same way.
            if (indexExpPos <= 0)
            {
                return str;
            }

            // An exponent that does not parse leaves the text as it is.
            int exp;
            try
            {
                // 指数部だけとりだして、指数を得る。
                exp = int.Parse(str.Substring(indexExpPos + 1));
            }
            catch
            {
                return str;  // 指数を認識できなかったので変換は不要。
            }

            // 単位記号を得る。
            switch (exp)
            {
                // Exponents 3, 6, 9 and 12 swap the exponent for a prefix and keep the mantissa
                // text, so "1.234e3" becomes "1.234k".
                case 3:
                    retStr = str.Substring(0, indexExpPos) + "k";
                    break;
                case 6:
                    retStr = str.Substring(0, indexExpPos) + "M";
                    break;
                case 9:
                    retStr = str.Substring(0, indexExpPos) + "G";
                    break;
                case 12:
                    retStr = str.Substring(0, indexExpPos) + "T";
                    break;
                default:
                    // Other exponents are scaled through the table. "1.5e4" is 15000, which fits
                    // row 4 (≤ 99990), is divided by 1000 and formatted F2 as "15.00k". A mantissa
                    // text longer than five characters uses the longer-format column.
                    retStr = ConvResultValToStr(double.Parse(str), (indexExpPos > 5 ? 1 : 0), 0);
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// 数値を最大値以内で小数点以下3桁で表示するような文字列に変換して返す。<br />
        /// この変換には単位と区分設定が必要。<br />
        /// </summary>
        /// <param name="val">変換する値</param>
        /// <param name="col">単位系</param>
        /// <param name="ctyp">カレントの区分種別</param>
        /// <returns></returns>
        private string ConvResultValToStr(double val, int col, int ctyp)
        {
            // Finds the first row from ctyp whose limit holds the value, divides by that row's
            // divisor and adds its prefix. Length / 2 is the row count of the two-column table.
            for (int wi = ctyp; wi < ValConvMaxDivTable.Length / 2; wi++)
            {
                if (val <= ValConvMaxDivTable[wi, 0])
                {
                    val /= ValConvMaxDivTable[wi, 1];
                    return val.ToString(ValConvFormatTable[wi, col]) + ValConvUnitTable[wi, col];
                }
            }
            // Returned for values above the last row's limit.
            return "*INF*";
        }

        /// <summary>
        /// Yスケールに設定するべき値を返す<br />
        /// </summary>
        /// <param name="dk"></param>
        /// <param name="maxval"></param>
        /// <returns></returns>
        private double SetupYaxisScaleValue(MeasureLogData.DataKind dk, double maxval)
        {
            // Searches only this kind's allowed indexes for the first scale at or above maxval. A
            // larger value falls back to the highest allowed scale, so lines may then clip at the
            // top.
            int li = -1;
            for (int wi = ValYaxisUsableScales[(int)dk, 0]; wi <= ValYaxisUsableScales[(int)dk, 1]; wi++)
            {
                if (maxval <= ValYaxisScaleValues[wi])
                {
                    li = wi;
                    break;
                }
            }
            if (li < 0) { li = ValYaxisUsableScales[(int)dk, 1]; }
            return ValYaxisScaleValues[li];
        }

        /// <summary>
        /// X軸表示が指定Hと等しいか <br />
        /// </summary>
        /// <param name="h"></param>
        /// <returns></returns>
        private bool IsXaxisScaleHour(int h)
        {
            // h = -1 asks whether the whole log is shown; any other h asks whether the span equals
            // that many hours of rows.
            if (h < 0)
            {
                if (graphStartTime == 0 && graphEndTime == logData.MeasDataArray.Count - 1) { return true; }
            }
            else
            {
                if ((60 / logData.MeasIntervalMin) * h == graphEndTime - graphStartTime) { return true; }
            }
            return false;
        }

        /// <summary>
        /// 指定した時間幅の表示になったときのデータ数を返す<br />
        /// </summary>
        /// <param name="h"></param>
        /// <returns></returns>
        private int ConvHourScaleToDataNum(int h)
        {
            // Rows per hour use integer division, so a 7-minute interval counts 8 per hour. With
            // 5-minute data and 100 rows, 6 h gives 72 rows and is allowed, while 12 h gives 144
            // and returns -1.
            int rv = (60 / logData.MeasIntervalMin) * h;
            if (rv <= (logData.MeasDataArray.Count - 1))
            {
                return rv;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// メニューのロード状態によるリセット<br />
        /// </summary>
        private void SetResetDataMenus()
        {
            // Save, export, print and the axis menu items are usable only while a log is loaded;
            // opening works at any time.
            menuSaveAs.Enabled = isDataReady;
            menuSaveCSV.Enabled = isDataReady;
            menuPrintPreviewGraph.Enabled = isDataReady;
            menuPrintGraph.Enabled = isDataReady;
            menuPrintPreviewData.Enabled = isDataReady;
            menuPrintData.Enabled = isDataReady;
            menuStripMenuItemXaxisAll.Enabled = isDataReady;
            menuStripMenuItemYaxisAuto.Enabled = isDataReady;
        }

        #endregion

        #region const
        //*************************************
        // 定数関係
        //*************************************
        private const string ErrorDialogCaption = "ファイルエラー";

        /// <summary>
        /// Row index into ValGraphMargin and ValGraphLineWidth that picks the screen or printer
        /// values.
        /// </summary>
        private const int ToWindow = 0;
        private const int ToPrinter = 1;

        //***************************************
        private readonly string[] DataColTitle =
        {
            "No.", "時刻", "周波数", "電圧(R)", "電圧(S)", "電圧(T)",
            "電流(R)", "電流(S)", "電流(T)", "有効電力", "回生電力", "皮相電力", "力率", "積算電力", "積算時間",
        };
        //***************************************
        private readonly double[,] ValConvMaxDivTable =
        {
                { 9.999,            1 },
                { 99.99,            1 },
                { 999.9,            1 },
                { 9999.0,       1000 },
                { 99990.0,      1000 },
                { 999900.0,     1000 },
                { 9999000.0,    1000000 },
                { 99990000.0,   1000000 },
                { 999900000.0,  1000000 },
                { 9999000000.0,    1000000000 },
                { 99990000000.0,   1000000000 },
                { 999900000000.0,  1000000000 },
                { 9999000000000.0,    1000000000000 },
                { 99990000000000.0,   1000000000000 },
                { 999900000000000.0,  1000000000000 },
        };

        /// <summary>
        /// Rows match ValConvMaxDivTable; the column comes from ConvResultValToStr's col argument.
        /// </summary>
        private readonly string[,] ValConvFormatTable=
        {
                //    [0]            [1]
                { "F3", "F5" },  // "Hz", ""
                { "F2", "F4" },  // "Hz", ""
                { "F1", "F3" },  // "Hz", ""
                { "F3", "F5" },  // "Hz", "k"
                { "F2", "F4" },  // "Hz", "k"
                { "F1", "F3" },  // "Hz", "k"
                { "F3", "F5" },  // "Hz", "M"
                { "F2", "F4" },  // "Hz", "M"
                { "F1", "F3" },  // "Hz", "M"
                { "F3", "F5" },  // "Hz", "G"
                { "F2", "F4" },  // "Hz", "G"
                { "F1", "F3" },  // "Hz", "G"
                { "F3", "F5" },  // "Hz", "T"
                { "F2", "F4" },  // "Hz", "T"
                { "F1", "F3" },  // "Hz", "T"
        };

        /// <summary>
        /// Prefix appended after dividing by the matching ValConvMaxDivTable row.
        /// </summary>
        private readonly string[,] ValConvUnitTable=
        {
                //    [0]     [1]
                { "", "" },  // "Hz", ""
                { "", "" },   // "Hz", ""
                { "", "" },   // "Hz", ""
                { "k", "k" },  // "Hz", "k"
                { "k", "k" },   // "Hz", "k"
                { "k", "k" },   // "Hz", "k"
                { "M", "M" },  // "Hz", "M"
                { "M", "M" },   // "Hz", "M"
                { "M", "M" },   // "Hz", "M"
                { "G", "G" },    // "Hz", "G"
                { "G", "G" },    // "Hz", "G"
                { "G", "G" },    // "Hz", "G"
                { "T", "T" },    // "Hz", "T"
                { "T", "T" },    // "Hz", "T"
                { "T", "T" },    // "Hz", "T"
        };


        //***************************************
        private readonly string[] ValYaxisName =
        {
            "周波数", "電圧Ｒ", "電圧Ｓ", "電圧Ｔ", "電流Ｒ", "電流Ｓ", "電流Ｔ",
            "有効電力", "回生電力", "皮相電力", "力率", "積算電力"
        };
        /// <summary>
        /// Indexed by DataKind, in the same order as ValYaxisName.
        /// </summary>
        private readonly string[] ValYaxisUnit =
        {
            "Hz", "V", "V", "V", "A", "A", "A", "W", "W", "VA", "%", "Wh"
        };
        /// <summary>
        /// Indexed by the full scale's digit count divided by 3; the scale table reaches indexes 0
        /// to 4.
        /// </summary>
        private readonly string[] ValYaxisSubUnit =
        {
            "", "k", "M", "G", "T", "", "", "",
        };
        /// <summary>
        /// Templates for the three Y-axis menu texts; "％％" is replaced by the axis name.
        /// </summary>
        private readonly string[] ValYaxisContextMenu =
        {
            "％％のY軸を自動調整する",
            "％％のY軸スケール変更",
            "％％のライン色を設定...",
        };
        /// <summary>
        /// Same index as ValYaxisScaleValues; the manual scale menu shows these names with the axis
        /// unit.
        /// </summary>
        private readonly string[] ValYaxisScaleNames ={
            "10.000", "100.00", "1000.0",
            "10.000k", "100.00k", "1000.0k",
            "10.000M", "100.00M", "1000.0M",
            "10.000G", "100.00G", "1000.0G",
            "10.000T", "100.00T", "1000.0T"
        };
        /// <summary>
        /// The allowed Y full scales, powers of ten from 10 to 10^15.
        /// </summary>
        private readonly double[] ValYaxisScaleValues ={
            10.0, 100.0, 1000.0,
            10000.0, 100000.0, 1000000.0,
            10000000.0, 100000000.0, 1000000000.0,
            10000000000.0, 100000000000.0, 1000000000000.0,
            10000000000000.0, 100000000000000.0, 1000000000000000.0,
        };
        /// <summary>
        /// One row per DataKind holding the first and last allowed index into ValYaxisScaleValues.
        /// </summary>
        private readonly int[,] ValYaxisUsableScales = {
            { 1, 1 },   //  MeasureLogData.DataKind.D_FREQ
            { 0, 14 },  //  MeasureLogData.DataKind.D_VRVALUE
            { 0, 14 },  //  MeasureLogData.DataKind.D_VSVALUE
            { 0, 14 },  //  MeasureLogData.DataKind.D_VTVALUE
            { 0, 14 },  //  MeasureLogData.DataKind.D_IRVALUE
            { 0, 14 },  //  MeasureLogData.DataKind.D_ISVALUE
            { 0, 14 },  //  MeasureLogData.DataKind.D_ITVALUE
            { 0, 14 },  //  MeasureLogData.DataKind.D_POWVALUE
            { 0, 14 },  //  MeasureLogData.DataKind.D_RGVALUE
            { 0, 14 },  //  MeasureLogData.DataKind.D_VAVALUE
            { 1, 1 },   //  MeasureLogData.DataKind.D_PFVALUE
            { 0, 14 }   //  MeasureLogData.DataKind.D_WHVALUE
        };

        /// <summary>
        /// Indexed [target, 0 for X and 1 for Y]; screen 10 px, printer none.
        /// </summary>
        private readonly int[,] ValGraphMargin = { { 10, 10 }, { 0, 0 } };
        private readonly int[] ValGraphLineWidth = { 1, 1 };
        /// <summary>
        /// The unit font size used both for measuring the layout and for all graph labels.
        /// </summary>
        private readonly float ValGraphUnitFontSize = 10.0f;

        #endregion

        #region var

        //*************************************
        // 初期値保存値
        //*************************************
        private Size iniSplitSaveSize;
        /// <summary>
        /// Orientation restored in Shown and switched by the split menu.
        /// </summary>
        private Orientation iniSplitSaveOrientaion;
        /// <summary>
        /// Saved splitter distances for each orientation, measured against iniSplitSaveSize.
        /// </summary>
        private int iniSplitSaveDistH;
        private int iniSplitSaveDistV;
        /// <summary>
        /// 0×0 marks a maximized window.
        /// </summary>
        private Size iniFormSize;
        private Point iniFormPos;
        private string iniOpenFilePath;
        /// <summary>
        /// The custom colour table shared by every colour dialog, or null when none is stored.
        /// </summary>
        private int[] customColors;
        private Color[] graphLineColor;           // それぞれのグラフ線の色
        private Boolean[] graphIsDisp;            // グラフ線を表示するかどうか

        //***************************************
        /// <summary>
        /// SplitContainer を操作していないとき( true )になるフラグ<br></br>
        /// (最初から操作していないと見なすため  true で初期化)<br></br>
        /// </summary>
        private bool isNowModifySplitBar = true;
        /// <summary>
        /// オープン済みのファイル名<br></br>
        /// (閉じたときの名称がフォームタイトルに使用されるため、
        ///  フルパスではなくファイル名だけを保存)<br></br>
        /// </summary>
        private string currOpenFileName;
        // データファイルを開いていて、使用できる状態かどうか
        private bool isDataReady;
        // ログデータ配列
        private MeasureLogData logData;

        //***************************************
        // グラフ描画に関する変数
        private Rectangle graphBodyRect;  // グラフ本体の範囲
        /// <summary>
        /// Filled by DrawGraph and read by the mouse handlers to find the clicked axis.
        /// </summary>
        private Rectangle graphYscaleRect; // Y軸目盛りの範囲
        /// <summary>
        /// Number of axes shown in the last draw; the label strip is divided by it.
        /// </summary>
        private int graphYscaleNum;       // 表示されてるY軸の数
        /// <summary>
        /// Shown kinds in drawing order; only the first graphYscaleNum entries are current.
        /// </summary>
        private MeasureLogData.DataKind[] graphYscaleKind;  // それぞれの表示されたY軸の種類
        /// <summary>
        /// Per-kind value drawn at the top of the plot; lines are scaled by it.
        /// </summary>
        private double[] graphFullScale;   // Y軸ごとのフルスケール
        /// <summary>
        /// Row indexes, not times: the first and last log rows in the plot.
        /// </summary>
        private int graphStartTime;       // グラフの開始時刻
        private int graphEndTime;         // グラフの終了時刻
        /// <summary>
        /// 0 idle, 1 panning, 2 selecting a zoom range.
        /// </summary>
        private int graphMouseStatus;     // マウスイベント発生状態
        private int graphMouseStartPos;   // マウスイベントの開始位置
        private int graphMouseCurrPos;    // マウスイベントの現在位置 (負の値はフラグ)
        /// <summary>
        /// Range at the pan's start, so each move is computed from a fixed origin.
        /// </summary>
        private int graphMoveStartStartTime;	// グラフの移動操作を始める前のグラフの開始時刻
        private int graphMoveStartEndTime;	// グラフの移動操作を始める前のグラフの終了時刻
        /// <summary>
        /// Set by a right press on an axis area and cleared when MouseUp opens the menu.
        /// </summary>
        private Boolean graphNowContext;  // コンテキストメニューを起動中かどうか
        private int graphContextKind;     // 起動しているコンテキストメニューの種類

        /// <summary>
        /// X position of the right press, used again when a Y-axis menu item is chosen.
        /// </summary>
        private int graphContextPosX;     // コンテキストメニューを起動したX座標
        /// <summary>
        /// Next table row to print; reset in BeginPrint and advanced across pages.
        /// </summary>
        private int numericPrintPosition = 0;

        #endregion
    }
}
