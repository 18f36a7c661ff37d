// Part of the Facebook SDK stand-in (no SDK counterpart): what Facebook keeps between users, in
// the file that the environment variable FB_STANDIN_SHARED names (unset: nothing is shared, and
// the signed-in user knows nobody). Each user who signs in is written to it; the users in it are
// each other's friends; an app request to some of them is kept there, one line per recipient,
// until the recipient deletes it. Lines: "user <tab> id <tab> name" and
// "request <tab> id <tab> from id <tab> from name <tab> to id <tab> UTC time <tab> data <tab> message".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Facebook.Unity
{
    internal static class Shared
    {
        private const string Setting = "FB_STANDIN_SHARED";

        private static string File
        {
            get { return Environment.GetEnvironmentVariable(Setting); }
        }

        internal static bool On
        {
            get { return !string.IsNullOrEmpty(File); }
        }

        private static List<string[]> Lines()
        {
            return System.IO.File.Exists(File) ? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).ToList() : new List<string[]>();
        }

        private static string Clean(string s)
        {
            return (s ?? string.Empty).Replace('\t', ' ').Replace('\n', ' ');
        }

        internal static void SignedIn(string id, string name)
        {
            if (On && !Lines().Any(l => l[0] == "user" && l[1] == id))
            {
                System.IO.File.AppendAllLines(File, new[] { "user\t" + id + "\t" + Clean(name) });
            }
        }

        private static Dictionary<string, object> Person(string id, string name)
        {
            return new Dictionary<string, object>
            {
                { "id", id }, { "name", name },
                { "picture", new Dictionary<string, object> { { "data", new Dictionary<string, object> { { "url", string.Empty } } } } }
            };
        }

        /// The other users who signed in.
        internal static List<object> Friends(string me)
        {
            return Lines().Where(l => l[0] == "user" && l[1] != me).Select(l => (object) Person(l[1], l[2])).ToList();
        }

        /// The app requests to the user.
        internal static List<object> Requests(string me)
        {
            return Lines().Where(l => l[0] == "request" && l[4] == me).Select(l => (object) new Dictionary<string, object>
            {
                { "id", l[1] }, { "from", Person(l[2], l[3]) }, { "created_time", l[5] }, { "data", l[6] }, { "message", l[7] }
            }).ToList();
        }

        /// A request to each of the recipients who is a user; the ones it reached.
        internal static List<object> Send(string from, string fromName, IEnumerable<string> to, string data, string message)
        {
            var users = new HashSet<string>(Lines().Where(l => l[0] == "user").Select(l => l[1]));
            var reached = new List<object>();
            var lines = new List<string>();
            foreach (string id in to ?? Enumerable.Empty<string>())
            {
                if (users.Contains(id) && id != from)
                {
                    reached.Add(id);
                    lines.Add(string.Join("\t", "request", Guid.NewGuid().ToString("N"), from, Clean(fromName), id, DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"), Clean(data), Clean(message)));
                }
            }
            System.IO.File.AppendAllLines(File, lines);
            return reached;
        }

        /// Deletes the user's request of the id; whether there was one.
        internal static bool Delete(string id, string me)
        {
            List<string[]> all = Lines();
            int n = all.RemoveAll(l => l[0] == "request" && l[1] == id && l[4] == me);
            System.IO.File.WriteAllLines(File, all.Select(l => string.Join("\t", l)));
            return n > 0;
        }
    }
}
