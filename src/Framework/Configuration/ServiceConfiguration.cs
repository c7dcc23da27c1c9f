/*
 * Holds the application's appSettings from the exe config file in one static snapshot that is read
 * when the type is first used and replaced only by Reload. Get reads from that snapshot, and
 * Reload raises ConfigurationReloaded after the new snapshot is in place, so handlers that call
 * Get see the new values.
 */
using System;
using System.Configuration;

namespace Framework.Configuration
{
    public static class ServiceConfiguration
    {
        private static KeyValueConfigurationCollection Settings = Read();

        public static event Action ConfigurationReloaded;

        public static void Reload()
        {
            Settings = Read();
            if (ConfigurationReloaded != null)
            {
                ConfigurationReloaded();
            }
        }

        internal static String Get(String key)
        {
            // A key that is not in appSettings makes the indexer return null, so this throws
            // NullReferenceException.
            return Settings[key].Value;
        }

        private static KeyValueConfigurationCollection Read()
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
        }
    }
}
