// Stand-in for the Unity engine (not Unity): Resources, loading ScriptableObjects from JSON files and blank placeholders for other assets.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{

    public static class Resources
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            PropertyNameCaseInsensitive = true,
            Converters = { new JsonStringEnumConverter() }
        };
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");
        static bool IsData(Type t) => typeof(ScriptableObject).IsAssignableFrom(t);

        public static T Load<T>(string path) where T : Object
        {
            if (IsData(typeof(T)))
            {
                var file = Path.Combine(Root, path + ".json");
                return File.Exists(file) ? Read<T>(file) : null;
            }
            if (typeof(T) == typeof(GameObject)) return (T)(Object)new GameObject(path, true);
            // Other asset types come back as a blank instance named after the path even when no
            // such asset exists, where Unity returns null.
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = path;
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var dir = Path.Combine(Root, path);
            if (!IsData(typeof(T)) || !Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir, "*.json")
                .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
                .Select(Read<T>)
                .ToArray();
        }

        static T Read<T>(string file) where T : Object
        {
            var asset = (T)JsonSerializer.Deserialize(File.ReadAllText(file), typeof(T), options);
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }
}
