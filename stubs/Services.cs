// Stand-in for the Unity engine's services (UnityEngine): Application, JsonUtility, Resources and
// Random, with the members the game calls. Not the engine; JsonUtility hands on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Application
    {
        // Settable here: the host decides where the player's data lives.
        public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Program")).FullName;
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings _ajustes = new JsonSerializerSettings
        {
            ContractResolver = new CamposSerializables(),
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj, _ajustes); }

        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, _ajustes); }

        // The engine's rule: fields that are public or [SerializeField], not static, not
        // [NonSerialized], and not engine objects.
        private class CamposSerializables : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return objectType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Object).IsAssignableFrom(f.FieldType))
                    .Cast<MemberInfo>().ToList();
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty propiedad = base.CreateProperty(member, memberSerialization);
                propiedad.Readable = propiedad.Writable = true;
                return propiedad;
            }
        }
    }

    public static class Resources
    {
        // Text is read from the Resources folder shipped beside the build. Art and prefabs are not
        // in the repo: they come back as blank placeholders named after the path.
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                DirectoryInfo carpeta = new DirectoryInfo(Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path)));
                FileInfo archivo = carpeta.Exists ? carpeta.GetFiles(Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                return archivo == null ? null : (T)(Object)new TextAsset { name = path, text = File.ReadAllText(archivo.FullName) };
            }
            T blanco = typeof(T) == typeof(GameObject) ? (T)(Object)new GameObject(path) : Activator.CreateInstance<T>();
            blanco.name = path;
            return blanco;
        }
    }

    public static class Random
    {
        private static readonly System.Random _azar = new System.Random();

        // From min, up to but not including max.
        public static int Range(int min, int max) { return _azar.Next(min, max); }
    }
}
