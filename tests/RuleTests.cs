/*
 * Checks the folder station's comparison and grid-row rules against sample data, with alice's
 * ClientEntrance over sample-data.xml turning ids into names. One test gives a difference picker
 * an original and a modified folder and reads the steps it lists. The other builds grid rows from
 * entries and from folder defaults, then reads them back as rights and as entries.
 */
using System.Collections.Generic;
using System.Linq;
using Mam;
using Mam.Entity;
using Mam.Server;
using MamClient2.FolderStation.Properties;
using MamClient2.Shell;
using Xunit;

namespace MamClient2.FolderStation.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Static, so sample-data.xml is read once, when the class is first used. From the names
        /// the tests expect, user 3 is bob, user 4 is carol and role 2 is Reviewers.
        /// </summary>
        static readonly ClientEntrance Names = new ClientEntrance(new XmlFileServer("sample-data.xml"), "alice");

        /// <summary>
        /// A user entry carries its id with RoleId 0, and a role entry carries its id with UserId
        /// 0. Entry(2, 0) reading as a user and the default row giving 0, 0 both bear this out.
        /// </summary>
        static MamFolderUser Entry(int userId, int roleId, UserRights rights)
        {
            return new MamFolderUser { UserId = userId, RoleId = roleId, FolderVisible = true, Rights = rights };
        }

        [Fact]
        public void ThePickerListsAddedChangedAndRemovedEntriesAndChangedDefaults()
        {
            MamFolder original = new MamFolder { Users = new List<MamFolderUser> { Entry(3, 0, UserRights.Upload), Entry(0, 1, UserRights.Upload), Entry(4, 0, UserRights.None) } };
            // Against the original, bob goes from Upload to Download, role 1 is unchanged, user 4
            // is dropped, role 2 is new and the defaults turn visible. That gives four expected
            // steps, with none for role 1.
            MamFolder modified = new MamFolder { DefaultFolderVisible = true, Users = new List<MamFolderUser> { Entry(3, 0, UserRights.Download), Entry(0, 1, UserRights.Upload), Entry(0, 2, UserRights.None) } };

            List<FolderUserUpdateInfo> steps = new FolderDifferencePicker(Names, original, modified).UpdatedUsers;

            // The expected order is changed or added entries in the modified folder's order, then
            // removals, then the defaults row. The defaults row's operation has no user or role
            // suffix.
            Assert.Equal(new[] { Resources.AddOrUpdate + Resources.User, Resources.AddOrUpdate + Resources.Role, Resources.Delete + Resources.User, Resources.AddOrUpdate },
                steps.Select(step => step.Operation));
            Assert.Equal(new[] { "bob", "Reviewers", "carol", Resources.OtherUser }, steps.Select(step => step.UserName));
            // bob's step shows his new rights, Download only, so the Upload column is empty.
            Assert.Equal(new[] { "", Resources.YesTag }, new[] { steps[0].CanUpload, steps[0].CanDownload });
            // A deep copy is a different object with the same content, and it gives no steps.
            Assert.Empty(new FolderDifferencePicker(Names, original, XmlUtility.DeepClone(original)).UpdatedUsers);
        }

        [Fact]
        public void ARowReadsEveryRightsFlagAndGivesItBackToTheRightId()
        {
            UserRights all = UserRights.Upload | UserRights.AuditContent | UserRights.AddCatalog | UserRights.AuditCatalog | UserRights.Download;
            // The cases are None, Upload with AuditCatalog, the other three flags, and all five
            // flags, so each flag is both set and clear in some case.
            foreach (UserRights rights in new[] { UserRights.None, UserRights.Upload | UserRights.AuditCatalog, all ^ UserRights.Upload ^ UserRights.AuditCatalog, all })
            {
                FolderUserDataRow role = FolderUserDataRow.CreateFrom(Entry(0, 2, rights), Names);
                Assert.Equal(rights, role.CombineUserRights());
                MamFolderUser entry = role.CreateFolderUser();
                Assert.Equal(new[] { 0, 2 }, new[] { entry.UserId, entry.RoleId });
                Assert.Equal(rights, entry.Rights);
            }

            FolderUserDataRow user = FolderUserDataRow.CreateFrom(Entry(2, 0, UserRights.None), Names);
            Assert.Equal(FolderUserType.User, user.UserType);
            // Id 2 as a user and id 2 as a role are different rows.
            Assert.False(user.IsSame(FolderUserDataRow.CreateFrom(Entry(0, 2, UserRights.None), Names)));

            FolderUserDataRow other = FolderUserDataRow.CreateFolderDefaultUserFrom(new MamFolder { DefaultFolderVisible = true, DefaultRights = UserRights.AddCatalog });
            // AddCatalog shows up as the catalog column.
            Assert.True(other.FolderVisible && other.CanCatalog && !other.CanDownload);
            Assert.Equal(new[] { 0, 0 }, new[] { other.CreateFolderUser().UserId, other.CreateFolderUser().RoleId });
        }
    }
}
