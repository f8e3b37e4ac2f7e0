/*
 * Makes one request to the server at the address in settings over a fresh TCP connection and
 * returns the answer. The request is a single JSON line with the login, the stored password hash,
 * the method name and a payload. The reply is one JSON line, whose JsonText is returned. Any
 * failure, including a refused connection, is logged and gives null.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Sockets;

namespace CLEAR.admin
{
    public class worker
    {
        public static string Send(string method, string xml)
        {
            try
            {
                using (TcpClient client = new TcpClient(settings.ip, settings.port))
                using (StreamReader reader = new StreamReader(client.GetStream()))
                using (StreamWriter writer = new StreamWriter(client.GetStream()))
                {
                    requestJson request = new requestJson { login = settings.login, password = settings.shaPassword, method = method, xml = xml };
                    writer.WriteLine(JsonConvert.SerializeObject(request));
                    // Without the flush, the request could stay buffered while ReadLine waits for
                    // a reply.
                    writer.Flush();
                    return JsonConvert.DeserializeObject<JsonOutput>(reader.ReadLine()).JsonText;
                }
            }
            catch (Exception ex)
            {
                Logs.Write("worker", ex.Message, "ERROR", ex.StackTrace);
                return null;
            }
        }
    }
}
