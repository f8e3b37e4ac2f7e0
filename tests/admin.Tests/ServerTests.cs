/*
 * Runs worker.Send against the server class in the same process. xUnit builds a new instance for
 * each test, so each test gets a fresh server on a free port, and an UpdateUser in one test does
 * not carry over to another. The helpers put the caller's login and hash into settings before
 * sending. The tests expect users.json to hold an admin who can edit users and a "user" account,
 * hashed from "user", who cannot.
 */
using System.Collections.Generic;
using CLEAR.stubs;
using Newtonsoft.Json;
using Xunit;

namespace CLEAR.admin.Tests
{
    public class ServerTests
    {
        const string defaultHash = "215882CF39D1AF85EAE93FDEC677DAF47F2AB3A4";

        static string Send(string login, string hash, string method, string xml)
        {
            settings.login = login;
            settings.shaPassword = hash;
            return worker.Send(method, xml);
        }

        static userRights Rights(string login, string hash) =>
            JsonConvert.DeserializeObject<userRights>(Send(login, hash, "GetRights", "GetRights from admin console"));

        public ServerTests()
        {
            settings.ip = "127.0.0.1";
            // Port 0 lets the system choose a free port, and port reads back the one chosen.
            settings.port = new server(0).port;
        }

        [Fact]
        public void GetRightsChecksTheCallerAndGivesItsRights()
        {
            Assert.True(System.Convert.ToBoolean(Rights("admin", defaultHash).canEditUsers));
            Assert.False(System.Convert.ToBoolean(Rights("user", sha1.Hash("user")).canEditUsers));
            Assert.StartsWith("Failed", Send("admin", sha1.Hash("wrong"), "GetRights", ""));
            Assert.StartsWith("Failed", Send("admin", defaultHash, "Unknown", ""));
        }

        [Fact]
        public void UpdateUserChangesThePasswordAsChangePasswordDoes()
        {
            List<userData> users = JsonConvert.DeserializeObject<List<userData>>(Send("admin", defaultHash, "GetUsers", ""));
            userData admin = users.Find(u => u.login == "admin");
            // The server matches the caller against sha1, so after the update only the hash of
            // "newpass" logs in as admin.
            admin.password = null;
            admin.sha1 = sha1.Hash("newpass");
            Assert.StartsWith("Failed", Send("user", sha1.Hash("user"), "UpdateUser", JsonConvert.SerializeObject(admin)));
            Assert.Equal("OK", Send("admin", defaultHash, "UpdateUser", JsonConvert.SerializeObject(admin)));

            Assert.Equal("admin", Rights("admin", sha1.Hash("newpass")).login);
            // The old hash no longer matches the stored sha1, so GetRights answers with a failure.
            Assert.StartsWith("Failed", Send("admin", defaultHash, "GetRights", ""));
        }
    }
}
