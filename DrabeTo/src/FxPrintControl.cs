/*
 * Lays out a list of FxPrintExportData records as a bordered table on printed pages, or writes
 * them as delimited text through a TextWriter. FxPrintControl runs the print dialog, the page
 * setup dialog and the preview around one PrintDocument, and passes that document's BeginPrint and
 * PrintPage events on through BeforePrintDocument and BeginPrintDocument. The static
 * PrintOrExportData draws one sheet per call and keeps its paging position in static fields
 * between calls, so InitializeValues must reset that state before each run. On the first sheet of
 * a run, InitializeTitles measures the columns once and splits them across several sheets when
 * they are too wide for one. ExportDialog asks for a CSV path, and PrintOrExportData writes to its
 * writer when it gets no page event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Globalization;

namespace DrabeTo
{
    /// <summary>
    /// Class to handle the printing and exporting of the tab TabPageFxOptions
    /// </summary>
    public class FxPrintControl : System.ComponentModel.Component
    {
        /// <summary>
        /// The one document shared by the print dialog and the preview; its handlers are attached
        /// in InitializeComponent and detached in Dispose.
        /// </summary>
        System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        /// <summary>
        /// Parent window for every dialog and for the error message box this component shows.
        /// </summary>
        System.Windows.Forms.IWin32Window owner;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Gets the form owner.
        /// </summary>
        /// <value>The owner.</value>
        private System.Windows.Forms.IWin32Window Owner
        {
            get { return owner; }
        }

        /// <summary>
        /// Padding added to each measured column width in the graphics' page units; cell drawing
        /// insets the text by 6 and takes this amount off again for header text.
        /// </summary>
        private const int incW = 13;
        /// <summary>
        /// Padding added to each measured text height; the header text rectangle removes it again,
        /// leaving a 3 unit top inset.
        /// </summary>
        private const int incH = 7;

        /// <summary>
        /// Initializes a new instance of the <see cref="FxPrintControl"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public FxPrintControl(System.Windows.Forms.IWin32Window owner)
        {
            // Creates the document and dialogs and attaches the document handlers, so
            // PrintDocument can be called right after construction.
            this.InitializeComponent();
            this.owner = owner;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.ComponentModel.Component"></see> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handlers are detached before the document is disposed, so the document keeps
                // no delegates pointing back at this component.
                if (printDocument != null)
                {
                    printDocument.BeginPrint -= new PrintEventHandler(printDocument_BeginPrint);
                    printDocument.PrintPage -= new PrintPageEventHandler(printDocument_PrintPage);
                    printDocument.Dispose();
                }
                if (printDialog != null)
                    printDialog.Dispose();
                if (pageSetupDialog != null)
                    pageSetupDialog.Dispose();
                if (printPreviewDialog != null)
                    printPreviewDialog.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inits the controls values
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FxPrintControl));
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            // 
            // printDocument
            // 
            this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Location = new System.Drawing.Point(142, 17);
            this.printPreviewDialog.MinimumSize = new System.Drawing.Size(375, 250);
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.TransparencyKey = System.Drawing.Color.Empty;
            this.printPreviewDialog.Visible = false;
            // 
            // pageSetupDialog
            // 
            this.pageSetupDialog.ShowNetwork = false;
            this.pageSetupDialog.ShowHelp = false;
            this.pageSetupDialog.PageSettings = new System.Drawing.Printing.PageSettings();
            this.pageSetupDialog.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
            this.printDialog.AllowSomePages = false;
            this.printDialog.ShowHelp = false;
        }

        /// <summary>
        /// print the data
        /// </summary>
        public void PrintDocument()
        {
            // Each dialog in turn overwrites this result; a Cancel at any step ends the method
            // without printing or previewing.
            DialogResult result = DialogResult.OK;
            try
            {
                // Seeds the print dialog from the page setup dialog, so settings chosen in an
                // earlier run carry over; the first run uses the fresh settings objects made in
                // InitializeComponent.
                this.printDocument.DefaultPageSettings = this.pageSetupDialog.PageSettings;
                this.printDocument.PrinterSettings = this.pageSetupDialog.PrinterSettings;
                this.printDialog.Document = this.printDocument;
                result = printDialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    // Chained assignment: the printer picked by the user becomes both the page
                    // setup dialog's printer and the printer of the document's default page
                    // settings, so page setup next offers that printer's paper options.
                    this.printDocument.DefaultPageSettings.PrinterSettings = this.pageSetupDialog.PrinterSettings = this.printDialog.PrinterSettings;
                    // Replaces the page setup's page settings with the chosen printer's defaults,
                    // so margins or orientation from an earlier page setup do not carry into this
                    // step.
                    this.pageSetupDialog.PageSettings = this.printDialog.PrinterSettings.DefaultPageSettings;
                    // Printing to a file skips page setup and preview and prints at once with the
                    // settings taken from the print dialog.
                    if (printDialog.PrintToFile)
                    {
                        this.printDocument.Print();
                    }
                    else
                    {
                        // For a real printer the user sees page setup next, and then the preview
                        // window, where printing is started from the preview toolbar.
                        result = this.pageSetupDialog.ShowDialog(owner);
                        if (result == DialogResult.OK)
                        {
                            // The name comes from the current time in the current culture's
                            // format. The slash, the colon and the culture's own date and time
                            // separators are all replaced by '-', so the name holds none of those
                            // characters.
                            string docName = "report_" + DateTime.Now.ToString();
                            docName = docName.Replace('/', '-');
                            docName = docName.Replace(':', '-');
                            docName = docName.Replace(CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator, "-");
                            docName = docName.Replace(CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, "-");
                            this.printDocument.DocumentName = docName;
                            // The settings are applied again because the user may have changed
                            // them in the page setup dialog just shown.
                            this.printDocument.DefaultPageSettings = this.pageSetupDialog.PageSettings;
                            this.printDocument.PrinterSettings = this.pageSetupDialog.PrinterSettings;
                            this.printPreviewDialog.Document = this.printDocument;
                            // The preview renders its pages by raising the document's BeginPrint
                            // and PrintPage events, so the same handlers and the same static
                            // paging state serve both preview and printing.
                            printPreviewDialog.ShowDialog(owner);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown by the calls in this method is shown to the user as a
                // message box and is not rethrown.
                MessageBox.Show(owner, ex.Message);
            }
        }

        /// <summary>
        /// Called before printing.
        /// </summary>
        public event PrintEventHandler BeforePrintDocument;
        /// <summary>
        /// Called when printing the document.
        /// </summary>
        public event PrintPageEventHandler BeginPrintDocument;

        /// <summary>
        /// Handles the PrintPage event of the printDocument control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Drawing.Printing.PrintPageEventArgs"/> instance containing the event data.</param>
        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // With no subscriber nothing is drawn and HasMorePages stays false, so the document
            // ends after one blank page.
            if (this.BeginPrintDocument != null)
            {
                // Mono's libgdiplus places text in the device's unit, points on a printer: there the page is laid out in points.
                PrintPageEventArgs p = e;
                // Applies only to real printing on Unix; preview output and other platforms keep
                // the default unit and bounds in hundredths of an inch.
                if (!printDocument.PrintController.IsPreview && Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    // Only the margin and page bounds are converted to points; the page settings
                    // are passed on unchanged.
                    p = new PrintPageEventArgs(e.Graphics, Points(e.MarginBounds), Points(e.PageBounds), e.PageSettings);
                }
                this.BeginPrintDocument(this, p);
                // On Unix p is a new event object, so the subscriber's HasMorePages has to be
                // copied back, or the document would stop after the first page; when p is e the
                // copy changes nothing.
                e.HasMorePages = p.HasMorePages;
            }
        }

        /// <summary>
        /// Converts a rectangle from hundredths of an inch, the unit of the print bounds, to points
        /// at 72 per inch, multiplying by 72 before dividing by 100 with integer truncation: an 850
        /// x 1100 page becomes 612 x 792, and a 100 margin becomes 72.
        /// </summary>
        static Rectangle Points(Rectangle r) { return new Rectangle(r.X * 72 / 100, r.Y * 72 / 100, r.Width * 72 / 100, r.Height * 72 / 100); }

        /// <summary>
        /// Handles the BeginPrint event of the printDocument control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Drawing.Printing.PrintEventArgs"/> instance containing the event data.</param>
        private void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Raised once at the start of every print or preview run, before the first PrintPage.
            if (this.BeforePrintDocument != null)
            {
                this.BeforePrintDocument(this, e);
            }
        }

        /// <summary>
        /// shows a saveas dialog for the user.
        /// </summary>
        /// <returns><code>string</code> that represents the path returned by the dialog</returns>
        public static string ExportDialog()
        {
            // Stays empty when the user cancels the dialog, so callers can test for an empty
            // string to detect a cancel.
            string path = "";
            using (SaveFileDialog sdlg = new SaveFileDialog())
            {
                sdlg.AddExtension = true;
                sdlg.CheckFileExists = false;
                sdlg.CheckPathExists = true;
                sdlg.CreatePrompt = false;
                // With AddExtension set, a file name typed without an extension gets ".csv"
                // appended; FilterIndex 1 preselects the CSV filter, since the index is one-based.
                sdlg.DefaultExt = "csv";
                sdlg.Filter = "Comma separated values (CSV)|*.csv|All Files (*.*)|*.*";
                sdlg.DereferenceLinks = true;
                sdlg.FilterIndex = 1;
                // Asks before replacing an existing file; RestoreDirectory puts the process's
                // current directory back after the dialog closes.
                sdlg.OverwritePrompt = true;
                sdlg.RestoreDirectory = true;
                sdlg.ShowHelp = false;
                sdlg.Title = Languages.Language.Messages["LBL_EXPORT_GROUPS"];
                sdlg.ValidateNames = true;
                // Shown with no owner window, unlike the print dialogs, which use the control's
                // owner.
                if (sdlg.ShowDialog() == DialogResult.OK)
                {
                    path = sdlg.FileName;
                }
            }
            return path;
        }

        /// <summary>
        /// Index of the last column page, so a run has columnsPages + 1 column pages; 0 means all
        /// columns fit across one sheet. currentIndexPerPage below holds, for each column page, the
        /// next record to print.
        /// </summary>
        private static int columnsPages = 0;
        /// <summary>
        /// Stores the current offset index for each page
        /// </summary>
        static Dictionary<int, int> currentIndexPerPage = new Dictionary<int, int>();
        /// <summary>
        /// Column page that the next sheet prints; it moves on after each sheet and wraps back to 0
        /// after the last one.
        /// </summary>
        private static int columnsPageIndex = 0;
        /// <summary>
        /// Inits the saved values
        /// </summary>
        internal static void InitializeValues()
        {
            // Must run before each print run: InitializeTitles adds keys with Dictionary.Add,
            // which throws on a key left over from an earlier run, and a null titles list is what
            // makes PrintOrExportData measure the columns again.
            currentIndexPerPage = new Dictionary<int, int>();
            // Reset here because InitializeTitles only ever raises this value.
            maxHeightInPage = 0;
            columnsPageIndex = 0;
            columnsPages = 0;
            titles = null;
        }

        /// <summary>
        /// Column layout for the current run; stays null until the first sheet is drawn.
        /// </summary>
        private static List<TitlePrint> titles;
        /// <summary>
        /// Tallest measured header or cell plus incH, across all columns; the header and every data
        /// row are drawn at this one height.
        /// </summary>
        private static int maxHeightInPage;

        /// <summary>
        /// Quotes a field only when it contains the separator, a double quote, CR or LF, and
        /// doubles any quotes inside it. With ";" as separator, x;y becomes "x;y" and a"b becomes
        /// "a""b". Null and plain values are returned unchanged, and concatenation writes null as
        /// nothing.
        /// </summary>
        private static string CsvField(string value, string separator)
        {
            if (value == null || (value.IndexOf(separator, StringComparison.Ordinal) < 0 && value.IndexOf('"') < 0 && value.IndexOf('\r') < 0 && value.IndexOf('\n') < 0))
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Inits the titles.
        /// </summary>
        /// <param name="g">The graphics</param>
        /// <param name="marginBounds">The page margins</param>
        /// <param name="fontData">The data font</param>
        /// <param name="fontTitle">The title font</param>
        /// <param name="dataToExport">The exported data</param>
        /// <param name="isGroup">to identify whether the printing is per group</param>
        private static void InitializeTitles(Graphics g, Rectangle marginBounds, Font fontData, Font fontTitle, List<FxPrintExportData> dataToExport,bool isGroup)
        {
            // Headers are listed in the order of the field indexes 0 to 14 used by the switch
            // statements; the group header is present only when printing by group.
            List<string> theTitles = new List<string>();
            if(isGroup)
                theTitles.Add(Languages.Language.Messages["LBL_GROUP"]);
            theTitles.Add(Languages.Language.Messages["LBL_SHOP"]);
            theTitles.Add(Languages.Language.Messages["LBL_ADDRESS"]);
            theTitles.Add(Languages.Language.Messages["LBL_CITY"]);
            theTitles.Add(Languages.Language.Messages["LBL_ZIP"]);
            theTitles.Add(Languages.Language.Messages["LBL_STATE"]);
            theTitles.Add(Languages.Language.Messages["LBL_COUNTRY"]);
            theTitles.Add(Languages.Language.Messages["LBL_COMMENTS"]);
            theTitles.Add(Languages.Language.Messages["LBL_UNIT"]);
            theTitles.Add(Languages.Language.Messages["LBL_USERNAME"]);
            theTitles.Add(Languages.Language.Messages["LBL_SERVER"]);
            theTitles.Add(Languages.Language.Messages["LBL_DEFAULT"]);
            theTitles.Add(Languages.Language.Messages["LBL_FORMULA"]);
            theTitles.Add(Languages.Language.Messages["LBL_LOCATION"]);
            theTitles.Add(Languages.Language.Messages["LBL_UNITTYPE"]);
            titles = new List<TitlePrint>();
            columnsPages = 0;
            int x = marginBounds.Left;
            int titleIndex = 0;
            // Without a group column the index starts at 1, so every remaining column keeps the
            // same index it has with groups, and the switches still pick the matching field.
            if (!isGroup)
                titleIndex++;
            // Values are measured with text wrapped at this width, and no column ends up wider
            // than this.
            int maxWidthGlobal = 200;
            foreach (string title in theTitles)
            {
                // Width and height begin from the header text in the title font plus the padding.
                int titleWidth = (int)g.MeasureString(title, fontTitle).Width + incW;
                int titleHeight = (int)g.MeasureString(title, fontTitle).Height + incH;
                foreach (FxPrintExportData fxData in dataToExport)
                {
                    Size dataSize= Size.Empty;
                    // Measures this column's value in every record, wrapped at 200 units. Index
                    // 11, the yes/no column, has no case, so only its header sets its size.
                    switch (titleIndex)
                    {
                        case 0:dataSize= g.MeasureString(fxData.GroupName, fontData, maxWidthGlobal).ToSize();break;
                        case 1:dataSize=g.MeasureString(fxData.ShopName, fontData, maxWidthGlobal).ToSize();break;
                        case 2:dataSize=g.MeasureString(fxData.ShopAddress, fontData, maxWidthGlobal).ToSize();break;
                        case 3:dataSize=g.MeasureString(fxData.ShopCity, fontData, maxWidthGlobal).ToSize();break;
                        case 4:dataSize=g.MeasureString(fxData.ShopPostalCode, fontData, maxWidthGlobal).ToSize();break;
                        case 5:dataSize=g.MeasureString(fxData.ShopState, fontData, maxWidthGlobal).ToSize();break;
                        case 6:dataSize=g.MeasureString(fxData.ShopCountry, fontData, maxWidthGlobal).ToSize();break;
                        case 7:dataSize=g.MeasureString(fxData.ShopComment, fontData, maxWidthGlobal).ToSize();break;
                        case 8:dataSize=g.MeasureString(fxData.UnitName, fontData, maxWidthGlobal).ToSize();break;
                        case 9:dataSize=g.MeasureString(fxData.UserName, fontData, maxWidthGlobal).ToSize();break;
                        case 10: dataSize = g.MeasureString(fxData.IpAddress, fontData, maxWidthGlobal).ToSize(); break;
                        case 12: dataSize = g.MeasureString(fxData.Formula, fontData, maxWidthGlobal).ToSize(); break;
                        case 13: dataSize = g.MeasureString(fxData.Location, fontData, maxWidthGlobal).ToSize(); break;
                        case 14: dataSize = g.MeasureString(fxData.UnitType, fontData, maxWidthGlobal).ToSize(); break;
                    }
                    // Example: a header 60 wide and a longest value 150 wide give max(163, 73) =
                    // 163; a value 230 wide would give 243, which the cap below cuts to 200.
                    titleWidth = Math.Max(dataSize.Width + incW, titleWidth);
                    titleHeight = Math.Max(dataSize.Height + incH, titleHeight);
                }
                titleWidth = Math.Min(maxWidthGlobal, titleWidth);
                // A column that would cross the right margin starts a new column page at the left
                // margin. Example: with margins 100 to 750 and widths 200, 200, 200 and 120, the
                // first three sit at x 100, 300 and 500, and the fourth (700 + 120 > 750) goes on
                // column page 1 at x 100.
                if (x + titleWidth > marginBounds.Right)
                {
                    columnsPages++;
                    x = marginBounds.Left;
                }
                // Kept as one height over all columns and column pages, so rows line up at the
                // same y on every sheet.
                maxHeightInPage = Math.Max(maxHeightInPage, titleHeight);
                titles.Add(new TitlePrint(title, columnsPages, titleWidth, x, titleIndex, titleIndex == 0));
                x += titleWidth;
                titleIndex++;
            }
            // One row cursor per column page, each starting at the first record.
            for (int i = 0; i <= columnsPages; i++)
            {
                currentIndexPerPage.Add(i, 0);
            }
        }

        /// <summary>
        /// Prints or export the grid data 
        /// </summary>
        /// <param name="e">The <see cref="System.Drawing.Printing.PrintPageEventArgs"/> instance containing the event data.</param>
        /// <param name="writer">The writer.</param>
        /// <param name="dataToExport">The grid data to export.</param>
        /// <param name="isGroup">to identify whether the printing is per group</param>
        internal static void PrintOrExportData(System.Drawing.Printing.PrintPageEventArgs e, System.IO.TextWriter writer, List<FxPrintExportData> dataToExport,bool isGroup)
        {
            // A null event argument selects the CSV export path, which uses writer instead of a
            // Graphics.
            if (e != null)
            {
                Graphics g = e.Graphics;
                int x = e.MarginBounds.X;
                int y = e.MarginBounds.Y;
                int left = e.MarginBounds.Left;
                int right = e.MarginBounds.Right;
                int top = e.MarginBounds.Top;
                int bottom = e.MarginBounds.Bottom;

                int titleHeight = 0;
                int rowHeight = 0;
                // The fonts and the string format are created for each sheet and disposed in the
                // nested finally blocks, innermost first.
                Font fontTitle = new Font(System.Drawing.FontFamily.GenericSerif, 10, FontStyle.Bold);
                try
                {
                    Font fontGrid = new Font(System.Drawing.FontFamily.GenericSerif, 9, FontStyle.Regular);
                    try
                    {
                        StringFormat format = new StringFormat();
                        try
                        {
                            format.LineAlignment = StringAlignment.Center;
                            format.Alignment = StringAlignment.Near;
                            format.Trimming = StringTrimming.EllipsisCharacter;
                            // Headers are drawn on a single line, centred vertically, with an
                            // ellipsis where they do not fit.
                            format.FormatFlags = format.FormatFlags | StringFormatFlags.NoWrap;
                            // Columns are measured only on the first sheet of a run, using that
                            // sheet's Graphics and margins; later sheets reuse the same layout.
                            if (titles == null)
                                InitializeTitles(g, e.MarginBounds, fontGrid, fontTitle, dataToExport, isGroup);
                            if (titleHeight == 0)
                            {
                                titleHeight = (int)g.MeasureString("Measure", fontGrid).Height + 1;
                            }
                            if (rowHeight == 0)
                            {
                                rowHeight = (int)g.MeasureString("Measure", fontTitle).Height + 1;
                            }
                            // Each sheet starts with the gray, black-bordered header cells of the
                            // current column page at the top margin.
                            foreach (TitlePrint title in titles)
                            {
                                if (columnsPageIndex == title.Page)
                                {
                                    e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(title.XPos, y, title.Width, maxHeightInPage));
                                    e.Graphics.DrawRectangle(System.Drawing.Pens.Black, new System.Drawing.Rectangle(title.XPos, y, title.Width, maxHeightInPage));
                                    e.Graphics.DrawString(title.Title, fontTitle, System.Drawing.Brushes.Black, new Rectangle(title.XPos + 6, y + 3, title.Width - incW + 1, maxHeightInPage - incH + 1), format);
                                }
                            }
                            y += maxHeightInPage;
                            // The XOR clears the NoWrap flag set above, so cell text may wrap
                            // within the row height, still trimmed with an ellipsis.
                            format.FormatFlags = format.FormatFlags ^ StringFormatFlags.NoWrap;
                            // Each column page has its own cursor, so the records printed with the
                            // first columns are printed again with the next columns on a later
                            // sheet.
                            while (currentIndexPerPage[columnsPageIndex] < dataToExport.Count)
                            {
                                FxPrintExportData data = dataToExport[currentIndexPerPage[columnsPageIndex]];
                                // The check comes before drawing: if the next row would cross the
                                // bottom margin, the sheet ends. The next sheet moves to the next
                                // column page, or wraps to 0 after the last one. With two column
                                // pages, sheets therefore run: rows 1..n with columns A, rows 1..n
                                // with columns B, rows n+1.. with columns A, and so on.
                                if (y + maxHeightInPage > e.MarginBounds.Bottom)
                                {
                                    if (columnsPageIndex < columnsPages)
                                    {
                                        columnsPageIndex++;
                                    }
                                    else
                                        columnsPageIndex = 0;
                                    // Returning here leaves this column page's cursor on the
                                    // record that did not fit, so that record opens the next sheet
                                    // for this column page.
                                    e.HasMorePages = true;
                                    return;
                                }

                                foreach (TitlePrint title in titles)
                                {
                                    if (title.Page == columnsPageIndex)
                                    {
                                        e.Graphics.DrawRectangle(Pens.Black, new Rectangle(title.XPos, y, title.Width, maxHeightInPage));
                                        string info = "";
                                        // title.Index already carries the group offset.
                                        switch (title.Index)
                                        {
                                            // Index 0 exists only when printing by group, since
                                            // InitializeTitles starts at 1 otherwise.
                                            case 0: info = data.GroupName; break;
                                            case 1: info = data.ShopName; break;
                                            case 2: info = data.ShopAddress; break;
                                            case 3: info = data.ShopCity; break;
                                            case 4: info = data.ShopPostalCode; break;
                                            case 5: info = data.ShopState; break;
                                            case 6: info = data.ShopCountry; break;
                                            case 7: info = data.ShopComment; break;
                                            case 8: info = data.UnitName; break;
                                            case 9: info = data.UserName; break;
                                            case 10: info = data.IpAddress; break;
                                            // The boolean is printed as the localized yes or no
                                            // text.
                                            case 11: info = (data.IsPrimaryAddress) ? Languages.Language.Messages["LBL_YES"] : Languages.Language.Messages["LBL_NO"]; break;
                                            case 12: info = data.Formula; break;
                                            case 13: info = data.Location; break;
                                            case 14: info = data.UnitType; break;
                                        }
                                        // Cell text is inset 6 right and 3 down inside its
                                        // bordered cell.
                                        e.Graphics.DrawString(info, fontGrid, Brushes.Black, new Rectangle(title.XPos + 6, y + 3, title.Width, maxHeightInPage), format);
                                    }
                                }
                                y += maxHeightInPage;
                                // The cursor moves only after the whole row has been drawn, so a
                                // sheet break never splits a record.
                                currentIndexPerPage[columnsPageIndex]++;
                            }
                            // All records of this column page are printed. If more column pages
                            // remain, the next sheet prints them; after the last, the index wraps
                            // to 0 and HasMorePages is left false, which ends the job.
                            if (columnsPageIndex < columnsPages)
                            {
                                columnsPageIndex++;
                                e.HasMorePages = true;
                            }
                            else
                                columnsPageIndex = 0;
                        }
                        finally
                        {
                            if (format != null)
                                format.Dispose();
                        }
                    }
                    finally
                    {
                        if (fontGrid != null)
                            fontGrid.Dispose();
                    }
                }
                finally
                {
                    if (fontTitle != null)
                        fontTitle.Dispose();
                }
            }
            else
            {
                // The culture list separator is used instead of a fixed comma, so spreadsheet
                // programs set to the same culture split the columns. Field values holding the
                // separator, a quote or a line break are written in quotes.
                string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                // The header always lists all 15 columns, including the group, whatever the value
                // of isGroup; header texts are written without quoting.
                writer.WriteLine(Languages.Language.Messages["LBL_GROUP"] + separator + Languages.Language.Messages["LBL_SHOP"] + separator + Languages.Language.Messages["LBL_ADDRESS"] + separator + Languages.Language.Messages["LBL_CITY"] + separator + Languages.Language.Messages["LBL_ZIP"] + separator + Languages.Language.Messages["LBL_STATE"] + separator + Languages.Language.Messages["LBL_COUNTRY"] + separator + Languages.Language.Messages["LBL_COMMENTS"] + separator + Languages.Language.Messages["LBL_UNIT"] + separator + Languages.Language.Messages["LBL_USERNAME"] + separator +Languages.Language.Messages["LBL_SERVER"] + separator +Languages.Language.Messages["LBL_DEFAULT"] + separator +Languages.Language.Messages["LBL_FORMULA"] + separator +Languages.Language.Messages["LBL_LOCATION"] + separator +Languages.Language.Messages["LBL_UNITTYPE"] + separator);
                foreach (FxPrintExportData data in dataToExport)
                {
                    // One line per record, fields in header order; the yes/no text is written as
                    // it is, without passing through CsvField.
                    writer.WriteLine(CsvField(data.GroupName, separator) + separator +
                                    CsvField(data.ShopName, separator) + separator +
                                    CsvField(data.ShopAddress, separator) + separator +
                                    CsvField(data.ShopCity, separator) + separator +
                                    CsvField(data.ShopPostalCode, separator) + separator +
                                    CsvField(data.ShopState, separator) + separator +
                                    CsvField(data.ShopCountry, separator) + separator +
                                    CsvField(data.ShopComment, separator) + separator +
                                    CsvField(data.UnitName, separator) + separator +
                                    CsvField(data.UserName, separator) + separator +
                                    CsvField(data.IpAddress, separator) + separator +
                                    ((data.IsPrimaryAddress) ? Languages.Language.Messages["LBL_YES"] : Languages.Language.Messages["LBL_NO"])
                                    + separator + CsvField(data.Formula, separator) + separator + CsvField(data.Location, separator) + separator + CsvField(data.UnitType, separator));
                }
            }
        }

    }

    /// <summary>
    /// Holds the values of one table row, read by both the printed table and the CSV writer. The
    /// constructor stores localName as ShopName and shopProvince as ShopState, and nothing in the
    /// class changes a value after construction.
    /// </summary>
    class FxPrintExportData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FxPrintExportData"/> class.
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        /// <param name="localName">Name of the local.</param>
        /// <param name="shopAddress">The shop address.</param>
        /// <param name="shopCity">The shop city.</param>
        /// <param name="shopPostalCode">The shop postal code.</param>
        /// <param name="shopProvince">The shop province.</param>
        /// <param name="shopCountry">The shop country.</param>
        /// <param name="shopComment">The shop comment.</param>
        /// <param name="unitName">Name of the unit.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="ipAddress">The ip address.</param>
        /// <param name="isPrimaryAddress">if set to <c>true</c> [is primary address].</param>
        /// <param name="location">The location.</param>
        public FxPrintExportData(string groupName, string localName, string shopAddress, string shopCity, string shopPostalCode, string shopProvince, string shopCountry, string shopComment, string unitName, string userName, string ipAddress, bool isPrimaryAddress, string formula,string location,string unitType)
        {
            this.groupName = groupName;
            this.shopName = localName;
            this.shopAddress = shopAddress;
            this.shopCity = shopCity;
            this.shopPostalCode = shopPostalCode;
            this.shopState = shopProvince;
            this.shopCountry = shopCountry;
            this.shopComment = shopComment;
            this.unitName = unitName;
            this.userName = userName;
            this.ipAddress = ipAddress;
            this.isPrimaryAddress = isPrimaryAddress;
            this.formula = formula;
            this.location = location;
            this.unitType = unitType;
        }

        #region variables
        private string groupName;
        private string shopName;
        private string shopAddress;
        private string shopCity;
        private string shopPostalCode;
        private string shopState;
        private string shopCountry;
        private string shopComment;
        private string unitName;
        private string userName;
        private string ipAddress;
        private bool isPrimaryAddress;
        string formula;
        string location;
        string unitType;
        #endregion

        #region properties
        /// <summary>
        /// Gets the name of the group.
        /// </summary>
        /// <value>The name of the group.</value>
        public string GroupName
        {
            get { return this.groupName; }
        }
        /// <summary>
        /// Gets the name of the local.
        /// </summary>
        /// <value>The name of the local.</value>
        public string ShopName
        {
            get { return this.shopName; }
        }
        /// <summary>
        /// Gets the shop address.
        /// </summary>
        /// <value>The shop address.</value>
        public string ShopAddress
        {
            get { return this.shopAddress; }
        }
        /// <summary>
        /// Gets the shop city.
        /// </summary>
        /// <value>The shop city.</value>
        public string ShopCity
        {
            get { return this.shopCity; }
        }
        /// <summary>
        /// Gets the shop postal code.
        /// </summary>
        /// <value>The shop postal code.</value>
        public string ShopPostalCode
        {
            get { return this.shopPostalCode; }
        }
        /// <summary>
        /// Gets the shop state.
        /// </summary>
        /// <value>The shop province.</value>
        public string ShopState
        {
            get { return this.shopState; }
        }
        /// <summary>
        /// Gets the shop country.
        /// </summary>
        /// <value>The shop country.</value>
        public string ShopCountry
        {
            get { return this.shopCountry; }
        }
        /// <summary>
        /// Gets the shop comment.
        /// </summary>
        /// <value>The shop comment.</value>
        public string ShopComment
        {
            get { return this.shopComment; }
        }
        /// <summary>
        /// Gets the name of the unit.
        /// </summary>
        /// <value>The name of the unit.</value>
        public string UnitName
        {
            get { return this.unitName; }
        }
        /// <summary>
        /// Gets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName
        {
            get { return this.userName; }
        }
        /// <summary>
        /// Gets the ip address.
        /// </summary>
        /// <value>The ip address.</value>
        public string IpAddress
        {
            get { return this.ipAddress; }
        }
        /// <summary>
        /// Gets a value indicating whether this instance has primary address.
        /// </summary>
        /// <value><c>true</c> if this instance has primary address; otherwise, <c>false</c>.</value>
        public bool IsPrimaryAddress
        {
            get { return this.isPrimaryAddress; }
        }
        /// <summary>
        /// Gets the formula.
        /// </summary>
        /// <value>The formula.</value>
        public string Formula
        {
            get { return this.formula; }
        }
        /// <summary>
        /// Gets the location.
        /// </summary>
        /// <value>The location.</value>
        public string Location
        {
            get { return this.location; }
        }
        /// <summary>
        /// Get the unitType.
        /// </summary>
        /// <value>The unitType.</value>
        public string UnitType
        {
            get { return this.unitType; }
        }
        #endregion
    }

    /// <summary>
    /// Placement of one printed column, made by InitializeTitles: the column page it belongs to,
    /// its x position in page coordinates, its width, and the index that selects the record field
    /// in PrintOrExportData.
    /// </summary>
    class TitlePrint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TitlePrint"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="page">The page.</param>
        /// <param name="width">The width.</param>
        /// <param name="xpos">The xpos.</param>
        /// <param name="index">The index.</param>
        /// <param name="isGroup">if set to <c>true</c> [is group].</param>
        public TitlePrint(string title, int page, int width, int xpos, int index, bool isGroup)
        {
            this.title = title;
            this.page = page;
            this.width = width;
            this.xpos = xpos;
            // Index follows the 0 to 14 field numbering used by the switch statements, with 0
            // being the group column.
            this.index = index;
            this.isGroup = isGroup;

        }

        private string title;
        private int page;
        private int width;
        private int xpos;
        private int index;
        private bool isGroup;

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return this.title; }
        }
        /// <summary>
        /// Gets the page.
        /// </summary>
        /// <value>The page.</value>
        public int Page
        {
            get { return this.page; }
        }
        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <value>The width.</value>
        public int Width
        {
            get { return this.width; }
        }
        /// <summary>
        /// Gets the inicial X position.
        /// </summary>
        /// <value>The inicial X position.</value>
        public int XPos
        {
            get { return this.xpos; }
        }
        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index
        {
            get { return this.index; }
        }

        /// <summary>
        /// True only for the group column, the one with index 0.
        /// </summary>
        public bool IsGroup
        {
            get { return this.isGroup; }
        }
    }
}
