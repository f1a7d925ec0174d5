using System;
using System.Windows.Forms;
using System.Collections;

namespace MamClient2.FolderStation
{
    /// <summary>
    /// Orders ListViewItems by the text of one sub-item column. A true flag sorts ascending; false
    /// swaps the arguments to sort descending.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        bool sort_b;
        int col;

        /// <summary>
        /// Column 0 with the flag left false, so it sorts descending.
        /// </summary>
        public ListViewItemComparer()
        {
            col = 0;
        }

        public ListViewItemComparer(int column, bool sort)
        {
            col = column;
            sort_b = sort;
        }

        /// <summary>
        /// Both arguments must be ListViewItems with more than col sub-items, or the cast or the
        /// index throws.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (sort_b)
            {
                return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
            }
            else
            {
                return String.Compare(((ListViewItem)y).SubItems[col].Text, ((ListViewItem)x).SubItems[col].Text);
            }
        }
    }
}
