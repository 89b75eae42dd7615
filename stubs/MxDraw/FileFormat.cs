// Stand-in for the MxDraw CAD control (outside product, cannot be had here): written from the callers.
// The stand-in's own drawing file format (it cannot read real DWG): the database's fields as JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace MxDrawXLib
{
    internal static class FileFormat
    {
        const string Magic = "MxDrawStandIn";

        /// <summary>objects are written by their fields (back-links are [NonSerialized]); points and scales by x, y, z</summary>
        class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type t)
            {
                if (t.Namespace != "MxDrawXLib" || typeof(MxDrawPoint).IsAssignableFrom(t) || typeof(MxDrawVector3d).IsAssignableFrom(t) || typeof(MxDrawScale3d).IsAssignableFrom(t))
                    return base.GetSerializableMembers(t);
                var list = new List<MemberInfo>();
                for (var x = t; x != null && x != typeof(object); x = x.BaseType)
                    list.AddRange(x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => !f.IsNotSerialized && !f.Name.Contains("<")));
                return list;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                if (member is FieldInfo) p.Readable = p.Writable = true;
                return p;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ContractResolver = new FieldResolver(),
            Formatting = Formatting.Indented,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            NullValueHandling = NullValueHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
        };

        /// <summary>Windows paths (backslashes) work on this file system too</summary>
        internal static string FsPath(string p)
        {
            return p != null && Path.DirectorySeparatorChar == '/' ? p.Replace('\\', '/') : p;
        }

        public static bool Write(MxDrawDatabase db, string path)
        {
            try
            {
                var root = new JObject { ["format"] = Magic, ["version"] = 1, ["data"] = JToken.FromObject(db.d, JsonSerializer.Create(settings)) };
                File.WriteAllText(FsPath(path), root.ToString(Formatting.Indented));
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>null when the file is missing or not in this format</summary>
        public static DbData Read(string path)
        {
            try
            {
                var root = JObject.Load(new JsonTextReader(new StringReader(File.ReadAllText(FsPath(path)))) { DateParseHandling = DateParseHandling.None });
                if ((string)root["format"] != Magic) return null;
                return root["data"].ToObject<DbData>(JsonSerializer.Create(settings));
            }
            catch (Exception) { return null; }
        }

        /// <summary>a deep copy outside any database (same handle, new ObjectID once registered)</summary>
        public static T Clone<T>(T obj) where T : class
        {
            var json = JsonConvert.SerializeObject(obj, typeof(object), settings);
            return (T)JsonConvert.DeserializeObject<object>(json, settings);
        }
    }
}
