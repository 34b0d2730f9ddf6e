/*
 * Plain data holders: a column's caption and width, and a row of strings whose Values list the
 * constructor creates empty.
 */
using System;
using System.Collections.Generic;

namespace wpf_project.core.utils
{
    public class ColumnData
    {
        public String Text { get; set; }
        public int Width { get; set; }
    }

    public class RowData
    {
        public List<String> Values { get; set; }

        public RowData()
        {
            Values = new List<string>();
        }
    }
}
