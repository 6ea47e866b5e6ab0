// Stand-in for the Bmob cloud database SDK (cn.bmob.*): the BmobUnity component, its Find query and the callback,
// response and exception types. The "server" is a folder of JSON files, one <table>.json per table (see BmobData.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using cn.bmob.config;
using cn.bmob.exception;
using cn.bmob.http;
using cn.bmob.io;
using cn.bmob.response;
using cn.bmob.tools;
using UnityEngine;

namespace cn.bmob.api
{
    /// <summary>
    /// The SDK's entry component. Queries are answered from the JSON table files in <see cref="DataFolder"/>;
    /// the callback comes on the main thread in a later frame, as the SDK's answer from the network does.
    /// </summary>
    public class BmobUnity : MonoBehaviour
    {
        static string s_DataFolder;

        /// <summary>
        /// The folder holding the tables, one file &lt;table&gt;.json each (a JSON array of row objects).
        /// Set by the host or tests; null (the default) means Path.Combine(Application.persistentDataPath, "bmob").
        /// </summary>
        public static string DataFolder
        {
            get { return s_DataFolder ?? Path.Combine(Application.persistentDataPath, "bmob"); }
            set { s_DataFolder = value; }
        }

        /// <summary>
        /// Finds the rows of <paramref name="tableName"/> that meet every condition of <paramref name="query"/>, makes a
        /// T per row (in file order) through its readFields, and calls back with them, or with a BmobException and a null
        /// response when the query fails (missing or unreadable table).
        /// </summary>
        public void Find<T>(string tableName, BmobQuery query, BmobCallback<QueryCallbackData<T>> callback) where T : BmobTable, new()
        {
            bool canWait = this != null && gameObject != null && gameObject.activeInHierarchy;
            if (canWait) StartCoroutine(Deliver(tableName, query, callback));
            else Answer(tableName, query, callback);
        }

        IEnumerator Deliver<T>(string tableName, BmobQuery query, BmobCallback<QueryCallbackData<T>> callback) where T : BmobTable, new()
        {
            yield return null;
            Answer(tableName, query, callback);
        }

        static void Answer<T>(string tableName, BmobQuery query, BmobCallback<QueryCallbackData<T>> callback) where T : BmobTable, new()
        {
            QueryCallbackData<T> response = null;
            BmobException error = null;
            try { response = new QueryCallbackData<T> { results = Query<T>(tableName, query) }; }
            catch (BmobException e) { error = e; }
            if (BmobDebug.Enabled)
                BmobDebug.Log("Find " + tableName + " " + (query ?? new BmobQuery()) + " -> " + (error != null ? "error: " + error.Message : response.results.Count + " row(s)"));
            if (callback != null) callback(response, error);
        }

        static List<T> Query<T>(string tableName, BmobQuery query) where T : BmobTable, new()
        {
            string path = BmobConfig.TableFile(tableName);
            if (!File.Exists(path)) throw new BmobException("table not found: " + tableName);
            JsonDocument doc;
            try { doc = JsonDocument.Parse(File.ReadAllText(path), new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }); }
            catch (Exception e) when (e is JsonException || e is IOException || e is UnauthorizedAccessException)
            {
                throw new BmobException("table unreadable: " + tableName + " (" + e.Message + ")", e);
            }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Array)
                    throw new BmobException("table file is not a JSON array of rows: " + tableName);
                var results = new List<T>();
                foreach (var row in doc.RootElement.EnumerateArray())
                {
                    if (row.ValueKind != JsonValueKind.Object)
                        throw new BmobException("table row is not a JSON object: " + tableName);
                    if (query != null && !query.Matches(row)) continue;
                    var item = new T();
                    item.readFields(new BmobInput(row.Clone()));
                    results.Add(item);
                }
                return results;
            }
        }
    }
}

namespace cn.bmob.http
{
    /// <summary>The SDK's callback: the response on success (exception null), or a null response and the exception.</summary>
    public delegate void BmobCallback<T>(T response, BmobException exception);
}

namespace cn.bmob.response
{
    /// <summary>The answer of a Find: the matching rows.</summary>
    public class QueryCallbackData<T>
    {
        public List<T> results { get; set; }
    }
}

namespace cn.bmob.exception
{
    /// <summary>A failed request (here: a missing or unreadable table).</summary>
    public class BmobException : Exception
    {
        public BmobException(string message) : base(message) { }
        public BmobException(string message, Exception inner) : base(message, inner) { }
    }
}

namespace cn.bmob.config
{
    /// <summary>Where a table lives: &lt;BmobUnity.DataFolder&gt;/&lt;table&gt;.json.</summary>
    public static class BmobConfig
    {
        public static string TableFile(string tableName)
        {
            if (string.IsNullOrEmpty(tableName) || tableName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || tableName.Contains('/') || tableName.Contains('\\') || tableName == "." || tableName == "..")
                throw new BmobException("bad table name: " + (tableName ?? "null"));
            return Path.Combine(cn.bmob.api.BmobUnity.DataFolder, tableName + ".json");
        }
    }
}

namespace cn.bmob.tools
{
    /// <summary>Optional log of the queries answered (off by default), through UnityEngine.Debug.</summary>
    public static class BmobDebug
    {
        public static bool Enabled { get; set; }
        public static void Log(object message) { UnityEngine.Debug.Log("[Bmob] " + message); }
    }
}
