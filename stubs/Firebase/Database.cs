// Stand-in for the cloud database SDK (Firebase.Database): not the service. A JSON tree in the
// file named by STANDIN_DATABASE_FILE; reads give snapshots of a node, writes change the tree and
// save the file. When the file is not there every read and write faults, as offline.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public class FirebaseDatabase
    {
        static readonly FirebaseDatabase instance = new FirebaseDatabase();

        public static FirebaseDatabase DefaultInstance { get { return instance; } }

        public DatabaseReference RootReference { get { return new DatabaseReference(new string[0]); } }

        internal static string File
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("STANDIN_DATABASE_FILE");
                return string.IsNullOrEmpty(path) ? "database.json" : path;
            }
        }

        internal static JsonNode Load()
        {
            if (!System.IO.File.Exists(File)) throw new IOException("The database cannot be reached: " + File + " is not there.");
            return JsonNode.Parse(System.IO.File.ReadAllText(File));
        }
    }

    public class DatabaseReference
    {
        readonly string[] path;

        internal DatabaseReference(string[] path) { this.path = path; }

        public string Key { get { return path.Length == 0 ? null : path[path.Length - 1]; } }

        public DatabaseReference Child(string pathString)
        {
            return new DatabaseReference(path.Concat(pathString.Split('/')).ToArray());
        }

        public Task<DataSnapshot> GetValueAsync()
        {
            try
            {
                lock (FirebaseDatabase.DefaultInstance)
                {
                    JsonNode node = FirebaseDatabase.Load();
                    foreach (var key in path) node = (node as JsonObject)?[key];
                    // The task is already complete on return, whereas Firebase completes it later.
                    return Task.FromResult(new DataSnapshot(Key, node));
                }
            }
            catch (Exception e)
            {
                return Task.FromException<DataSnapshot>(e);
            }
        }

        public Task SetValueAsync(object value)
        {
            try
            {
                lock (FirebaseDatabase.DefaultInstance)
                {
                    var root = FirebaseDatabase.Load() as JsonObject ?? new JsonObject();
                    var node = root;
                    foreach (var key in path.Take(path.Length - 1))
                    {
                        if (!(node[key] is JsonObject next)) node[key] = next = new JsonObject();
                        node = next;
                    }
                    // A null value is kept as a JSON null under its key, so the parent's
                    // ChildrenCount and Children still count it, while Firebase deletes the node.
                    node[Key] = value == null ? null : JsonValue.Create(JsonSerializer.SerializeToElement(value));
                    System.IO.File.WriteAllText(FirebaseDatabase.File, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
                    return Task.CompletedTask;
                }
            }
            catch (Exception e)
            {
                return Task.FromException(e);
            }
        }
    }

    public class DataSnapshot
    {
        readonly JsonNode node;

        internal DataSnapshot(string key, JsonNode node)
        {
            Key = key;
            this.node = node;
        }

        public string Key { get; }

        public bool Exists { get { return node != null; } }

        /// <summary>A leaf's value in its JSON kind (string, long, double or bool), else null.</summary>
        public object Value
        {
            get
            {
                // An object node gives null here, where Firebase returns a Dictionary<string,
                // object> of its children.
                if (!(node is JsonValue v)) return null;
                switch (v.GetValueKind())
                {
                    case JsonValueKind.String: return v.GetValue<string>();
                    case JsonValueKind.True: return true;
                    case JsonValueKind.False: return false;
                    case JsonValueKind.Number: return v.TryGetValue(out long l) ? l : (object)v.GetValue<double>();
                    default: return null;
                }
            }
        }

        public long ChildrenCount { get { return node is JsonObject o ? o.Count : 0; } }

        public IEnumerable<DataSnapshot> Children
        {
            // Children come in the file's order, not sorted by key as Firebase returns them.
            get { return node is JsonObject o ? o.Select(p => new DataSnapshot(p.Key, p.Value)).ToList() : new List<DataSnapshot>(); }
        }
    }
}
