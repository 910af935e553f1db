// Stand-in for the Firebase Realtime Database SDK for Unity: an in-memory tree; every task is already completed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.Database
{
    /// <summary>
    /// The database: a tree of nodes kept in memory (no server, no canned data). Inner nodes are
    /// Dictionary&lt;string, object&gt;; leaves are string, long, double or bool. Empty nodes do not exist.
    /// </summary>
    public sealed class FirebaseDatabase
    {
        private static readonly FirebaseDatabase defaultInstance = new FirebaseDatabase();

        internal Dictionary<string, object> root = new Dictionary<string, object>();

        private FirebaseDatabase()
        {
        }

        public static FirebaseDatabase DefaultInstance
        {
            get { return defaultInstance; }
        }

        public DatabaseReference RootReference
        {
            get { return new DatabaseReference(this, new string[0]); }
        }

        public DatabaseReference GetReference(string path)
        {
            return new DatabaseReference(this, DataTree.SplitPath(path));
        }

        /// <summary>Stand-in only: state for the host and tests (fill the data through the usual calls).</summary>
        public static class StandIn
        {
            /// <summary>True: reads and writes answer a faulted task (DatabaseException) and change nothing.</summary>
            public static bool Offline { get; set; }

            /// <summary>Empties the database and clears Offline.</summary>
            public static void Reset()
            {
                defaultInstance.root = new Dictionary<string, object>();
                Offline = false;
            }
        }
    }

    public sealed class DatabaseReference
    {
        private readonly FirebaseDatabase database;
        private readonly string[] path;

        internal DatabaseReference(FirebaseDatabase database, string[] path)
        {
            this.database = database;
            this.path = path;
        }

        /// <summary>The last part of the path; null for the root.</summary>
        public string Key
        {
            get { return path.Length == 0 ? null : path[path.Length - 1]; }
        }

        /// <summary>The parent; null for the root.</summary>
        public DatabaseReference Parent
        {
            get
            {
                if (path.Length == 0)
                {
                    return null;
                }
                var p = new string[path.Length - 1];
                Array.Copy(path, p, p.Length);
                return new DatabaseReference(database, p);
            }
        }

        /// <summary>A reference below this one; the name may be a path ("a/b").</summary>
        public DatabaseReference Child(string pathString)
        {
            string[] more = DataTree.SplitPath(pathString);
            var p = new string[path.Length + more.Length];
            path.CopyTo(p, 0);
            more.CopyTo(p, path.Length);
            return new DatabaseReference(database, p);
        }

        /// <summary>
        /// Writes a value: null, string, bool, a number, or a dictionary / list of those (lists are stored under the
        /// keys "0", "1", ...). Null removes the node.
        /// </summary>
        public Task SetValueAsync(object value)
        {
            // When Offline is set, the write fails at once and is dropped; the SDK instead applies
            // a write locally while offline and completes its task only once the server has it.
            if (FirebaseDatabase.StandIn.Offline)
            {
                return Task.FromException(DataTree.NetworkError());
            }
            object node;
            try
            {
                node = DataTree.Normalize(value);
            }
            catch (DatabaseException e)
            {
                return Task.FromException(e);
            }
            DataTree.Set(database.root, path, node);
            return Task.CompletedTask;
        }

        /// <summary>Writes the value given as JSON text.</summary>
        public Task SetRawJsonValueAsync(string jsonValue)
        {
            // Offline is handled as in SetValueAsync: the task faults at once and nothing is
            // stored, where the SDK would keep the write until it reconnects.
            if (FirebaseDatabase.StandIn.Offline)
            {
                return Task.FromException(DataTree.NetworkError());
            }
            object node;
            try
            {
                node = DataTree.FromJson(jsonValue);
            }
            catch (JsonException e)
            {
                return Task.FromException(new DatabaseException("Invalid JSON: " + e.Message));
            }
            DataTree.Set(database.root, path, node);
            return Task.CompletedTask;
        }

        public Task RemoveValueAsync()
        {
            return SetValueAsync(null);
        }

        /// <summary>A snapshot of the data here as it is now (already completed).</summary>
        public Task<DataSnapshot> GetValueAsync()
        {
            if (FirebaseDatabase.StandIn.Offline)
            {
                return Task.FromException<DataSnapshot>(DataTree.NetworkError());
            }
            object node = DataTree.Copy(DataTree.Get(database.root, path));
            return Task.FromResult(new DataSnapshot(this, node));
        }

        public override string ToString()
        {
            // The SDK returns the location's full database URL; this stub returns a made-up
            // standin-db:/ prefix followed by the path parts joined with '/', e.g.
            // standin-db:/users/42.
            return "standin-db:/" + string.Join("/", path);
        }
    }

    /// <summary>An unchanging copy of the data at one place in the tree.</summary>
    public sealed class DataSnapshot
    {
        private readonly object node;

        internal DataSnapshot(DatabaseReference reference, object node)
        {
            Reference = reference;
            this.node = node;
        }

        public DatabaseReference Reference { get; private set; }

        public string Key
        {
            get { return Reference.Key; }
        }

        public bool Exists
        {
            get { return node != null; }
        }

        /// <summary>
        /// null if absent; a leaf as string, long, double or bool; an inner node as Dictionary&lt;string, object&gt;,
        /// or List&lt;object&gt; when its keys are the numbers 0..n (gaps filled with null) with at least half present.
        /// </summary>
        public object Value
        {
            get { return DataTree.ToValue(node); }
        }

        public bool HasChildren
        {
            get { return node is Dictionary<string, object>; }
        }

        public long ChildrenCount
        {
            get
            {
                var d = node as Dictionary<string, object>;
                return d == null ? 0 : d.Count;
            }
        }

        /// <summary>The children in key order (numeric keys first, by value; then the others, ordinal).</summary>
        public IEnumerable<DataSnapshot> Children
        {
            get
            {
                var d = node as Dictionary<string, object>;
                var list = new List<DataSnapshot>();
                if (d != null)
                {
                    foreach (string key in DataTree.OrderedKeys(d))
                    {
                        list.Add(new DataSnapshot(Reference.Child(key), d[key]));
                    }
                }
                return list;
            }
        }

        public DataSnapshot Child(string path)
        {
            return new DataSnapshot(Reference.Child(path), DataTree.Get(node, DataTree.SplitPath(path)));
        }

        public bool HasChild(string path)
        {
            return DataTree.Get(node, DataTree.SplitPath(path)) != null;
        }

        /// <summary>The data as JSON text; null when nothing is here.</summary>
        public string GetRawJsonValue()
        {
            return node == null ? null : DataTree.ToJson(node);
        }

        public override string ToString()
        {
            return "DataSnapshot { key = " + Key + ", value = " + GetRawJsonValue() + " }";
        }
    }

    public class DatabaseException : Exception
    {
        public DatabaseException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The tree operations behind the stand-in.</summary>
    internal static class DataTree
    {
        internal static DatabaseException NetworkError()
        {
            return new DatabaseException("The operation had to be aborted due to a network disconnect.");
        }

        internal static string[] SplitPath(string path)
        {
            if (path == null)
            {
                throw new DatabaseException("Path must not be null.");
            }
            string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string part in parts)
            {
                if (part.IndexOfAny(new[] { '.', '#', '$', '[', ']' }) >= 0)
                {
                    throw new DatabaseException("Invalid path '" + path + "': it must not contain '.', '#', '$', '[' or ']'.");
                }
            }
            return parts;
        }

        internal static object Get(object node, string[] path)
        {
            foreach (string key in path)
            {
                var d = node as Dictionary<string, object>;
                if (d == null || !d.TryGetValue(key, out node))
                {
                    return null;
                }
            }
            return node;
        }

        internal static void Set(Dictionary<string, object> root, string[] path, object value)
        {
            if (path.Length == 0)
            {
                root.Clear();
                // Only a dictionary survives at the root here: writing a leaf such as a string to
                // the root path leaves the tree empty, whereas the SDK stores that leaf as the
                // root's value.
                var d = value as Dictionary<string, object>;
                if (d != null)
                {
                    foreach (KeyValuePair<string, object> kv in d)
                    {
                        root[kv.Key] = kv.Value;
                    }
                }
                return;
            }

            // Walk down, keeping the visited nodes so that emptied parents can be removed afterwards.
            var trail = new List<Dictionary<string, object>> { root };
            Dictionary<string, object> current = root;
            for (int i = 0; i < path.Length - 1; i++)
            {
                object next;
                var nextDict = current.TryGetValue(path[i], out next) ? next as Dictionary<string, object> : null;
                if (nextDict == null)
                {
                    if (value == null)
                    {
                        return; // nothing to remove
                    }
                    nextDict = new Dictionary<string, object>();
                    current[path[i]] = nextDict;
                }
                current = nextDict;
                trail.Add(current);
            }

            string last = path[path.Length - 1];
            if (value != null)
            {
                current[last] = value;
                return;
            }
            current.Remove(last);
            for (int i = trail.Count - 1; i > 0 && trail[i].Count == 0; i--)
            {
                trail[i - 1].Remove(path[i - 1]);
            }
        }

        /// <summary>Turns a value given to SetValueAsync into a node; empty containers and nulls vanish.</summary>
        internal static object Normalize(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case string s:
                    return s;
                case bool b:
                    return b;
                case sbyte _:
                case byte _:
                case short _:
                case ushort _:
                case int _:
                case uint _:
                case long _:
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case ulong _:
                    return unchecked((long)(ulong)value);
                case float _:
                case double _:
                case decimal _:
                    return Number(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                case IDictionary dictionary:
                {
                    var d = new Dictionary<string, object>();
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        string key = Convert.ToString(entry.Key, CultureInfo.InvariantCulture);
                        SplitPath(key);
                        object child = Normalize(entry.Value);
                        if (child != null)
                        {
                            d[key] = child;
                        }
                    }
                    return d.Count == 0 ? null : d;
                }
                case IList list:
                {
                    var d = new Dictionary<string, object>();
                    for (int i = 0; i < list.Count; i++)
                    {
                        object child = Normalize(list[i]);
                        if (child != null)
                        {
                            d[i.ToString(CultureInfo.InvariantCulture)] = child;
                        }
                    }
                    return d.Count == 0 ? null : d;
                }
                default:
                    throw new DatabaseException("Unsupported value type: " + value.GetType().FullName);
            }
        }

        private static object Number(double d)
        {
            if (Math.Floor(d) == d && d >= long.MinValue && d <= long.MaxValue)
            {
                return (long)d;
            }
            return d;
        }

        internal static object Copy(object node)
        {
            var d = node as Dictionary<string, object>;
            if (d == null)
            {
                return node;
            }
            var copy = new Dictionary<string, object>();
            foreach (KeyValuePair<string, object> kv in d)
            {
                copy[kv.Key] = Copy(kv.Value);
            }
            return copy;
        }

        internal static List<string> OrderedKeys(Dictionary<string, object> d)
        {
            var keys = new List<string>(d.Keys);
            keys.Sort(CompareKeys);
            return keys;
        }

        private static int CompareKeys(string a, string b)
        {
            long x, y;
            bool ax = IsIndexKey(a, out x);
            bool by = IsIndexKey(b, out y);
            if (ax && by)
            {
                return x.CompareTo(y);
            }
            if (ax != by)
            {
                return ax ? -1 : 1;
            }
            return string.CompareOrdinal(a, b);
        }

        /// <summary>
        /// Keys of 1 to 18 digits without a leading zero count as numbers here, so Children puts
        /// e.g. "10000000000" before "a"; the SDK's key order puts first only keys that parse as a
        /// 32-bit integer.
        /// </summary>
        private static bool IsIndexKey(string key, out long value)
        {
            value = 0;
            if (key.Length == 0 || key.Length > 18 || (key.Length > 1 && key[0] == '0'))
            {
                return false;
            }
            foreach (char c in key)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            value = long.Parse(key, CultureInfo.InvariantCulture);
            return true;
        }

        internal static object ToValue(object node)
        {
            var d = node as Dictionary<string, object>;
            if (d == null)
            {
                return node;
            }

            long max = -1;
            bool allIndexes = true;
            foreach (string key in d.Keys)
            {
                long index;
                if (!IsIndexKey(key, out index))
                {
                    allIndexes = false;
                    break;
                }
                max = Math.Max(max, index);
            }
            if (allIndexes && max < 2L * d.Count)
            {
                var list = new List<object>();
                for (long i = 0; i <= max; i++)
                {
                    object child;
                    list.Add(d.TryGetValue(i.ToString(CultureInfo.InvariantCulture), out child) ? ToValue(child) : null);
                }
                return list;
            }

            var result = new Dictionary<string, object>();
            foreach (string key in OrderedKeys(d))
            {
                result[key] = ToValue(d[key]);
            }
            return result;
        }

        internal static object FromJson(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json ?? "null"))
            {
                return FromElement(doc.RootElement);
            }
        }

        private static object FromElement(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                {
                    var d = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        SplitPath(p.Name);
                        object child = FromElement(p.Value);
                        if (child != null)
                        {
                            d[p.Name] = child;
                        }
                    }
                    return d.Count == 0 ? null : d;
                }
                case JsonValueKind.Array:
                {
                    var d = new Dictionary<string, object>();
                    int i = 0;
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        object child = FromElement(item);
                        if (child != null)
                        {
                            d[i.ToString(CultureInfo.InvariantCulture)] = child;
                        }
                        i++;
                    }
                    return d.Count == 0 ? null : d;
                }
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                {
                    long l;
                    return e.TryGetInt64(out l) ? (object)l : Number(e.GetDouble());
                }
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        internal static string ToJson(object node)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                {
                    Write(writer, node);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static void Write(Utf8JsonWriter w, object node)
        {
            switch (node)
            {
                case Dictionary<string, object> d:
                    w.WriteStartObject();
                    foreach (string key in OrderedKeys(d))
                    {
                        w.WritePropertyName(key);
                        Write(w, d[key]);
                    }
                    w.WriteEndObject();
                    break;
                case string s:
                    w.WriteStringValue(s);
                    break;
                case bool b:
                    w.WriteBooleanValue(b);
                    break;
                case long l:
                    w.WriteNumberValue(l);
                    break;
                case double x:
                    w.WriteNumberValue(x);
                    break;
                default:
                    w.WriteNullValue();
                    break;
            }
        }
    }
}
