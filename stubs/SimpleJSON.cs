// Stand-in for the part of SimpleJSON that the game uses and src/ lacks: JSON.Parse, JSONNode and JSONArray.
// The parsing itself is handed on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        protected readonly JsonElement element;
        internal JSONNode(JsonElement element) { this.element = element; }

        internal static JSONNode Wrap(JsonElement e) => e.ValueKind == JsonValueKind.Array ? new JSONArray(e) : new JSONNode(e);

        public virtual JSONNode this[string key] =>
            element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out var v) ? Wrap(v) : new JSONNode(default);
        public virtual JSONNode this[int index] =>
            element.ValueKind == JsonValueKind.Array && index < element.GetArrayLength() ? Wrap(element[index]) : new JSONNode(default);
        /// <summary>
        /// Count is 0 for an object here, whereas SimpleJSON's JSONObject gives its number of keys.
        /// </summary>
        public virtual int Count => element.ValueKind == JsonValueKind.Array ? element.GetArrayLength() : 0;
        public string Value => element.ValueKind switch
        {
            JsonValueKind.String => element.GetString(),
            JsonValueKind.Undefined or JsonValueKind.Null => "",
            _ => element.GetRawText(),
        };
        public JSONArray AsArray => this as JSONArray;
    }

    public class JSONArray : JSONNode
    {
        internal JSONArray(JsonElement element) : base(element) { }
    }

    public static class JSON
    {
        public static JSONNode Parse(string text) => JSONNode.Wrap(JsonDocument.Parse(text).RootElement.Clone());
    }
}
