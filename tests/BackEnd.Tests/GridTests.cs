using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BackEnd.Tests
{
    public class GridTests
    {
        [Fact]
        public void RowsAreAddedEditedMaskedAndRemovedWhenEmptied()
        {
            using (var form = Harness.Open())
            {
                DataGridView grid = Harness.Grid(form);
                // Cells go in column order: IP, port, password, directory, map, two boxes, chat
                // webhook, channel ID.
                grid.Rows.Add("127.0.0.1", "27020", "secret", Harness.ServerDirectory(), "Island", true, true, "http://127.0.0.1:1/chat", "555");
                DataGridViewRow row = grid.Rows[0];
                row.Cells["MapName"].Value = "Center";
                Assert.Equal(true, row.Cells["EnableRCON"].Value);
                Assert.Equal("Center", row.Cells["MapName"].Value);

                // Secret cells show one asterisk per character: "secret" gives 6, the 23-character
                // webhook gives 23, "555" gives 3; the IP is shown as it is.
                Assert.Equal("******", row.Cells["AdminPass"].FormattedValue);
                Assert.Equal("***********************", row.Cells["DiscordWebhook"].FormattedValue);
                Assert.Equal("***", row.Cells["DiscordChannelID"].FormattedValue);
                Assert.Equal("127.0.0.1", row.Cells["ServerIP"].FormattedValue);

                // .NET formats the header cells too, at row -1; Mono's grid does not, so it is raised here.
                var header = new DataGridViewCellFormattingEventArgs(grid.Columns["DiscordWebhook"].Index, -1, "Discord Webhook", typeof(string), grid.ColumnHeadersDefaultCellStyle);
                // OnCellFormatting is protected, so it is reached by reflection.
                typeof(DataGridView).GetMethod("OnCellFormatting", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { header });
                // The header text must pass through unmasked, and row -1 must not be used as a row
                // index.
                Assert.Equal("Discord Webhook", header.Value);
                Assert.DoesNotContain("Index", Harness.Log(form));

                // Clearing the required cells one at a time must not throw part way. A count of
                // one means the emptied row is gone and only the new-row line is left.
                foreach (string column in new[] { "ServerIP", "RCONPort", "AdminPass", "ServerDirectory", "MapName" })
                {
                    row.Cells[column].Value = null;
                }
                Assert.Equal(1, grid.Rows.Count);
                Assert.DoesNotContain("Exception", Harness.Log(form));
            }
        }

        /// <summary>
        /// Null in the last argument means the case expects the box unticked but no particular log
        /// line.
        /// </summary>
        [Theory]
        [InlineData("ServerIP", "300.1.1.1", "EnableRCON", "Invalid IP")]
        [InlineData("RCONPort", "port", "EnableRCON", "Invalid RCON")]
        [InlineData("ServerDirectory", "/no/such/directory", "EnableRCON", "Missing directory")]
        [InlineData("MapName", "", "EnableRCON", null)]
        [InlineData("DiscordWebhook", "", "EnableDiscord", null)]
        [InlineData("TribeWebhook", "", "EnableTribeLogs", null)]
        [InlineData("AdminWebhook", "", "AdminLogging", null)]
        public void AChangedCellThatBreaksARowUnticksItsBox(string column, string value, string box, string logged)
        {
            using (var form = Harness.Open())
            {
                DataGridView grid = Harness.Grid(form);
                // All three webhooks are filled, so every box can stay ticked until the one
                // changed cell breaks the row.
                grid.Rows.Add("127.0.0.1", "27020", "secret", Harness.ServerDirectory(), "Island", true, true, "http://127.0.0.1:1/chat", "", true, "http://127.0.0.1:1/admin", "", true, "http://127.0.0.1:1/tribe");
                DataGridViewRow row = grid.Rows[0];
                // The box is ticked and checked first, so an untick afterwards is caused by the
                // change alone.
                row.Cells[box].Value = true;
                Assert.Equal(true, row.Cells[box].Value);

                row.Cells[column].Value = value;

                Assert.Equal(false, row.Cells[box].Value);
                if (logged != null)
                {
                    Assert.Contains(logged, Harness.Log(form));
                }
            }
        }
    }
}
