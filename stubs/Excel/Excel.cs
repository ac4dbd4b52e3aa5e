// Stand-in for Excel's interop assembly Microsoft.Office.Interop.Excel, which is not served here.
// It has only the members ClsRendering calls and does their work with ClosedXML: Open reads the
// template, Value2 writes cells and SaveAs writes the .xlsx file.
using System;
using System.IO;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlWindows = 2 }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    /// <summary>The application. It has no window, so Hwnd is 0.</summary>
    public class ApplicationClass
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks { get { return workbooks; } }

        public ApplicationClass Application { get { return this; } }

        public int Hwnd { get { return 0; } }
    }

    public class Workbooks
    {
        /// <summary>
        /// Reads the file at Filename into memory; the file itself is never written. Only the file
        /// name is used: the other arguments concern links, passwords and text import.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            MemoryStream content = new MemoryStream(File.ReadAllBytes(LocalPath(Filename)));
            return new Workbook(new XLWorkbook(content));
        }

        /// <summary>Excel takes a Windows path; here its backslashes become this system's separator.</summary>
        internal static string LocalPath(object path)
        {
            return ((string)path).Replace('\\', Path.DirectorySeparatorChar);
        }
    }

    public class Workbook
    {
        private XLWorkbook book;

        internal Workbook(XLWorkbook book)
        {
            this.book = book;
            Sheets = new Sheets(book);
        }

        public Sheets Sheets { get; private set; }

        /// <summary>Writes the workbook to Filename as .xlsx; only the file name is used.</summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            book.SaveAs(Workbooks.LocalPath(Filename));
        }

        /// <summary>Closes the workbook without saving (ClsRendering passes SaveChanges false).</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            Dispose();
        }

        /// <summary>Drops the in-memory workbook; closing or releasing a second time does nothing.</summary>
        internal void Dispose()
        {
            if (book != null)
                book.Dispose();
            book = null;
        }
    }

    public class Sheets
    {
        private readonly XLWorkbook book;

        internal Sheets(XLWorkbook book)
        {
            this.book = book;
        }

        /// <summary>The worksheet of that name; a missing name throws.</summary>
        public object this[object Index]
        {
            get { return new Worksheet(book.Worksheet((string)Index)); }
        }
    }

    public class Worksheet
    {
        private readonly IXLWorksheet sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public Range get_Range(object Cell1, object Cell2)
        {
            return new Range(sheet.Range((string)Cell1, (string)Cell2));
        }
    }

    public class Range
    {
        private readonly IXLRange range;

        internal Range(IXLRange range)
        {
            this.range = range;
        }

        /// <summary>
        /// Writes a 2-D array into the range's cells row by row. A null entry leaves its cell empty;
        /// as in Excel, the cells of the range that the array does not reach get #N/A.
        /// </summary>
        public object Value2
        {
            set
            {
                object[,] values = (object[,])value;
                for (int row = 0; row < range.RowCount(); row++)
                    for (int column = 0; column < range.ColumnCount(); column++)
                        if (row >= values.GetLength(0) || column >= values.GetLength(1))
                            range.Cell(row + 1, column + 1).Value = "#N/A";
                        else if (values[row, column] != null)
                            range.Cell(row + 1, column + 1).Value = values[row, column];
            }
        }
    }
}
