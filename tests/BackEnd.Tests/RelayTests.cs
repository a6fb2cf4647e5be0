using ARK_Cross_Ark_Chat;
using ARK_Cross_Ark_Chat.Properties;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BackEnd.Tests
{
    public class RelayTests
    {
        // Fills a row for a game server stand-in as a person would, ticks its boxes, then Enable last;
        // gives the row's server directory.
        private static string AddServer(Form1 form, Peer server, string map, Peer webhook, string channelID = "", string adminChannelID = "")
        {
            string directory = Harness.ServerDirectory();
            string url = "http://127.0.0.1:" + webhook.Port + "/";
            DataGridView grid = Harness.Grid(form);
            DataGridViewRow row = grid.Rows[grid.Rows.Add("127.0.0.1", server.Port.ToString(), map.ToLower(), directory, map, false, false, url + "chat", channelID, false, url + "admin", adminChannelID, false, url + "tribe")];
            foreach (string box in new[] { "EnableDiscord", "AdminLogging", "EnableTribeLogs", "EnableRCON" })
            {
                row.Cells[box].Value = true;
            }
            return directory;
        }

        /// <summary>
        /// Adds the texts as timestamped lines at the end of ServerGame.log, as the game server
        /// would.
        /// </summary>
        private static void Append(string directory, params string[] texts) =>
            File.AppendAllLines(Harness.GameLog(directory), Array.ConvertAll(texts, Harness.Line));

        [Fact]
        public void EnablingTakesTheNewestLogAsItStandsAsTheStartingPoint()
        {
            using (var webhook = new Peer("DiscordWebhook"))
            using (var island = new Peer("GameServer", "island"))
            using (var form = Harness.Open())
            {
                string directory = Harness.ServerDirectory(Harness.Line("Ann (Annie): older file"));
                // The older file is dated an hour back and renamed, leaving ServerGame.log the
                // newest; nothing from it may be sent either.
                File.SetLastWriteTime(Harness.GameLog(directory), DateTime.Now.AddHours(-1));
                File.Move(Harness.GameLog(directory), Path.Combine(directory, "ShooterGame", "Saved", "Logs", "ServerGame_1.log"));
                File.WriteAllLines(Harness.GameLog(directory), new[] { Harness.Line("Ann (Annie): before enabling") });
                DataGridViewRow row = Harness.Grid(form).Rows[Harness.Grid(form).Rows.Add("127.0.0.1", island.Port.ToString(), "island", directory, "Island", false, false, "http://127.0.0.1:" + webhook.Port + "/chat")];
                row.Cells["EnableDiscord"].Value = true;
                row.Cells["EnableRCON"].Value = true;

                Append(directory, "Ann (Annie): after enabling");

                Assert.True(webhook.Saw("/chat [Island] Ann (Annie): after enabling"));
                // By the time a later line has been posted, an earlier one would have shown, so a
                // short wait is enough.
                Assert.False(webhook.Saw("before enabling", 1));
                Assert.False(webhook.Saw("older file", 0));
            }
        }

        [Fact]
        public void PublicChatGoesToTheWebhookAndToEveryOtherEnabledServerEvenBehindOneWithNoLogYet()
        {
            using (var webhook = new Peer("DiscordWebhook"))
            using (var island = new Peer("GameServer", "island"))
            using (var center = new Peer("GameServer", "center"))
            using (var form = Harness.Open())
            {
                // Center is added first with no log, so it sits ahead of Island in the grid and
                // must not hold back relaying.
                File.Delete(Harness.GameLog(AddServer(form, center, "Center", webhook)));
                string directory = AddServer(form, island, "Island", webhook);

                Append(directory, "Bob (Bobby): hello all");

                Assert.True(webhook.Saw("/chat [Island] Bob (Bobby): hello all"));
                Assert.True(center.Saw("ServerChat [Island] Bob (Bobby): hello all"));
                // The server a line came from does not get it back.
                Assert.False(island.Saw("ServerChat", 1));
            }
        }

        [Fact]
        public void AdminCommandsAndTribeLogsGoToTheirWebhooksAndChatNeedsSlashAllWhenRequired()
        {
            using (var webhook = new Peer("DiscordWebhook"))
            using (var island = new Peer("GameServer", "island"))
            using (var form = Harness.Open())
            {
                string directory = AddServer(form, island, "Island", webhook);
                // Only chat starting with /all is relayed after this; the posted text keeps the
                // "/all".
                Harness.Click(form, "ForceSAllToolStripMenuItem");

                Append(directory,
                    "AdminCmd: ServerChat hi (PlayerName: Ann, ARKID: 1, SteamID: 2)",
                    "Tribe Dodos, ID 123: Day 5, 12:00:00: Bob froze a Dodo",
                    "Bob (Bobby): no slash",
                    "Bob (Bobby): /all with slash");

                // Admin commands go without a map tag, while tribe and chat lines start with
                // [Island].
                Assert.True(webhook.Saw("/admin 2024.05.01_12.00.00: AdminCmd: ServerChat hi (PlayerName: Ann, ARKID: 1, SteamID: 2)"));
                Assert.True(webhook.Saw("/tribe [Island] Tribe Dodos, ID 123: Day 5, 12:00:00: Bob froze a Dodo"));
                Assert.True(webhook.Saw("/chat [Island] Bob (Bobby): /all with slash"));
                Assert.False(webhook.Saw("no slash", 1));
            }
        }

        [Theory]
        [InlineData("Alice", "42", "/chat [Island] Bob (Bobby): <@42> look @ here @ everyone")]
        [InlineData("", "", "/chat [Island] Bob (Bobby): @alice look @ here @ everyone")]
        public void AdminNamesBecomeMentionsAndHereAndEveryoneAreDefused(string admins, string adminIDs, string posted)
        {
            using (var webhook = new Peer("DiscordWebhook"))
            using (var island = new Peer("GameServer", "island"))
            {
                // Admins are set before Show because the form reads them at start.
                Harness.Reset();
                Settings.Default.Admins = admins;
                Settings.Default.AdminIDs = adminIDs;
                using (var form = Harness.Show())
                {
                    Append(AddServer(form, island, "Island", webhook), "Bob (Bobby): @alice look @here @everyone");

                    Assert.True(webhook.Saw(posted));
                }
            }
        }

        [Fact]
        public void TheBotCarriesDiscordChatAndAdminCommandsToTheServer()
        {
            using (var webhook = new Peer("DiscordWebhook"))
            using (var island = new Peer("GameServer", "island"))
            using (var form = Harness.Open())
            {
                // A line on channel 100, the chat channel given below, reaches the server as
                // ServerChat from [DISCORD] without the mention. A line on 200, the admin channel,
                // runs the text after the map name as a command.
                Console.SetIn(new StringReader("100 7 Carol <@1> hello from discord\n200 7 Carol <@1> Island listplayers\n"));

                AddServer(form, island, "Island", webhook, "100", "200");

                Assert.True(island.Saw("ServerChat [DISCORD] Carol: hello from discord"));
                Assert.True(island.Saw("listplayers"));
                // A command run from Discord is also posted to the admin webhook.
                Assert.True(webhook.Saw("/admin listplayers"));
            }
        }
    }
}
