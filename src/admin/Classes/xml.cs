/*
 * Saves the connection settings to config.xml in the base directory and loads them back into
 * settings. SaveConfig rewrites the whole file. When no file exists, LoadConfig changes nothing.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace CLEAR.admin
{
    public class xml
    {
        public static string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml");

        public static void SaveConfig()
        {
            new XElement("config",
                new XElement("ip", settings.ip),
                new XElement("port", settings.port),
                new XElement("login", settings.login),
                new XElement("savePassword", settings.savePassword),
                settings.savePassword ? new XElement("shaPassword", settings.shaPassword) : null).Save(path);
        }

        public static void LoadConfig()
        {
            if (!File.Exists(path))
                return;
            XElement config = XElement.Load(path);
            settings.ip = (string)config.Element("ip");
            settings.port = (int)config.Element("port");
            settings.login = (string)config.Element("login");
            settings.savePassword = (bool)config.Element("savePassword");
            // Casting a missing element to string gives null, so loading a file saved without the
            // hash clears shaPassword.
            settings.shaPassword = (string)config.Element("shaPassword");
        }
    }
}
