// Stands in for Xamarin.Essentials on a host with no device: Preferences, SecureStorage and
// FileSystem keep their data in files under one folder (NAVIGATOR_DATA_DIR, or a folder in the
// user's local application data), so values survive a restart of the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        /// <summary>
        /// Both folders sit under Root and are created on each read, unlike Xamarin.Essentials,
        /// which returns the app's sandbox folders.
        /// </summary>
        public static string AppDataDirectory => Folder("files");

        public static string CacheDirectory => Folder("cache");

        internal static string Root
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("NAVIGATOR_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Navigator");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        static string Folder(string name)
        {
            var dir = Path.Combine(Root, name);
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>
    /// A string dictionary kept as one JSON file, read on every call so a restart (or another
    /// data folder) is always seen.
    /// </summary>
    internal class KeyValueFile
    {
        readonly string _name;

        public KeyValueFile(string name)
        {
            _name = name;
        }

        string FilePath => Path.Combine(FileSystem.Root, _name);

        public string Get(string key)
        {
            lock (this)
                return Load().TryGetValue(key, out var value) ? value : null;
        }

        public void Change(Action<Dictionary<string, string>> change)
        {
            lock (this)
            {
                var values = Load();
                change(values);
                File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
            }
        }

        Dictionary<string, string> Load()
        {
            var path = FilePath;
            return File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }
    }

    public static class Preferences
    {
        /// <summary>
        /// Only string values and one JSON file are kept here; Xamarin.Essentials also has typed
        /// overloads and uses the platform's preference store.
        /// </summary>
        static readonly KeyValueFile Store = new KeyValueFile("preferences.json");

        public static bool ContainsKey(string key) => Store.Get(key) != null;

        public static string Get(string key, string defaultValue) => Store.Get(key) ?? defaultValue;

        public static void Set(string key, string value) => Store.Change(v => { if (value == null) v.Remove(key); else v[key] = value; });

        public static void Remove(string key) => Store.Change(v => v.Remove(key));

        public static void Clear() => Store.Change(v => v.Clear());
    }

    public static class SecureStorage
    {
        /// <summary>
        /// Values are kept as plain JSON in the data folder, unlike Xamarin.Essentials, which
        /// encrypts them with the platform key store.
        /// </summary>
        static readonly KeyValueFile Store = new KeyValueFile("securestorage.json");

        public static Task<string> GetAsync(string key) => Task.FromResult(Store.Get(key));

        public static Task SetAsync(string key, string value)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            Store.Change(v => v[key] = value);
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            var removed = false;
            Store.Change(v => removed = v.Remove(key));
            return removed;
        }

        public static void RemoveAll() => Store.Change(v => v.Clear());
    }
}
