// Stand-in for the DevExpress controls, which no registry serves: thin subclasses of the
// Windows Forms controls with the members this module calls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value) { Value = value; }
        public object Value { get; private set; }
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }

    public class SimpleButton : Button { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        /// <summary>
        /// Kept apart from the Windows Forms list, which throws on multiple selection; checks
        /// are what this list is read by.
        /// </summary>
        public new SelectionMode SelectionMode { get; set; }

        public new IEnumerable<CheckedListBoxItem> CheckedItems
        {
            get
            {
                foreach (object value in base.CheckedItems) yield return new CheckedListBoxItem(value);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage { }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabPage SelectedTabPage
        {
            get { return (XtraTabPage)SelectedTab; }
            set { SelectedTab = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
