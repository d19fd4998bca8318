/*
 * Reads a temp file of comma-separated text and renders it into a Letter-sized PDF, then saves and
 * opens it. The first 24 lines are "[name]value" settings, followed by header rows, data rows and
 * free text lines. create drives everything: it loads the settings into shared static fields,
 * builds fonts, sizes the columns and splits them into chunks, then draws the title, the optional
 * image and caption, the table one chunk at a time, the trailing lines, and a footer on every
 * page. The helpers read those statics and the current gfx, so create must set fonts, gfx and
 * lastHeaderRow before sizing columns, size columns before the chunk size, and compute the chunk
 * count before the row width.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;

namespace DaldeRex
{
    class PDF
    {
        /// <summary>
        /// The only member exposed outside the class; create builds a new document on each call and
        /// keeps it here.
        /// </summary>
        internal static PdfDocument document;
        /// <summary>
        /// Drawing surface of the page currently being drawn; helpers draw and measure with it, so
        /// create swaps it whenever a page is added.
        /// </summary>
        protected static XGraphics gfx;

        protected static PdfSharp.PageSize pageSize;
        protected static PdfSharp.PageOrientation pageOrientation;
        
        protected static XFont titleFont;
        protected static XFont captionFont;
        protected static XFont footerFont;
        protected static XFont tableHeaderFont;
        protected static XFont tableDataFont;

        protected static bool isLandscape;
        protected static bool repeatHeaders;
        protected static bool leftJustify;

        protected static double[] columnWidth;
        protected static int numHeaderRows;

        protected static bool allowImageRescale;
        protected static string[] columnDataTypes;

        protected static double rowPadding;
        protected static double columnPadding;

        protected static int titleFontSize;
        protected static int captionFontSize;
        protected static int footerFontSize;
        protected static int tableHeaderFontSize;
        protected static int tableDataFontSize;

        protected static int pageMargin;
        protected static int numDataRows;
        
        protected static int chunkSize;//Max # of columns per page  +  the default value represents no limit
        /// <summary>
        /// Count of settings lines at the top of the temp file; the first header row is the line at
        /// this index.
        /// </summary>
        protected static int numMetaRows = 24;
        /// <summary>
        /// With rescaling on, the image height is capped at the printable page height divided by
        /// this, i.e. one third of it.
        /// </summary>
        protected static double imageMaxPageSpaceBeforeRescale = 3.0;

        protected static string imagePath = "";
        protected static string imageCaption = "";
        protected static string pdfSavePath = "";

        protected static string[] lines;

        /// <summary>
        /// Static initializers run in textual order, so this reads 24 because numMetaRows is
        /// declared above it.
        /// </summary>
        protected static int firstHeaderRow = numMetaRows;
        protected static string timestamp;
        protected static int lastHeaderRow;//zero-based index
        protected static int numColumns;
        /// <summary>
        /// Width of one drawn table row, used by horizontalReturn to centre every header and data
        /// row.
        /// </summary>
        protected static double tableRowWidth;
        /// <summary>
        /// Number of column chunks; each chunk is drawn as a separate table, one after another.
        /// </summary>
        protected static int totalChunks;
        /// <summary>
        /// Drops everything up to and including the first ']', e.g. "[Title]Sales" gives "Sales";
        /// with no ']' IndexOf gives -1, +1 gives 0, and the string is returned unchanged.
        /// </summary>
        private static string stripMetaName(string str)
        {
            int indx;
            indx = str.IndexOf(']');
            indx += 1;
            str = str.Remove(0, indx);//removes the name of the metadata
            return str;
        }

        /// <summary>
        /// Any failure before the save (bad index, bad number) throws out of here and leaves the
        /// temp file in place; after a save attempt it is deleted either way.
        /// </summary>
        public static void create(string tempFilePath)
        {
            lines = File.ReadAllLines(tempFilePath);
            // The column count comes from the first header row split on commas, so "a,b,c" gives
            // 3; no quoting is honoured, so a cell cannot hold a comma.
            numColumns = lines[numMetaRows].Split(',').Length;

            //Metadata---------------------------
            document = new PdfDocument();
            document.Info.Title = stripMetaName(lines[0]);
            document.Info.Author  = stripMetaName(lines[1]);
            document.Info.Subject = stripMetaName(lines[2]);
            document.Info.Keywords = stripMetaName(lines[3]);
            // A flag is true only when its value starts with a lowercase "t"; "True" gives false.
            isLandscape = stripMetaName(lines[4]).StartsWith("t");
            repeatHeaders = stripMetaName(lines[5]).StartsWith("t");
            leftJustify = stripMetaName(lines[6]).StartsWith("t");
            // Convert.ToInt16 throws for values outside the short range or non-numeric text.
            numHeaderRows = Convert.ToInt16(stripMetaName(lines[8]));
            imagePath = stripMetaName(lines[9]);
            imageCaption = stripMetaName(lines[10]);
            allowImageRescale = stripMetaName(lines[11]).StartsWith("t");
            pdfSavePath = stripMetaName(lines[12]);
            // Per-column type codes used when drawing data: "1" formats as an integer, "2" as a
            // number with two decimals, anything else is drawn as is.
            columnDataTypes = stripMetaName(lines[13]).Split(',');
            // Parsed as int and then widened, so a fractional value such as "2.5" throws a
            // FormatException.
            rowPadding = int.Parse(stripMetaName(lines[14]));
            columnPadding = int.Parse(stripMetaName(lines[15]));
            titleFontSize = int.Parse(stripMetaName(lines[16]));
            captionFontSize = int.Parse(stripMetaName(lines[17]));
            footerFontSize = int.Parse(stripMetaName(lines[18]));
            tableHeaderFontSize = int.Parse(stripMetaName(lines[19]));
            tableDataFontSize = int.Parse(stripMetaName(lines[20]));
            pageMargin = int.Parse(stripMetaName(lines[21]));
            numDataRows = int.Parse(stripMetaName(lines[22]));
            // Lower-casing turns the AM/PM designator into "am" or "pm"; the same stamp is reused
            // in every page footer.
            timestamp = String.Format("{0:MM/dd/yyyy hh:mm:sstt}", DateTime.Now).ToLower();
            //---------------------------------



            pageSize = PdfSharp.PageSize.Letter;
            if (isLandscape)
                pageOrientation = PdfSharp.PageOrientation.Landscape;
            else
                pageOrientation = PdfSharp.PageOrientation.Portrait;
            document.PageLayout = PdfSharp.Pdf.PdfPageLayout.OneColumn;

            lastHeaderRow = firstHeaderRow + numHeaderRows - 1;//index of the last header row
            PdfPage page = document.AddPage();
            page.Size = pageSize;
            page.Orientation = pageOrientation;
            int numPages = 1;

            // Made before the fonts and width settings because populateColumnWidthArray measures
            // text with gfx and setChunkSize reads the page width.
            gfx = XGraphics.FromPdfPage(page);

            titleFont = new XFont("Segoe UI", titleFontSize, XFontStyleEx.Regular);
            captionFont = new XFont("Segoe UI", captionFontSize, XFontStyleEx.Regular);
            footerFont = new XFont("Segoe UI", footerFontSize, XFontStyleEx.Regular);
            tableHeaderFont = new XFont("Segoe UI", tableHeaderFontSize, XFontStyleEx.Regular);
            tableDataFont = new XFont("Segoe UI", tableDataFontSize, XFontStyleEx.Regular);

            // Must follow the font and gfx setup and the lastHeaderRow calculation, which the
            // auto-width path uses.
            populateColumnWidthArray(stripMetaName(lines[7]));

            // The "auto" chunk setting divides by columnWidth[0], so widths must be filled first.
            setChunkSize(stripMetaName(lines[23]));
            if (chunkSize == 0) chunkSize = numColumns;//optional user setting
            // Rounds up so a partial chunk still gets drawn, e.g. 10 columns with chunk size 4
            // gives 3 chunks of 4, 4 and 2 columns.
            totalChunks = (int)Math.Ceiling((double)numColumns / chunkSize);

            // Needs both chunkSize and totalChunks, which decide whether the full or the per-chunk
            // width is used.
            calculateTableRowWidth();
            
            XImage image = null;
            // A missing, empty or unreadable image path leaves image null, and the image block
            // below is skipped.
            try
            {
                image = XImage.FromFile(imagePath);
            }
            catch
            { }

            // y is the running vertical position in points from the page top; every drawn block
            // advances it.
            double y = pageMargin;
            double x = 0;

            // The title box spans the printable width and is 1.5 times the font height tall.
            XRect rect = new XRect(pageMargin, y, (int)gfx.PageSize.Width - pageMargin * 2, titleFont.Height + (titleFont.Height / 2));
            if (leftJustify)
                gfx.DrawString(document.Info.Title, titleFont, XBrushes.Black, rect, XStringFormats.TopLeft);
            else
                gfx.DrawString(document.Info.Title, titleFont, XBrushes.Black, rect, XStringFormats.TopCenter);
            y += rect.Height;


            XTextFormatter tf = new XTextFormatter(gfx);
            double borderThickness = 0.5;
            // Grayscale 1 is white, so default cells get a white fill and white borders; only
            // cells with a colour prefix show a visible fill.
            XBrush fill = new XSolidBrush(XColor.FromGrayScale(1)); XBrush fill2 = new XSolidBrush(XColor.FromGrayScale(1));
            XPen borderPen = new XPen(XColor.FromGrayScale(1), borderThickness); XPen borderPen2 = new XPen(XColor.FromGrayScale(1), borderThickness);


            //################Image################
            if (image != null)
            {

                // Converts pixels to points at 72 points per inch, e.g. 960 px at 96 dpi gives 720
                // pt.
                double imageWidth = image.PixelWidth * 72 / image.HorizontalResolution;
                double imageHeight = image.PixelHeight * 72 / image.VerticalResolution;

                if (allowImageRescale)
                {
                    // Width cap: a portrait Letter page is 612 pt wide, so with a 36 pt margin the
                    // image is limited to 540 pt and its height scaled by the same ratio.
                    if (imageWidth > (gfx.PageSize.Width - pageMargin * 2))
                    {
                        imageWidth = gfx.PageSize.Width - pageMargin * 2;
                        double rescaleRatio = imageWidth / (image.PixelWidth * 72 / image.HorizontalResolution);
                        imageHeight *= rescaleRatio;
                    }
                }


                if (allowImageRescale)
                {
                    // Height cap runs after the width cap, on the already reduced height, e.g.
                    // (792 - 72) / 3 = 240 pt on a portrait page with 36 pt margins; width shrinks
                    // by the same ratio so the aspect is kept.
                    if (imageHeight > ((gfx.PageSize.Height - pageMargin * 2) / imageMaxPageSpaceBeforeRescale))
                    {

                        imageHeight = ((gfx.PageSize.Height - pageMargin * 2) / imageMaxPageSpaceBeforeRescale);
                        double rescaleRatio = imageHeight / (image.PixelHeight * 72 / image.VerticalResolution);
                        imageWidth *= rescaleRatio;
                    }
                }

                x = horizontalReturn(imageWidth);
                gfx.DrawImage(image, x, y, imageWidth, imageHeight);  // Left position in points
                // Released right after drawing, since it is not needed again.
                image.Dispose();

                y += imageHeight; //Move down by image height
            }
            //####################################


            //################ImageCaption################
            if (imageCaption != "")
            {
                // Placed under the image, or straight under the title when there is no image.
                XRect imageCaptionRect = new XRect(pageMargin, y, (int)gfx.PageSize.Width - pageMargin * 2, captionFont.Height + (captionFont.Height / 2));
                if (leftJustify)
                    gfx.DrawString(imageCaption, captionFont, XBrushes.Black, imageCaptionRect, XStringFormats.TopLeft);
                else
                    gfx.DrawString(imageCaption, captionFont, XBrushes.Black, imageCaptionRect, XStringFormats.TopCenter);
                y += imageCaptionRect.Height;
            }
            //####################################


            


            for (int k = 0; k < totalChunks; k++)//for each (up to) MaxColumns
            {

                // Each chunk starts with a gap of six row paddings, e.g. padding 2 gives 12 pt.
                y += rowPadding * 6; //Include a good amount of whitespace after the picture and title








                //################Table 'Header' Cells################
                if (y + (tableHeaderFont.Height + rowPadding) * (lastHeaderRow - firstHeaderRow) >= page.Height - pageMargin)//if we don't have enough room on this page for the first row
                {
                    // A new page needs a new gfx because the helpers draw on gfx; numPages feeds
                    // the "of n" in the footer.
                    page = document.AddPage();
                    page.Size = pageSize;
                    page.Orientation = pageOrientation;
                    gfx.Dispose();
                    gfx = XGraphics.FromPdfPage(page);
                    tf = new XTextFormatter(gfx);
                    y = pageMargin;
                    numPages += 1;
                }
                for (int i = firstHeaderRow; i <= lastHeaderRow; i++)
                {
                    // A fresh Split array is passed each time, so the helper stripping colour
                    // prefixes never alters lines[] and repeated headers keep their colours.
                    drawEachColumnInTheHeaderRow(lines[i].Split(','), tf, tableHeaderFont, y, borderPen, fill, k);
                    y += tableHeaderFont.Height + rowPadding;
                }
                y += rowPadding; //Some whitespace after the header
                //####################################


                //################Table Rows################
                for (int j = numMetaRows + numHeaderRows; j < numMetaRows + numHeaderRows + numDataRows; j++)
                {
                    string[] lineCells = lines[j].Split(',');
                    // The check runs only once y has reached the bottom margin, so the last row on
                    // a page may extend into the margin.
                    if ((y >= page.Height - pageMargin))//if we have table data, but we're done with the page, AND there's more data to be printed...create a new page
                    {
                        page = document.AddPage();
                        page.Size = pageSize;
                        page.Orientation = pageOrientation;
                        gfx.Dispose();
                        gfx = XGraphics.FromPdfPage(page);
                        tf = new XTextFormatter(gfx);
                        y = pageMargin;

                        if (repeatHeaders)
                        {
                            for (int i = firstHeaderRow; i <= lastHeaderRow; i++)
                            {
                                drawEachColumnInTheHeaderRow(lines[i].Split(','), tf, tableHeaderFont, y, borderPen, fill, k);
                                y += tableHeaderFont.Height + rowPadding;
                            }
                            y += rowPadding; //Some whitespace after the header
                        }

                        numPages += 1;
                    }

                    // Draws only the columns of chunk k from this row.
                    drawEachColumnInTheRow(lineCells, tf, tableDataFont, y, borderPen2, fill2, k);
                    y += tableDataFont.Height + rowPadding;
                }
                //####################################
            }




            //################RemainingRows################
            for (int j = numMetaRows + numHeaderRows + numDataRows; j < lines.Length; j++)
            {
                if ((y >= page.Height - pageMargin))//if we have another line to print, but we're done with the page...create a new page
                {
                    page = document.AddPage();
                    page.Size = pageSize;
                    page.Orientation = pageOrientation;
                    gfx.Dispose();
                    gfx = XGraphics.FromPdfPage(page);
                    tf = new XTextFormatter(gfx);
                    y = pageMargin;
                    numPages += 1;
                }

                rect = new XRect(pageMargin, y, (int)gfx.PageSize.Width - pageMargin * 2,
                    tableDataFont.Height + (tableDataFont.Height / 2));
                gfx.DrawString(lines[j], tableDataFont, XBrushes.Black, rect, XStringFormats.TopLeft);
                y += tableDataFont.Height + rowPadding;
            }
            //##########################################




            //##############################################################################
            //#####################################FOOTER###################################
            //##############################################################################

            double horzMrgn = 10;
            // Footer widths are measured with the last table page's gfx, disposed below.
            string padding = "     ";
            // Footer widths that stay the same on every page are measured once here.
            double paddingWidth = gfx.MeasureString(padding, footerFont).Width;
            double dtWidth = gfx.MeasureString(timestamp, footerFont).Width;
            string auth = document.Info.Author;
            double authWidth = gfx.MeasureString(auth, footerFont).Width;
            string saveTitle = pdfSavePath;
            string pageNum = "";
            double pageNumWidth = 0.0;
            double remainingWidth = 0.0;
            double saveTitleWidth = 0.0;

            // Footer baseline sits 10 pt above the page bottom; every page shares one size and
            // orientation, so this value fits them all.
            double vrtclMrgn = gfx.PageSize.Height - horzMrgn;

            //################clean up################
            gfx.Dispose();
            //##########################################

            for (int i = 0; i < document.Pages.Count; i++)
            {
                // The footer pass runs after all pages exist so numPages is final; each page gets
                // a new XGraphics that draws over its existing content.
                PdfPage page2 = document.Pages[i];
                gfx = XGraphics.FromPdfPage(page2);


                //DateTime
                x = horzMrgn;
                gfx.DrawString(timestamp, footerFont, XBrushes.Black, x, vrtclMrgn);

                //Author
                x = horzMrgn + dtWidth + paddingWidth;
                gfx.DrawString(auth, footerFont, XBrushes.Black, x, vrtclMrgn);

                //Page x of n
                pageNum = "Page " + (i + 1) + " of " + numPages.ToString();
                pageNumWidth = gfx.MeasureString(pageNum, footerFont).Width;

                // Right-aligned; measured per page since "Page 10" is wider than "Page 9".
                x = gfx.PageSize.Width - horzMrgn - pageNumWidth;
                gfx.DrawString(pageNum, footerFont, XBrushes.Black, x, vrtclMrgn);

                //Page Name text width for truncation
                x = horzMrgn + dtWidth + paddingWidth + authWidth + paddingWidth;
                // Space left between the author and the page number, with a padding gap on each
                // side and the 10 pt edge margin.
                remainingWidth = gfx.PageSize.Width - x - paddingWidth - pageNumWidth - horzMrgn;
                saveTitleWidth = gfx.MeasureString(saveTitle, footerFont).Width;
                if (saveTitleWidth > remainingWidth)
                {
                    // Truncation removes the character just before the appended "..." each pass,
                    // so the ellipsis stays at the end; with no room left only "..." remains.
                    saveTitle += "...";
                    while (saveTitleWidth > remainingWidth && saveTitle.Length > 3)
                    {
                        // E.g. "report.pdf..." becomes "report.pd..." on the first pass.
                        saveTitle = saveTitle.Remove(saveTitle.Length - 4, 1);
                        saveTitleWidth = gfx.MeasureString(saveTitle, footerFont).Width;
                    }
                }



                // saveTitle is not reset between pages, so a title shortened on one page starts
                // shortened on the next.
                gfx.DrawString(saveTitle, footerFont, XBrushes.Black, x, vrtclMrgn);
                gfx.Dispose();
            }
            //##############################################################################
            //###########################################################FOOTER###################################
            //##############################################################################



            //################PDF SAVE
            try
            {
                document.Save(pdfSavePath);
            }
            catch (Exception e)
            {
                String extraMsg = "";
                // This HResult is the Windows sharing-violation code, which is what the extra
                // message explains.
                if (e.HResult == -2147024864)
                {
                    extraMsg = "\n\nA PDF with that name is already open. \nPlease close it and try again.";
                }
                System.Windows.Forms.MessageBox.Show("Error: " + e.Message + extraMsg, 
                    "Could not save PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The temp file is removed even when saving fails.
                File.Delete(tempFilePath);
                return;
            }
            //################PDF Open
            

            File.Delete(tempFilePath);
            // Opens the saved PDF with the shell's default handler; the temp file is deleted
            // first, and after a failed save too, but then nothing is opened.
            Process.Start(pdfSavePath);
        }

        /// <summary>
        /// Draws one header row for the given chunk: columns from currentChunk * chunkSize up to
        /// the next chunk start, skipping indexes at or past numColumns, e.g. chunk size 4, chunk 2
        /// of 10 columns draws 8 and 9. Each cell is a box of its column width and one font height,
        /// text right-aligned, separated by columnPadding.
        /// </summary>
        private static void drawEachColumnInTheHeaderRow(string[] rowCells, XTextFormatter tf, XFont font, double y,
            XPen borderPen, XBrush normalFill, int currentChunk)
        {



            //Fill Cells
            XBrush chosenFill;
            double x = horizontalReturn(tableRowWidth);
            for (int i = currentChunk * chunkSize; i < currentChunk * chunkSize + chunkSize; i++)
            {
                if (i < numColumns)
                {

                    // A "{#RRGGBB}" prefix sets the cell fill: characters 2 to 7 are the hex
                    // colour and the first nine characters are removed, e.g. "{#FF0000}Total"
                    // fills red and shows "Total".
                    if (rowCells[i].StartsWith("{#"))
                    {
                        string hex = rowCells[i].Substring(2, 6);

                        rowCells[i] = rowCells[i].Remove(0, 9);
                        var convColor = convertHexToXColor(hex);
                        chosenFill = new XSolidBrush(convColor);
                    }
                    else
                    {
                        chosenFill = normalFill;
                    }

                    XRect rect = new XRect(x, y, columnWidth[i], font.Height);
                    gfx.DrawRectangle(borderPen, chosenFill, rect);
                    // The rect is exactly one font height tall, so rowPadding only adds space
                    // between rows, not inside cells.
                    gfx.DrawString(rowCells[i], font, XBrushes.Black, rect, XStringFormats.TopRight);

                    x += columnWidth[i] + columnPadding;
                }
            }
        }

        /// <summary>
        /// Expects six hex digits in RRGGBB order, e.g. "FF8000" gives 255, 128, 0; HexNumber
        /// parsing accepts either case, and the colour is opaque.
        /// </summary>
        private static XColor convertHexToXColor(string hexString)
        {
            int start = 0;
            int size = 2;

            var redSection = hexString.Substring(start, size);
            var greenSection = hexString.Substring(start + size * 1, size);
            var blueSection = hexString.Substring(start + size * 2, size);

            int R = int.Parse(redSection, NumberStyles.HexNumber);
            int G = int.Parse(greenSection, NumberStyles.HexNumber);
            int B = int.Parse(blueSection, NumberStyles.HexNumber);

            return XColor.FromArgb(R, G, B);
        }

        /// <summary>
        /// Accepts three forms: a value starting with "a" in any case sizes columns to their widest
        /// text; a comma list with exactly numColumns entries sets each column; anything else is
        /// one number used for every column, e.g. "80".
        /// </summary>
        private static void populateColumnWidthArray(string widthArg)
        {
            columnWidth = new double[numColumns];

            if (widthArg.ToLower().StartsWith("a"))//if auto
            {
                for (int l = 0; l < numColumns; l++)
                {
                    // Starting at 1 keeps a column of empty cells at a positive width.
                    columnWidth[l] = 1d;
                }
                // Measures header and data rows only; the trailing free text lines do not affect
                // widths.
                for (int i = numMetaRows; i < numMetaRows + numHeaderRows + numDataRows; i++)//loop through all of the Headers and Data cells
                {
                    XFont fontToUse;
                    // Rows after lastHeaderRow are data rows and are measured with the data font.
                    if (i > lastHeaderRow)
                        fontToUse = tableDataFont;
                    else
                        fontToUse = tableHeaderFont;

                    string[] rowCells = lines[i].Split(',');
                    //loop through each row
                    //get the length of each header cell. set that as the first value in the columnWidths array
                    //check each header cell to see if any are longer than the first
                    string cell;
                    double cellWidth;
                    for (int j = 0; j < rowCells.Length; j++)
                    {
                        cell = rowCells[j];
                        if (cell.StartsWith("{#"))
                        {
                            // The colour prefix is removed before measuring so it does not widen
                            // the column.
                            cell = cell.Remove(0, 9);
                        }
                        cellWidth = gfx.MeasureString(cell, fontToUse).Width;
                        // Type "2" cells (numbers later shown with two decimals) get extra room
                        // in every data row.
                        if (columnDataTypes[j] == "2" && i >= numMetaRows + numHeaderRows)
                        {//if it's a double, add padding width for the number to grow when we round it
                            cellWidth += gfx.MeasureString(".MM", fontToUse).Width;
                        }

                        if (cellWidth > columnWidth[j])
                        {
                            columnWidth[j] = cellWidth;
                        }
                    }
                }
            }
            else if (widthArg.Split(',').Length == numColumns)//if comma separated string arg matches the number of columns
            {
                // Widths are in points, the same unit as the page size.
                columnWidth = Array.ConvertAll(widthArg.Split(','), double.Parse);
            }
            else//single value to use for all
            {
                for (int l = 0; l < columnWidth.Length; l++)
                {
                    columnWidth[l] = double.Parse(widthArg);
                }
            }

        }

        /// <summary>
        /// Sums all widths plus padding between columns, e.g. 50, 60, 70 with padding 5 gives 190.
        /// With several chunks only the first chunkSize columns are summed, so every chunk is
        /// centred by the first chunk's width.
        /// </summary>
        private static void calculateTableRowWidth()
        {
            tableRowWidth = columnWidth.Sum() + columnPadding * (numColumns - 1);
            if (totalChunks > 1)
            {
                double chunkRowWidth = 0;
                for (int i = 0; i < chunkSize; i++)
                {
                    chunkRowWidth += columnWidth[i];
                }
                tableRowWidth = chunkRowWidth + columnPadding * (chunkSize - 1);
            }

        }

        /// <summary>
        /// Draws one data row for the given chunk, the same way as a header row, but first
        /// reformats cells by column type. Type "1" uses the "D" format (plain digits); type "2"
        /// uses "N2" in the current culture, e.g. "1234.5" becomes "1,234.50" in en-US. Text that
        /// fails to convert, such as "12.5" for type "1", is drawn unchanged.
        /// </summary>
        private static void drawEachColumnInTheRow(string[] rowCells, XTextFormatter tf, XFont font, double y,
            XPen borderPen, XBrush normalFill, int currentChunk)
        {
            //Fill Cells
            XBrush chosenFill;
            double x = horizontalReturn(tableRowWidth);
            for (int i = currentChunk * chunkSize; i < currentChunk * chunkSize + chunkSize; i++)
            {
                if (i < numColumns)
                {
                    if (rowCells[i].StartsWith("{#"))
                    {
                        string hex = rowCells[i].Substring(2, 6);

                        rowCells[i] = rowCells[i].Remove(0, 9);
                        var convColor = convertHexToXColor(hex);
                        chosenFill = new XSolidBrush(convColor);
                    }
                    else
                    {
                        chosenFill = normalFill;
                    }

                    XRect rect;
                    if (columnDataTypes[i] == "1")
                    {
                        try
                        {
                            int num = Convert.ToInt32(rowCells[i]);
                            rowCells[i] = String.Format("{0:D}", num);
                        }
                        catch
                        { }
                    }
                    else if (columnDataTypes[i] == "2")
                    {
                        try
                        {
                            double num = Convert.ToDouble(rowCells[i]);
                            rowCells[i] = String.Format("{0:N2}", num);
                        }
                        catch
                        { }
                    }
                    {
                        rect = new XRect(x, y, columnWidth[i], font.Height);
                        gfx.DrawRectangle(borderPen, chosenFill, rect);
                        gfx.DrawString(rowCells[i], font, XBrushes.Black, rect, XStringFormats.TopRight);
                        // Advances by the column width plus padding, matching the spacing in
                        // calculateTableRowWidth.
                        x += rect.Width + columnPadding;
                    }
                }

            }
        }

        /// <summary>
        /// Returns the left margin when left-justified, else a centred start (page width - content)
        /// / 2, e.g. (612 - 400) / 2 = 106; content wider than the page gives a negative x.
        /// </summary>
        private static double horizontalReturn(double contentWidth)
        {
            double x;
            if (leftJustify)
            {
                x = pageMargin;
            }
            else
            {
                x = ((gfx.PageSize.Width / 2) - (contentWidth / 2));
            }

            return x;

        }


        /// <summary>
        /// "auto" counts how many columns of the first column's width plus padding fit across the
        /// printable width, e.g. (612 - 72) / (100 + 5) = 5.14, truncated to 5; otherwise the value
        /// is parsed as an integer, and create treats 0 as all columns.
        /// </summary>
        private static void setChunkSize(string tempFileSetting)//user can set "auto" in the tempfile to force the program to have a chunk size of 'as many columns as can fit left->right'
        {
            if (tempFileSetting.StartsWith("a"))//if Auto
            {
                chunkSize = (int)((gfx.PageSize.Width - pageMargin*2) / (columnWidth[0] + columnPadding));

            }
            else
            {
                chunkSize = int.Parse(tempFileSetting);
            }
        }

    }

}
