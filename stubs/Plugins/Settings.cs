// Stand-in for Xam.Plugins.Settings (not available here): CrossSettings.Current, the app's key/value
// settings. They live in <Personal>/settings.json, a flat JSON object key -> value, read fresh on
// every call (so the file can be edited before the app starts) and rewritten on every change.
// Strings and ints are stored as JSON strings and numbers, DateTimes as round-trip ("o") strings.
// Storing a null string removes the key. Personal is created if missing (on .NET 8+ Linux it is
// $HOME/Documents, and GetFolderPath returns "" while that folder does not exist).
using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);

        int GetValueOrDefault(string key, int defaultValue);

        DateTime GetValueOrDefault(string key, DateTime defaultValue);

        bool AddOrUpdateValue(string key, string value);

        bool AddOrUpdateValue(string key, int value);

        bool AddOrUpdateValue(string key, DateTime value);

        void Remove(string key);

        bool Contains(string key);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();
    }

    internal class FileSettings : ISettings
    {
        private static readonly object Locker = new object();

        private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), "settings.json");

        public string GetValueOrDefault(string key, string defaultValue)
        {
            var token = Read()[key];
            if (token == null)
                return defaultValue;
            return token.Type == JTokenType.Null ? null : token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
        }

        public int GetValueOrDefault(string key, int defaultValue)
        {
            var token = Read()[key];
            return token == null || token.Type == JTokenType.Null ? defaultValue : Convert.ToInt32(((JValue)token).Value, CultureInfo.InvariantCulture);
        }

        public DateTime GetValueOrDefault(string key, DateTime defaultValue)
        {
            var token = Read()[key];
            return token == null || token.Type == JTokenType.Null
                ? defaultValue
                : DateTime.Parse((string)token, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public bool AddOrUpdateValue(string key, string value)
        {
            if (value == null)
                Remove(key);
            else
                Write(key, value);
            return true;
        }

        public bool AddOrUpdateValue(string key, int value)
        {
            Write(key, value);
            return true;
        }

        public bool AddOrUpdateValue(string key, DateTime value)
        {
            Write(key, value.ToString("o", CultureInfo.InvariantCulture));
            return true;
        }

        public void Remove(string key)
        {
            lock (Locker)
            {
                var settings = Read();
                if (settings.Remove(key))
                    Save(settings);
            }
        }

        public bool Contains(string key) => Read()[key] != null;

        private static void Write(string key, JToken value)
        {
            lock (Locker)
            {
                var settings = Read();
                settings[key] = value;
                Save(settings);
            }
        }

        private static JObject Read()
        {
            lock (Locker)
            {
                if (!File.Exists(FilePath))
                    return new JObject();
                using (var reader = new JsonTextReader(new StringReader(File.ReadAllText(FilePath))) { DateParseHandling = DateParseHandling.None })
                    return JObject.Load(reader);
            }
        }

        private static void Save(JObject settings)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, settings.ToString(Formatting.Indented));
        }
    }
}
