using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Reason.rsEngine.Utilities.JSONUtils {

    /// <summary>
    /// One node over Json.NET's tokens, serving both shapes the callers use: the indexer API
    /// (JSON.Parse, node["k"], Value, Childs) and the path API (JSON.parse, getNode("/a/b"),
    /// childNode(i), Count, get(node)). A missing key, path or index gives null.
    /// </summary>
    internal sealed class JSONNode {
        private readonly JToken token;

        internal JSONNode(JToken token) {
            this.token = token;
        }

        private static JSONNode wrap(JToken token) {
            return token == null ? null : new JSONNode(token);
        }

        internal JSONNode this[string key] {
            get { return wrap((token as JObject)?[key]); }
        }

        /// <summary>The member name this node is stored under in its parent object, else "".</summary>
        internal string Key {
            get { return (token.Parent as JProperty)?.Name ?? ""; }
        }

        /// <summary>A string as it is, other scalars as JSON text ("true", "12"); "" for objects and arrays.</summary>
        internal string Value {
            get {
                JValue value = token as JValue;
                if (value == null) return "";
                return value.Type == JTokenType.String ? (string)value : value.ToString(Formatting.None);
            }
        }

        /// <summary>The member values of an object, or the items of an array.</summary>
        internal IEnumerable<JSONNode> Childs {
            get {
                if (token is JObject obj) return obj.Properties().Select(p => new JSONNode(p.Value));
                if (token is JArray array) return array.Select(t => new JSONNode(t));
                return Enumerable.Empty<JSONNode>();
            }
        }

        internal int Count {
            get { return token is JObject obj ? obj.Count : token is JArray array ? array.Count : 0; }
        }

        internal JSONNode childNode(int index) {
            return index >= 0 && index < Count ? Childs.ElementAt(index) : null;
        }

        /// <summary>Follows member names separated by '/', e.g. "/engines" or "a/b".</summary>
        internal JSONNode getNode(string path) {
            JSONNode node = this;
            foreach (string key in path.Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries)) {
                node = node[key];
                if (node == null) return null;
            }
            return node;
        }
    }

    internal static class JSON {
        internal static JSONNode Parse(string json) {
            // Date-like strings stay strings, as they are written in the file.
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None }) {
                return new JSONNode(JToken.ReadFrom(reader));
            }
        }

        internal static JSONNode parse(string json) {
            return Parse(json);
        }

        internal static object get(JSONNode node) {
            return node?.Value;
        }
    }
}
