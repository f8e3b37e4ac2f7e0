/*
 * Static settings shared by both windows: server address, login, typed password and its hash, and
 * the save-password and auth flags.
 */
using System.Xml.Serialization;

namespace CLEAR.admin
{
    internal class settings
    {
        public static string ip { get; set; }
        public static int port { get; set; }
        /// <summary>
        /// Holds the hash that is sent, not the typed text.
        /// </summary>
        public static string shaPassword { get; set; }
        public static string localPassword { get; set; }
        public static string login { get; set; }
        public static bool savePassword { get; set; }
        public static bool auth { get; set; }

    }
}
