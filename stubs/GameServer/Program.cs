// Stand-in for a game server's RCON port, which can't be had here: listens on 127.0.0.1 at the port
// given, answers Source RCON authentication against the admin password given, and prints each command
// it receives. Usage: mono GameServer.exe <port> <admin password>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    internal static class Program
    {
        private const int ResponseValue = 0, ExecCommand = 2, AuthResponse = 2, Auth = 3;

        private static void Main(string[] args)
        {
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client, args[1])).Start();
            }
        }

        private static void Serve(TcpClient client, string password)
        {
            using (client)
            {
                var reader = new BinaryReader(client.GetStream());
                var writer = new BinaryWriter(client.GetStream());
                bool authenticated = false;
                try
                {
                    while (true)
                    {
                        int size = reader.ReadInt32();
                        int id = reader.ReadInt32();
                        int type = reader.ReadInt32();
                        string body = Encoding.UTF8.GetString(reader.ReadBytes(size - 10));
                        reader.ReadBytes(2);

                        if (type == Auth)
                        {
                            authenticated = body == password;
                            Console.WriteLine(authenticated ? "Authenticated" : "Refused");
                            Write(writer, id, ResponseValue, string.Empty);
                            Write(writer, authenticated ? id : -1, AuthResponse, string.Empty);
                        }
                        else if (type == ExecCommand && authenticated)
                        {
                            Console.WriteLine(body);
                            // Every command gets the same fixed reply, unlike a real server, which
                            // answers with the command's output.
                            Write(writer, id, ResponseValue, "Server received, But no response!!");
                        }
                    }
                }
                catch (IOException)
                {
                    // The program closed the connection.
                }
            }
        }

        private static void Write(BinaryWriter writer, int id, int type, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            writer.Write(bytes.Length + 10);
            writer.Write(id);
            writer.Write(type);
            writer.Write(bytes);
            writer.Write((short)0);
            writer.Flush();
        }
    }
}
