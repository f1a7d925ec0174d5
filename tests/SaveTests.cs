/*
 * Drives the folder station through ShellDriver on the folder News, whose user grid rows are bob,
 * Editors and Other. Each test ticks grid cells and sets up the answer to the next dialog with
 * WhenShown ahead of the click that raises it. It then clicks commands by their resource text and
 * reads what the server stored for folders by name. From the cells used, column 3 is Upload and
 * column 7 is Download. Sports and Football lie under News, since the sub-folder options reach
 * them.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mam;
using Mam.Entity;
using MamClient2.FolderStation.Properties;
using Xunit;

namespace MamClient2.FolderStation.Tests
{
    public class SaveTests
    {
        [Fact]
        public void DirectSaveStoresTheFolderAloneAndReloadsIt()
        {
            // This save sets up only one dialog answer, unlike the change-list tests below.
            using (ShellDriver driver = new ShellDriver("alice", "FolderModifyNotNeedAuditor"))
            {
                // Clearing bob's Upload leaves him with Download alone.
                driver.Grid.Rows[0].Cells[3].Value = false;
                ShellDriver.WhenShown(DialogResult.Yes);
                driver.Click(Resources.SaveFolder);

                Assert.Equal(UserRights.Download, driver.Stored("News").Users[0].Rights);
                Assert.Equal(UserRights.Download, driver.Stored("Sports").Users[0].Rights);
                // After the save, nothing counts as modified and News stays selected in the tree.
                Assert.False(driver.Detail.IsFolderModified);
                Assert.Equal("News", driver.Tree.SelectedNode.Text);
            }
        }

        /// <summary>
        /// On News: bob loses Download, Editors is removed and the Other row gains Upload. The
        /// Other step is unchecked in the change list, so RepeatSteps does not replay it.
        /// </summary>
        [Theory]
        [InlineData(0, "", false)]
        [InlineData(1, "bob:Upload", true)]
        [InlineData(2, "bob:Upload", false)]
        public void SaveWithTheChangeListAppliesTheChosenSubFolderOption(int option, string footballUsers, bool footballVisible)
        {
            using (ShellDriver driver = new ShellDriver())
            {
                int steps = 0;
                // bob loses Download and keeps Upload, and the Other row gains Upload. Editors is
                // then selected and removed, with Yes to its confirmation.
                driver.Grid.Rows[0].Cells[7].Value = false;
                driver.Grid.Rows[2].Cells[3].Value = true;
                driver.Grid.Rows[1].Selected = true;
                ShellDriver.WhenShown(DialogResult.Yes);
                driver.Click(Resources.RemoveFolderUser);
                ShellDriver.WhenShown(dialog =>
                {
                    ListView list = ShellDriver.Controls<ListView>(dialog)[0];
                    steps = list.Items.Count;
                    // The Other step is the only one whose operation is plain AddOrUpdate, with no
                    // user or role suffix.
                    list.Items.Cast<ListViewItem>().Single(item => item.Text == Resources.AddOrUpdate).Checked = false;
                    // Option 0 leaves the sub-folders as they were. Options 1 and 2 carry the
                    // checked steps into them, and only option 1 also leaves Football visible by
                    // default.
                    ShellDriver.Controls<RadioButton>(dialog)[option].Checked = true;
                    ShellDriver.PressOK(dialog);
                });
                driver.Click(Resources.SaveFolder);

                // There are three steps: bob's change, the removal of Editors and the Other row.
                Assert.Equal(3, steps);
                MamFolder news = driver.Stored("News");
                Assert.Equal("bob:Upload", Describe(news));
                // News itself takes every edit, including the unchecked one, so its defaults end
                // with Upload beside Download.
                Assert.Equal(UserRights.Upload | UserRights.Download, news.DefaultRights);
                MamFolder football = driver.Stored("Football");
                Assert.Equal(footballUsers, Describe(football));
                Assert.Equal(footballVisible, football.DefaultFolderVisible);
                // Sports starts as bob:Download, and carrying bob's change down turns it into
                // bob:Upload.
                Assert.Equal(option == 0 ? "bob:Download" : "bob:Upload", Describe(driver.Stored("Sports")));
                Assert.False(driver.Detail.IsFolderModified);
            }
        }

        [Fact]
        public void TheChangeListSortsByAClickedColumnBothWaysAndCancelSavesNothing()
        {
            using (ShellDriver driver = new ShellDriver())
            {
                string[][] orders = new string[2][];
                driver.Grid.Rows[0].Cells[3].Value = false;
                driver.Grid.Rows[1].Cells[3].Value = false;
                ShellDriver.WhenShown(dialog =>
                {
                    ListView list = ShellDriver.Controls<ListView>(dialog)[0];
                    // OnColumnClick is protected, so calling it by reflection raises ColumnClick
                    // the way a header click would.
                    MethodInfo columnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    for (int i = 0; i < 2; i++)
                    {
                        columnClick.Invoke(list, new object[] { new ColumnClickEventArgs(1) });
                        orders[i] = list.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray();
                    }
                    dialog.DialogResult = DialogResult.Cancel;
                });
                driver.Click(Resources.SaveFolder);

                // Both rows lose Upload, so there are two steps. The first click sorts column 1
                // up, with bob before Editors; an ordinal comparison would not give this, since
                // 'E' comes before 'b'. The second click reverses the order.
                Assert.Equal(new[] { "bob", "Editors" }, orders[0]);
                Assert.Equal(new[] { "Editors", "bob" }, orders[1]);
                // Cancel closes the list without saving, so News keeps its rights and stays
                // modified.
                Assert.Equal(UserRights.Upload | UserRights.Download, driver.Stored("News").Users[0].Rights);
                Assert.True(driver.Detail.IsFolderModified);
            }
        }

        /// <summary>
        /// User 3 prints as bob, and every other entry prints as role followed by its RoleId. A
        /// folder with no users gives an empty string.
        /// </summary>
        static string Describe(MamFolder folder)
        {
            return string.Join(",", folder.Users.Select(user => (user.UserId == 3 ? "bob" : "role" + user.RoleId) + ":" + user.Rights));
        }
    }
}
