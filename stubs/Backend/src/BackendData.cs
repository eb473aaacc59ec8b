// Stands in for the product backend: its read-only data (Data/*.json beside the program) and its store of what the app posts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace Navigator.Backend
{
    public class BackendData
    {
        public BackendData(string dataDir, string storeDir)
        {
            DataDir = dataDir;
            StoreDir = storeDir;
            Directory.CreateDirectory(StoreDir);
        }

        /// <summary>Folder of the data files shipped with the stand-in.</summary>
        public string DataDir { get; }

        /// <summary>Folder where posted forms, attachments and error reports are kept.</summary>
        public string StoreDir { get; }

        public JsonNode Load(string fileName)
        {
            return JsonNode.Parse(File.ReadAllText(Path.Combine(DataDir, fileName)));
        }

        /// <summary>The value under a key of a top-level object in a data file, ignoring case; null when absent.</summary>
        public JsonNode Find(string fileName, string key)
        {
            return Load(fileName).AsObject().FirstOrDefault(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase)).Value;
        }

        public JsonNode FindUnit(string serial)
        {
            return Load("units.json").AsArray().FirstOrDefault(u => string.Equals((string)u["SerialNumber"], serial, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A path under the store for a name taken from a URL: folders and unsafe characters are dropped.</summary>
        public string StorePath(params string[] names)
        {
            var parts = names.Select(SafeName).ToList();
            parts.Insert(0, StoreDir);
            var path = Path.Combine(parts.ToArray());
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }

        public static string SafeName(string name)
        {
            var invalid = Path.GetInvalidFileNameChars().Concat(new[] { ':', '\\', '/' }).ToArray();
            var safe = new string((name ?? string.Empty).Select(c => invalid.Contains(c) ? '-' : c).ToArray()).Trim('.', ' ');
            return safe.Length == 0 ? "_" : safe;
        }

        /// <summary>Stored startup attachments of a unit, as file names "{uniqueId}_{name}".</summary>
        public IEnumerable<string> AttachmentFiles(string serial)
        {
            var folder = Path.Combine(StoreDir, "attachments", SafeName(serial));
            return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n) : Enumerable.Empty<string>();
        }
    }
}
