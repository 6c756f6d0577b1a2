/*
 * Orders ListView rows by the text in column SortColumn, and the caller sets that column and Order
 * before sorting. Compare compares two rows as numbers when both texts parse as invariant-culture
 * doubles, and as ordinal text ignoring case otherwise. It negates the result for Descending.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace PrileBex
{
    /// <summary>
    /// Sorts ListView items by the text of one column: as numbers when both texts are numbers,
    /// else as case-insensitive text
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; } = 0;
        public SortOrder Order { get; set; } = SortOrder.None;

        public int Compare(object aX, object aY)
        {
            // With Order None every pair reports equal, so no column decides the order.
            if (Order == SortOrder.None)
            {
                return 0;
            }

            string lTextX = columnText((ListViewItem)aX);
            string lTextY = columnText((ListViewItem)aY);
            double lNumberX;
            double lNumberY;
            int lResult;

            // Both texts must parse for a numeric compare. "2" against "10" compares 2 < 10, but
            // "2" against "10a" falls back to text, where "10a" comes first.
            if (double.TryParse(lTextX, NumberStyles.Float, CultureInfo.InvariantCulture, out lNumberX)
                && double.TryParse(lTextY, NumberStyles.Float, CultureInfo.InvariantCulture, out lNumberY))
            {
                lResult = lNumberX.CompareTo(lNumberY);
            }
            else
            {
                lResult = string.Compare(lTextX, lTextY, StringComparison.OrdinalIgnoreCase);
            }

            if (Order == SortOrder.Descending)
            {
                return -lResult;
            }
            return lResult;
        }

        private string columnText(ListViewItem aItem)
        {
            // A row with fewer subitems than SortColumn gives "". That never parses as a number,
            // and as text it sorts before any non-empty value.
            if (SortColumn < aItem.SubItems.Count)
            {
                return aItem.SubItems[SortColumn].Text;
            }
            return "";
        }
    }
}
