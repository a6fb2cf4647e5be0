/*
 * Checks that starting the main form restores saved settings and runs an update check at startup.
 * Harness seeds the settings and shows the form. The first test then reads back the server grid,
 * admin lists, window position and size, and tray icon. The second test reads the questions
 * Harness recorded and the form's log.
 */
using ARK_Cross_Ark_Chat.Properties;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BackEnd.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartBringsBackTheWindowAdminsAndRowsFromTheSettings()
        {
            // The saved row's eight fields are compared, in order, with the first eight grid cells
            // below. The port comes back as the string "27020".
            Harness.Reset(Harness.Row("127.0.0.1", 27020, "secret", "/srv/island", "Island", false, true, "http://127.0.0.1:1/chat"));
            Settings.Default.Admins = "Alice,Bob";
            Settings.Default.AdminIDs = "11,22";
            Settings.Default.Location = new Point(30, 40);
            Settings.Default.Size = new Size(900, 300);

            using (var form = Harness.Show())
            {
                DataGridViewRow row = Harness.Grid(form).Rows[0];
                Assert.Equal(new object[] { "127.0.0.1", "27020", "secret", "/srv/island", "Island", false, true, "http://127.0.0.1:1/chat" },
                    row.Cells.Cast<DataGridViewCell>().Take(8).Select(c => c.Value));
                Assert.Equal(2, Harness.Grid(form).Rows.Count); // the row, and the new row
                Assert.Equal(new[] { "Alice", "Bob" }, form.Admins);
                Assert.Equal(new[] { "11", "22" }, form.AdminIDs);
                Assert.Equal(new Point(30, 40), form.Location);
                Assert.Equal(new Size(900, 300), form.Size);
                Assert.NotNull(Harness.Get<NotifyIcon>(form, "SysTrayIcon").Icon);
            }
        }

        [Fact]
        public void StartChecksForAnUpdateAndAsksWhenTheVersionCannotBeRead()
        {
            using (var form = Harness.Open())
            {
                // Exactly one question is expected, and it must be the update question.
                Assert.Equal(new[] { "New Version Available" }, Harness.Asked);
                Assert.Contains("VersionsMatch", Harness.Log(form));
            }
        }
    }
}
