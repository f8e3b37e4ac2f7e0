// Stand-in for the CLEAR server, which can't be had here. Written from what the admin console
// sends and reads (DESIGN.md, "The wire"): one requestJson line in, one JsonOutput line out.
// It answers GetRights, GetUsers and UpdateUser from the users of users.json, kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace CLEAR.stubs
{
    public class user
    {
        public string id, revision, login, password, sha1, ReadOnly, canEditUsers, deleted;
    }

    public class request
    {
        public string login, password, method, xml;
    }

    public class server
    {
        readonly List<user> users = JsonConvert.DeserializeObject<List<user>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "users.json")));
        readonly TcpListener listener;

        public int port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public server(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(Listen);
        }

        public static void Main(string[] args)
        {
            server server = new server(args.Length > 0 ? int.Parse(args[0]) : 5000);
            Console.WriteLine($"CLEAR server stand-in listens on 127.0.0.1:{server.port}");
            Thread.Sleep(Timeout.Infinite);
        }

        async Task Listen()
        {
            while (true)
            {
                using TcpClient client = await listener.AcceptTcpClientAsync();
                try
                {
                    using StreamReader reader = new StreamReader(client.GetStream());
                    using StreamWriter writer = new StreamWriter(client.GetStream());
                    string answer = Answer(JsonConvert.DeserializeObject<request>(await reader.ReadLineAsync()));
                    await writer.WriteLineAsync(JsonConvert.SerializeObject(new { JsonText = answer }));
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        string Answer(request request)
        {
            user caller = users.FirstOrDefault(u => u.login == request.login && u.deleted != "True"
                && string.Equals(u.sha1, request.password, StringComparison.OrdinalIgnoreCase));
            if (caller == null)
                return "Failed: wrong login or password";
            switch (request.method)
            {
                case "GetRights":
                    return JsonConvert.SerializeObject(new { caller.id, caller.login, caller.ReadOnly, caller.canEditUsers, caller.deleted });
                case "GetUsers":
                    return JsonConvert.SerializeObject(users);
                case "UpdateUser":
                    if (caller.canEditUsers != "True")
                        return "Failed: no rights";
                    user update = JsonConvert.DeserializeObject<user>(request.xml);
                    int index = users.FindIndex(u => u.id == update.id);
                    if (index < 0)
                        return "Failed: no such user";
                    update.revision = (int.Parse(users[index].revision) + 1).ToString();
                    users[index] = update;
                    return "OK";
                default:
                    return "Failed: unknown method";
            }
        }
    }
}
