// Stand-in for the Discord.Net library and for the Discord service behind it, which can't be had here:
// only the members that Form1 calls. After StartAsync it reads the program's standard input, one
// message a line as "<channel id> <user id> <user name> <text>", and raises MessageReceived for each;
// what SetStatusAsync and SetGameAsync set is printed to standard output.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Discord
{
    public enum TokenType { Bot }

    public enum UserStatus { Online }

    public enum ActivityType { Watching }
}

namespace Discord.WebSocket
{
    public class SocketUser
    {
        public ulong Id { get; set; }
        public string GlobalName { get; set; }
    }

    public class SocketChannel
    {
        public ulong Id { get; set; }
    }

    public class SocketMessage
    {
        public SocketUser Author { get; set; }
        public SocketChannel Channel { get; set; }
        public string Content { get; set; }

        public override string ToString() => Content;
    }

    public class DiscordSocketClient
    {
        public event Func<SocketMessage, Task> MessageReceived;

        public IReadOnlyCollection<object> Guilds { get; } = new object[0];

        public Task LoginAsync(TokenType tokenType, string token) => Task.CompletedTask;

        // Reads on a thread of its own: Mono may not end a process while a pool thread waits on standard input.
        public Task StartAsync()
        {
            new Thread(ReadMessages) { IsBackground = true }.Start();
            return Task.CompletedTask;
        }

        private void ReadMessages()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                string[] parts = line.Split(new[] { ' ' }, 4);
                if (parts.Length == 4 && ulong.TryParse(parts[0], out ulong channelId) && ulong.TryParse(parts[1], out ulong userId))
                {
                    var message = new SocketMessage
                    {
                        Channel = new SocketChannel { Id = channelId },
                        Author = new SocketUser { Id = userId, GlobalName = parts[2] },
                        Content = parts[3]
                    };
                    MessageReceived?.Invoke(message).Wait();
                }
            }
        }

        public Task SetStatusAsync(UserStatus status)
        {
            Console.WriteLine("Status: " + status);
            return Task.CompletedTask;
        }

        public Task SetGameAsync(string name, string streamUrl, ActivityType type)
        {
            Console.WriteLine("Activity: " + type + " " + name);
            return Task.CompletedTask;
        }
    }
}
