using ARK_Cross_Ark_Chat;
using ARK_Cross_Ark_Chat.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BackEnd.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Eight cells, padded to fourteen: the first box is off, the second on, and only the chat
        /// webhook is set. The directory need not exist.
        /// </summary>
        private static readonly string Saved = Harness.Row("127.0.0.1", 27020, "secret", "/srv/island", "Island", false, true, "http://127.0.0.1:1/chat");

        // Types the file name into a file dialog and presses its Open or Save button.
        private static void ChooseFile(Form dialog, string path)
        {
            // Looks only at the dialog's controls and their direct children; the first drop-down
            // combo box is taken as the file name box.
            var controls = dialog.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).ToList();
            controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            controls.OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("Open")).PerformClick();
        }

        [Fact]
        public void ExportWritesTheGridToACsvFileAndImportReadsItBackWithEnableOff()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            using (var form = Harness.Open(Saved))
            {
                Harness.Answer(dialog => ChooseFile(dialog, path));
                Harness.Click(form, "ExportToolStripMenuItem");
                // One line, no header, fields separated by commas and boxes written True or False.
                Assert.Equal("127.0.0.1,27020,secret,/srv/island,Island,False,True,http://127.0.0.1:1/chat,,False,,,False,,", File.ReadAllLines(path).Single());

                // Ticks the first box in the file so the import can be seen turning it off.
                File.WriteAllText(path, File.ReadAllText(path).Replace("False,True", "True,True"));
                Harness.Answer(dialog => ChooseFile(dialog, path));
                Harness.Click(form, "ImportToolStripMenuItem");
                Assert.Contains("Data imported successfully.", Harness.Log(form));
                DataGridViewRow row = Harness.Grid(form).Rows[0];
                // Values come back as the strings read, port included; only the first box is
                // replaced, with "false".
                Assert.Equal(new object[] { "127.0.0.1", "27020", "secret", "/srv/island", "Island", "false", "True", "http://127.0.0.1:1/chat" },
                    row.Cells.Cast<DataGridViewCell>().Take(8).Select(c => c.Value));
            }
        }

        [Fact]
        public void EachToggleTicksItsColumnInEveryRowThenUnticksIt()
        {
            string url = "http://127.0.0.1:1/";
            // A real log directory and all webhooks make the row complete, so ticking any box is
            // kept; two rows show every row is changed.
            string complete = Harness.Row("127.0.0.1", 27020, "secret", Harness.ServerDirectory(), "Island", false, false, url, "", false, url, "", false, url);
            using (var form = Harness.Open(complete, complete))
            {
                // Evaluated again on each Assert.All; the new-row line is left out, as its cells
                // stay empty.
                var rows = Harness.Grid(form).Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow);
                foreach (var toggle in new[] { ("ToggleAllRCONToolStripMenuItem", "EnableRCON"), ("ToggleAllDiscordToolStripMenuItem", "EnableDiscord"),
                    ("ToggleAdminLoggingToolStripMenuItem", "AdminLogging"), ("ToggleTribeLoggingToolStripMenuItem", "EnableTribeLogs") })
                {
                    // The first click ticks the column in every row, the second unticks it.
                    Harness.Click(form, toggle.Item1);
                    Assert.All(rows, row => Assert.Equal(true, row.Cells[toggle.Item2].Value));
                    Harness.Click(form, toggle.Item1);
                    Assert.All(rows, row => Assert.Equal(false, row.Cells[toggle.Item2].Value));
                }
            }
        }

        [Fact]
        public void TheAdminsDialogEditsTheAdminsAndSavesThemOnOK()
        {
            Harness.Reset();
            // The admin names and IDs are comma-joined lists matched by position.
            Settings.Default.Admins = "Alice";
            Settings.Default.AdminIDs = "11";
            using (var form = Harness.Show())
            {
                object[] shown = null;
                // Armed before the click because the dialog is modal and the click returns only
                // once it has closed.
                Harness.Answer(dialog =>
                {
                    DataGridView admins = dialog.Controls.OfType<DataGridView>().Single();
                    shown = admins.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                    admins.Rows.Add("Bob", "22");
                    // The accept button is OK, so the lists are rebuilt from the grid, Alice kept
                    // and Bob added.
                    dialog.AcceptButton.PerformClick();
                });
                Harness.Click(form, "AdminsToolStripMenuItem");

                Assert.Equal(new object[] { "Alice", "11" }, shown);

                Assert.Equal(new[] { "Alice", "Bob" }, form.Admins);
                // Reload reads back the stored settings, proving OK saved them and did not only
                // change them in memory.
                Settings.Default.Reload();
                Assert.Equal("Alice,Bob", Settings.Default.Admins);
                Assert.Equal("11,22", Settings.Default.AdminIDs);
            }
        }

        [Fact]
        public void ShowLogsShowsThenHidesTheLogPane()
        {
            using (var form = Harness.Open())
            {
                SplitContainer split = Harness.Get<SplitContainer>(form, "splitContainer1");
                Harness.Click(form, "ShowLogsToolStripMenuItem");
                Assert.False(split.Panel2Collapsed);
                Harness.Click(form, "ShowLogsToolStripMenuItem");
                Assert.True(split.Panel2Collapsed);
            }
        }

        [Fact]
        public void MinimisingGoesToTheTrayWhoseMenuShowsTheWindowAndExits()
        {
            // No using, since the tray's Exit item disposes the form.
            var form = Harness.Open();
            NotifyIcon tray = Harness.Get<NotifyIcon>(form, "SysTrayIcon");
            form.WindowState = FormWindowState.Minimized;
            // The tray icon appears only after the resize is handled, hence the pump.
            Assert.True(Harness.Pump(() => tray.Visible));
            Assert.False(form.ShowInTaskbar);

            Harness.Get<ToolStripMenuItem>(form, "SysTrayShow").PerformClick();
            Assert.True(Harness.Pump(() => form.WindowState == FormWindowState.Normal));
            Harness.Get<ToolStripMenuItem>(form, "SysTrayExit").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ExitSavesTheRowsWithEnableOffAndTheWindowsPlaceAndSize()
        {
            var form = Harness.Open(Saved);
            // Ticked here, yet the saved row's sixth field reads "false".
            Harness.Grid(form).Rows[0].Cells["EnableRCON"].Value = true;
            form.Location = new Point(50, 60);
            form.Size = new Size(800, 350);

            Harness.Click(form, "ExitToolStripMenuItem");

            Assert.True(form.IsDisposed);
            Settings.Default.Reload();
            // Fields are separated by ";" as Harness.Row builds them, with the three blank boxes
            // written False.
            Assert.Equal("127.0.0.1;27020;secret;/srv/island;Island;false;True;http://127.0.0.1:1/chat;;False;;;False;;", Settings.Default.SaveData[0]);
            Assert.Equal(new Point(50, 60), Settings.Default.Location);
            Assert.Equal(new Size(800, 350), Settings.Default.Size);
        }
    }
}
