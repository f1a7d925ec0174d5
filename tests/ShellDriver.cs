/*
 * Test harness that copies the sample data file to a temporary file with the RunningParams value
 * swapped in, then starts the shell on that copy for the given user. It finds controls and menu
 * entries by walking the shell's control tree, and reads the grid rows and the folders saved in
 * the data file. Modal dialogs are answered by a UI timer that looks for an open modal form, so
 * WhenShown has to be armed before the click or selection that opens the dialog. Every action ends
 * with Application.DoEvents so pending window messages are handled before the test asserts. The
 * assembly attribute runs tests one at a time, so only one shell and its dialog timers are live at
 * once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Mam.Entity;
using Mam.Server;
using MamClient2.FolderStation.Properties;
using MamClient2.Shell;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MamClient2.FolderStation.Tests
{
    /// <summary>
    /// Starts the shell as the README does, on a copy of the sample data file, and works its
    /// window as a user would.
    /// </summary>
    sealed class ShellDriver : IDisposable
    {
        public readonly string DataFile = Path.GetTempFileName();
        public readonly ShellForm Shell;

        public ShellDriver(string user = "alice", string runningParams = "None")
        {
            // Only the exact text RunningParams="None" is replaced, so with the default "None" the
            // copy matches the sample file.
            File.WriteAllText(DataFile, File.ReadAllText("sample-data.xml").Replace("RunningParams=\"None\"", "RunningParams=\"" + runningParams + "\""));
            Shell = ShellApplication.Start(DataFile, user);
            Shell.Show();
            Application.DoEvents();
        }

        public T Find<T>() where T : Control
        {
            return All(Shell).OfType<T>().FirstOrDefault();
        }

        static IEnumerable<Control> All(Control parent)
        {
            // Pre-order walk where each control comes before its children, so Find returns the
            // first match in that order.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        public TreeView Tree { get { return Find<TreeView>(); } }
        public DataGridView Grid { get { return Find<DataGridView>(); } }
        public IFolderDetailView Detail { get { return Find<FolderDetailView>(); } }

        public IEnumerable<ToolStripItem> MenuEntries
        {
            // Yields only the entries under each top-level menu, not the top-level items
            // themselves; the cast throws if a top-level item is not a ToolStripMenuItem.
            get { return Shell.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(top => top.DropDownItems.Cast<ToolStripItem>()); }
        }

        public void Click(string menuEntry)
        {
            // Single throws when no entry has this text or when more than one does.
            MenuEntries.Single(item => item.Text == menuEntry).PerformClick();
            Application.DoEvents();
        }

        public void Select(string folderName)
        {
            // Searches every tree level, so nested folders can be selected by name; names must be
            // unique in the tree.
            Tree.SelectedNode = Nodes(Tree.Nodes).Single(node => node.Text == folderName);
            Application.DoEvents();
        }

        public static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(Nodes(node.Nodes)));
        }

        public string[] RowNames
        {
            // The folder name is read from column 1 of each row.
            get { return Grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[1].Value).ToArray(); }
        }

        /// <summary>The folders as the server wrote them to the data file.</summary>
        public List<MamFolder> StoredFolders
        {
            get
            {
                using (StreamReader reader = new StreamReader(DataFile))
                {
                    // Deserializes the file again on each read, so it shows what the shell has
                    // saved so far.
                    return ((MamServerData)new XmlSerializer(typeof(MamServerData)).Deserialize(reader)).Folders;
                }
            }
        }

        public MamFolder Stored(string folderName)
        {
            return StoredFolders.Single(folder => folder.Name == folderName);
        }

        /// <summary>Works the next modal dialog that shows, from inside its modal loop.</summary>
        public static void WhenShown(Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while the dialog's
            // modal loop runs.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                if (dialog != null)
                {
                    // Disposing the timer before answering means it handles only one dialog.
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next message box or dialog with this result.</summary>
        public static void WhenShown(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it and returns that result to the code
            // that showed it.
            WhenShown(dialog => dialog.DialogResult = result);
        }

        public static T[] Controls<T>(Form dialog)
        {
            return All(dialog).OfType<T>().ToArray();
        }

        public static void PressOK(Form dialog)
        {
            Controls<Button>(dialog).Single(button => button.Text == Resources.OK).PerformClick();
        }

        public void Dispose()
        {
            // The shell is disposed before its data file is deleted.
            Shell.Dispose();
            File.Delete(DataFile);
        }
    }
}
