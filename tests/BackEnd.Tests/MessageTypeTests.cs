using ARK_Cross_Ark_Chat;
using Xunit;

namespace BackEnd.Tests
{
    public class MessageTypeTests
    {
        /// <summary>
        /// The last case is chat, "Name (Alias): text", whose text only looks like a kill line, and
        /// it stays PlayerPublic.
        /// </summary>
        [Theory]
        [InlineData("AdminCmd: ServerChat hi (PlayerName: Ann, ARKID: 1, SteamID: 2)", MessageType.Admin)]
        [InlineData("SERVER: restarting soon", MessageType.Server)]
        [InlineData("Tribe Dodos, ID 123: Day 5, 12:00:00: Bob froze a Dodo", MessageType.Tribe)]
        [InlineData("Bob - Lvl 10 (Dodos) was killed! [KillerSID: 5]", MessageType.Tribe)]
        [InlineData("Bob was killed by a Raptor - Lvl 30 ()", MessageType.Tribe)]
        [InlineData("Bob was killed by Ann - Lvl 50 (Raiders)! [KillerSID: 9]", MessageType.Tribe)]
        [InlineData("Rex - Lvl 100 (Rex) (Dodos) was killed by a Giga - Lvl 150 ()!", MessageType.Tribe)]
        [InlineData("Bob (Bobby): was killed by a joke - Lvl 1", MessageType.PlayerPublic)]
        public void EachKindOfLogLineIsSorted(string text, MessageType type)
        {
            using (var form = new Form1())
            {
                // GetMessageType gets the whole log line, timestamp prefix included.
                Assert.Equal(type, form.GetMessageType(Harness.Line(text)));
            }
        }
    }
}
