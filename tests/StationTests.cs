/*
 * End-to-end tests that start the shell through ShellDriver on a fresh copy of the sample data and
 * act as a folder manager. They check the menus, the folder tree, the grid rows and the folders
 * saved in the data file. Each test disposes its driver at the end, which deletes the temporary
 * data file. When an action opens a confirmation or a dialog, the test calls WhenShown first,
 * because the click does not return until the modal dialog closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MamClient2.FolderStation.Properties;
using Xunit;

namespace MamClient2.FolderStation.Tests
{
    public class StationTests
    {
        /// <summary>
        /// The number of menu entries depends on RunningParams: 5 with "None" and 3 with
        /// "FolderModifyNotNeedAuditor".
        /// </summary>
        [Theory]
        [InlineData("None", 5)]
        [InlineData("FolderModifyNotNeedAuditor", 3)]
        public void AFolderManagerGetsTheStationWithItsMenuTreeAndDetailView(string runningParams, int menuEntries)
        {
            using (ShellDriver driver = new ShellDriver("alice", runningParams))
            {
                Assert.Equal(Resources.FolderManage, driver.Shell.MainMenuStrip.Items[0].Text);
                Assert.Equal(menuEntries, driver.MenuEntries.Count());
                // Pre-order order: Football follows Sports because it is Sports's child, which the
                // delete test also relies on.
                Assert.Equal(new[] { "News", "Sports", "Football", "Archive" }, ShellDriver.Nodes(driver.Tree.Nodes).Select(node => node.Text));
                Assert.NotNull(driver.Detail);
            }
        }

        [Fact]
        public void AUserWithoutFolderManageGetsNoStation()
        {
            using (ShellDriver driver = new ShellDriver("bob"))
            {
                // Without the folder-manage right, bob gets an empty menu and no LayoutView
                // anywhere in the shell.
                Assert.Empty(driver.Shell.MainMenuStrip.Items);
                Assert.Null(driver.Find<LayoutView>());
            }
        }

        [Fact]
        public void SelectingAFolderShowsItsUsersRolesAndOtherRow()
        {
            using (ShellDriver driver = new ShellDriver())
            {
                // News is selected at start, and its grid lists users, then roles, then the Other
                // row last.
                Assert.Equal(new[] { "bob", "Editors", Resources.OtherUser }, driver.RowNames);
                driver.Select("Archive");
                Assert.Equal(new[] { "Reviewers", Resources.OtherUser }, driver.RowNames);
                // The first cell is the row kind and the second is the name, followed by six
                // boolean right cells.
                Assert.Equal(new object[] { Resources.Role, "Reviewers", true, false, true, false, true, false },
                    driver.Grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(cell => cell.Value));
            }
        }

        [Fact]
        public void LeavingAModifiedFolderAsksAndCancelKeepsIt()
        {
            using (ShellDriver driver = new ShellDriver())
            {
                // Editing a cell marks the folder as modified; the assertion after the cancelled
                // move expects the user's Upload right to be cleared.
                driver.Grid.Rows[0].Cells[3].Value = false;
                Assert.True(driver.Detail.IsFolderModified);

                // Cancel keeps News selected and keeps the unsaved edit; OK lets the selection
                // move and drops the edit.
                ShellDriver.WhenShown(DialogResult.Cancel);
                driver.Select("Sports");
                Assert.Equal("News", driver.Tree.SelectedNode.Text);
                Assert.False(driver.Detail.Folder.Users[0].Rights.HasFlag(Mam.UserRights.Upload));

                ShellDriver.WhenShown(DialogResult.OK);
                driver.Select("Sports");
                Assert.Equal(new[] { "bob", Resources.OtherUser }, driver.RowNames);
            }
        }

        [Fact]
        public void AddFolderUserAddsTheCheckedUsersAndRolesOnce()
        {
            using (ShellDriver driver = new ShellDriver())
            {
                string[] users = null;
                ShellDriver.WhenShown(dialog =>
                {
                    CheckedListBox[] lists = ShellDriver.Controls<CheckedListBox>(dialog);
                    // The first list holds users and the second holds roles; the user names are
                    // captured here so they can be checked after the dialog closes.
                    users = lists[0].Items.Cast<object>().Select(user => user.ToString()).ToArray();
                    // bob is already on News, so checking him again must not add a second bob row.
                    lists[0].SetItemChecked(Array.IndexOf(users, "bob"), true);
                    lists[0].SetItemChecked(Array.IndexOf(users, "carol"), true);
                    // Role index 1 is expected to appear as Reviewers in the resulting rows.
                    lists[1].SetItemChecked(1, true);
                    ShellDriver.PressOK(dialog);
                });
                driver.Click(Resources.AddFolderUser);

                Assert.Equal(new[] { "alice", "bob", "carol" }, users);
                Assert.Equal(new[] { "bob", "Editors", "carol", "Reviewers", Resources.OtherUser }, driver.RowNames);
                Assert.True(driver.Detail.IsFolderModified);
            }
        }

        [Fact]
        public void RemoveFolderUserRemovesTheSelectedRowsButNotOther()
        {
            using (ShellDriver driver = new ShellDriver())
            {
                // SelectAll includes the Other row, which must survive removal.
                driver.Grid.SelectAll();
                // Answering No leaves all three rows in place.
                ShellDriver.WhenShown(DialogResult.No);
                driver.Click(Resources.RemoveFolderUser);
                Assert.Equal(3, driver.RowNames.Length);

                ShellDriver.WhenShown(DialogResult.Yes);
                driver.Click(Resources.RemoveFolderUser);
                Assert.Equal(new[] { Resources.OtherUser }, driver.RowNames);
                // After Yes, the folder's Users list is empty and only the Other row remains in
                // the grid.
                Assert.Empty(driver.Detail.Folder.Users);
            }
        }

        [Fact]
        public void CreateFolderAddsAFolderUnderTheSelectedOneThatSavesWithANewName()
        {
            // Runs with "FolderModifyNotNeedAuditor", the setting under which the folder is saved
            // straight to the data file.
            using (ShellDriver driver = new ShellDriver("alice", "FolderModifyNotNeedAuditor"))
            {
                driver.Select("Sports");
                driver.Click(Resources.CreateFolder);
                // A new folder starts with the default Resources.Folder name and becomes the
                // selected child of Sports.
                Assert.Equal(Resources.Folder, driver.Tree.SelectedNode.Text);
                Assert.Equal("Sports", driver.Tree.SelectedNode.Parent.Text);

                // The first TextBox in the control walk is the folder name field, and changing it
                // marks the folder as modified.
                driver.Find<TextBox>().Text = "Basketball";
                Assert.True(driver.Detail.IsFolderModified);
                ShellDriver.WhenShown(DialogResult.Yes);
                driver.Click(Resources.SaveFolder);
                // The saved record carries its parent in ParentId, and the tree node takes the new
                // name after the save.
                Assert.Equal(2, driver.Stored("Basketball").ParentId);
                Assert.Equal("Basketball", driver.Tree.SelectedNode.Text);
            }
        }

        [Fact]
        public void DeleteFolderAsksThenRemovesTheFolderWithItsSubFolders()
        {
            using (ShellDriver driver = new ShellDriver())
            {
                driver.Select("Sports");
                // Answering No leaves all four folders in the data file.
                ShellDriver.WhenShown(DialogResult.No);
                driver.Click(Resources.DeleteFolder);
                Assert.Equal(4, driver.StoredFolders.Count);

                ShellDriver.WhenShown(DialogResult.Yes);
                driver.Click(Resources.DeleteFolder);
                // Deleting Sports also removes its child Football from the file, and selection
                // falls back to News.
                Assert.Equal(new[] { "News", "Archive" }, driver.StoredFolders.Select(folder => folder.Name));
                Assert.Equal("News", driver.Tree.SelectedNode.Text);
            }
        }
    }
}
