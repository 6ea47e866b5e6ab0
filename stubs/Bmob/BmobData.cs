// Stand-in for the Bmob cloud database SDK (cn.bmob.*): tables, rows read and written by column, files and
// equality queries, over rows kept as JSON objects. A BmobFile column is {"url": "...", "filename": "..."} or a plain url string.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using cn.bmob.json;

namespace cn.bmob.io
{
    /// <summary>A row type: subclasses read their columns in readFields and write them in write.</summary>
    public class BmobTable
    {
        public virtual void readFields(BmobInput input) { }
        public virtual void write(BmobOutput output, bool all) { }
    }

    /// <summary>One row's columns, read by name.</summary>
    public class BmobInput
    {
        readonly JsonElement m_Row;

        public BmobInput(JsonElement row) { m_Row = row; }

        bool TryGet(string name, out JsonElement value)
        {
            value = default;
            return m_Row.ValueKind == JsonValueKind.Object && name != null && m_Row.TryGetProperty(name, out value) && value.ValueKind != JsonValueKind.Null;
        }

        /// <summary>The column as a T (BmobFile, string, a BmobTable subclass for a nested object, or any JSON-readable type); default(T) when absent or null.</summary>
        public T Get<T>(string name)
        {
            if (!TryGet(name, out var value)) return default(T);
            return (T)BmobJson.ToValue(value, typeof(T));
        }

        /// <summary>The column as a string (numbers and bools as their JSON text); null when absent or null.</summary>
        public string getString(string name)
        {
            if (!TryGet(name, out var value)) return null;
            return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
        }
    }

    /// <summary>The columns a row writes, by name.</summary>
    public class BmobOutput
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public void Put(string name, object value) { m_Values[name] = value; }

        internal IReadOnlyDictionary<string, object> Values { get { return m_Values; } }
    }

    /// <summary>A file column: where the file can be fetched.</summary>
    public class BmobFile
    {
        public BmobFile() { }
        public BmobFile(string url) { this.url = url; }

        public string url { get; set; }
        public string filename { get; set; }
    }

    /// <summary>Conditions a row must meet; rows meet all of them.</summary>
    public class BmobQuery
    {
        readonly Dictionary<string, object> m_Equal = new Dictionary<string, object>();

        /// <summary>The column must equal value (strings as strings, numbers numerically, bools; null matches a missing or null column). A later condition on the same column replaces the earlier.</summary>
        public BmobQuery WhereEqualTo(string column, object value)
        {
            if (column == null) throw new ArgumentNullException(nameof(column));
            m_Equal[column] = value;
            return this;
        }

        internal bool Matches(JsonElement row)
        {
            foreach (var condition in m_Equal)
            {
                bool present = row.TryGetProperty(condition.Key, out var cell) && cell.ValueKind != JsonValueKind.Null;
                if (condition.Value == null) { if (present) return false; continue; }
                if (!present || !BmobJson.ValueEquals(cell, condition.Value)) return false;
            }
            return true;
        }

        public override string ToString()
        {
            return "where {" + string.Join(", ", m_Equal.Select(p => p.Key + " == " + (p.Value is string s ? "\"" + s + "\"" : p.Value ?? "null"))) + "}";
        }
    }
}

namespace cn.bmob.json
{
    using cn.bmob.io;

    /// <summary>How JSON cells compare with and turn into the SDK's values.</summary>
    public static class BmobJson
    {
        /// <summary>Whether a JSON cell equals a CLR value: strings as strings, numbers numerically, bools as bools, a BmobFile by url, anything else by its JSON form.</summary>
        public static bool ValueEquals(JsonElement cell, object value)
        {
            switch (value)
            {
                case null: return cell.ValueKind == JsonValueKind.Null;
                case string s: return cell.ValueKind == JsonValueKind.String && cell.GetString() == s;
                case char ch: return cell.ValueKind == JsonValueKind.String && cell.GetString() == ch.ToString();
                case bool b: return (cell.ValueKind == JsonValueKind.True && b) || (cell.ValueKind == JsonValueKind.False && !b);
                case float f: return cell.ValueKind == JsonValueKind.Number && cell.TryGetDouble(out var fd) && (float)fd == f;
                case double d: return cell.ValueKind == JsonValueKind.Number && cell.TryGetDouble(out var dd) && dd == d;
                case sbyte _: case byte _: case short _: case ushort _: case int _: case uint _: case long _: case ulong _: case decimal _:
                    return cell.ValueKind == JsonValueKind.Number && cell.TryGetDecimal(out var m) && m == Convert.ToDecimal(value);
                case BmobFile file:
                    var other = ToFile(cell);
                    return other != null && other.url == file.url;
            }
            try { return JsonElement.DeepEquals(cell, JsonSerializer.SerializeToElement(value, value.GetType())); }
            catch (NotSupportedException) { return false; }
        }

        /// <summary>A BmobFile from {"url": ..., "filename": ...} or a plain url string; null for anything else.</summary>
        public static BmobFile ToFile(JsonElement cell)
        {
            if (cell.ValueKind == JsonValueKind.String) return new BmobFile(cell.GetString());
            if (cell.ValueKind != JsonValueKind.Object) return null;
            var file = new BmobFile();
            if (cell.TryGetProperty("url", out var url) && url.ValueKind == JsonValueKind.String) file.url = url.GetString();
            if (cell.TryGetProperty("filename", out var name) && name.ValueKind == JsonValueKind.String) file.filename = name.GetString();
            return file;
        }

        /// <summary>A JSON cell as a value of the given type.</summary>
        public static object ToValue(JsonElement cell, Type type)
        {
            if (type == typeof(BmobFile)) return ToFile(cell);
            if (type == typeof(string)) return cell.ValueKind == JsonValueKind.String ? cell.GetString() : cell.GetRawText();
            if (type == typeof(JsonElement)) return cell.Clone();
            if (typeof(BmobTable).IsAssignableFrom(type) && !type.IsAbstract)
            {
                if (cell.ValueKind != JsonValueKind.Object) return null;
                var row = (BmobTable)Activator.CreateInstance(type);
                row.readFields(new BmobInput(cell.Clone()));
                return row;
            }
            try { return JsonSerializer.Deserialize(cell, type, new JsonSerializerOptions { NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowReadingFromString }); }
            catch (JsonException e) { throw new InvalidCastException("Bmob column value " + cell.GetRawText() + " is not a " + type.Name, e); }
        }
    }
}
