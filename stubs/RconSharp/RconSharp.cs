// Stand-in for the RconSharp library, which no package registry here serves: only the members that
// Form1 calls. The Source RCON work itself is handed on to the CoreRCON package.
using CoreRCON;
using System.Net;
using System.Threading.Tasks;

namespace RconSharp
{
    public interface INetworkSocket
    {
        Task<bool> ConnectAsync(string host, int port);
        Task<bool> AuthenticateAsync(string password);
        Task<string> SendAsync(string command);
    }

    public class RconMessenger
    {
        private readonly INetworkSocket socket;

        public RconMessenger(INetworkSocket socket)
        {
            this.socket = socket;
        }

        public Task<bool> ConnectAsync(string host, int port) => socket.ConnectAsync(host, port);

        public Task<bool> AuthenticateAsync(string password) => socket.AuthenticateAsync(password);

        public Task<string> ExecuteCommandAsync(string command) => socket.SendAsync(command);
    }
}

namespace RconSharp.Net45
{
    public class RconSocket : INetworkSocket
    {
        private IPEndPoint endPoint;
        private RCON rcon;

        public async Task<bool> ConnectAsync(string host, int port)
        {
            endPoint = new IPEndPoint((await Dns.GetHostAddressesAsync(host))[0], port);
            return true;
        }

        // CoreRCON connects and authenticates in one step.
        public async Task<bool> AuthenticateAsync(string password)
        {
            rcon = new RCON(endPoint, password, 10000, false);
            try
            {
                await rcon.ConnectAsync();
                return true;
            }
            catch (AuthenticationException)
            {
                rcon.Dispose();
                return false;
            }
        }

        public Task<string> SendAsync(string command) => rcon.SendCommandAsync(command);
    }
}
