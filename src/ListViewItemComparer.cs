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
        bool _ascending;
        int _column;

        /// <summary>
        /// Column 0 with the flag left false, so it sorts descending.
        /// </summary>
        public ListViewItemComparer()
        {
            _column = 0;
        }

        public ListViewItemComparer(int column, bool ascending)
        {
            _column = column;
            _ascending = ascending;
        }

        /// <summary>
        /// Both arguments must be ListViewItems with more than _column sub-items, or the cast or
        /// the index throws.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (_ascending)
            {
                return String.Compare(((ListViewItem)x).SubItems[_column].Text, ((ListViewItem)y).SubItems[_column].Text);
            }
            else
            {
                return String.Compare(((ListViewItem)y).SubItems[_column].Text, ((ListViewItem)x).SubItems[_column].Text);
            }
        }
    }
}
