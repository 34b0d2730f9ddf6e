// Stand-in for SA.TblProc's Excel classes: ExcelSheet (an in-memory sheet), ExcelRange, and
// ExcelApp, which reads the first sheet of an .xlsx file itself instead of driving Excel.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace SA.TblProc.Excel
{
    public class ExcelSheet : TableSheet
    {
        public ExcelSheet(string name) : base(name)
        {
        }

        public static ExcelSheet CreateExcelSheet(string name)
        {
            return new ExcelSheet(name);
        }

        protected override TableRange CreateRange(int row1, int col1, int row2, int col2)
        {
            return new ExcelRange(this, row1, col1, row2, col2);
        }

        /// <summary>One cell by 1-based row and column.</summary>
        public TableRange Cell(int row, int col)
        {
            return Range(row, col, row, col);
        }
    }

    public class ExcelRange : TableRange
    {
        public ExcelRange(TableSheet sheet, int row1, int col1, int row2, int col2) : base(sheet, row1, col1, row2, col2)
        {
        }
    }

    public class ExcelApp
    {
        private static readonly XNamespace Ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        public ExcelSheet FirstExcelPage { get; private set; }

        /// <summary>Loads the first sheet of an .xlsx workbook (shared and inline strings, numbers).</summary>
        public void Open(string fileName)
        {
            using (ZipArchive zip = ZipFile.OpenRead(fileName))
            {
                var strings = new List<string>();
                ZipArchiveEntry shared = zip.GetEntry("xl/sharedStrings.xml");
                if (shared != null)
                    using (Stream s = shared.Open())
                        strings.AddRange(XDocument.Load(s).Root.Elements(Ns + "si").Select(si => string.Concat(si.Descendants(Ns + "t").Select(t => t.Value))));

                ZipArchiveEntry sheetEntry = zip.GetEntry("xl/worksheets/sheet1.xml")
                    ?? zip.Entries.Where(e => e.FullName.StartsWith("xl/worksheets/sheet", StringComparison.Ordinal)).OrderBy(e => e.FullName).FirstOrDefault();
                if (sheetEntry == null) return;
                var sheet = new ExcelSheet(Path.GetFileNameWithoutExtension(fileName));
                using (Stream s = sheetEntry.Open())
                {
                    foreach (XElement c in XDocument.Load(s).Descendants(Ns + "c"))
                    {
                        string type = (string)c.Attribute("t");
                        string v = (string)c.Element(Ns + "v");
                        object value = type == "s" && v != null ? strings[int.Parse(v)]
                            : type == "inlineStr" ? string.Concat(c.Descendants(Ns + "t").Select(t => t.Value))
                            : (object)v;
                        int row, col;
                        ParseReference((string)c.Attribute("r"), out row, out col);
                        sheet[row, col] = value;
                    }
                }
                FirstExcelPage = sheet;
            }
        }

        public void Close()
        {
            FirstExcelPage = null;
        }

        /// <summary>"B12" -> row 12, column 2.</summary>
        private static void ParseReference(string reference, out int row, out int col)
        {
            col = 0;
            int i = 0;
            for (; i < reference.Length && char.IsLetter(reference[i]); i++)
                col = col * 26 + (char.ToUpperInvariant(reference[i]) - 'A' + 1);
            row = int.Parse(reference.Substring(i));
        }
    }
}
