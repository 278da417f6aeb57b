// Replacement of the SimpleJSON library: only the members soloMenu calls, the parsing handed on to
// System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text) => new JSONNode(JsonDocument.Parse(text).RootElement);
    }

    /// <summary>A node of the parsed tree; a key or index it lacks gives an empty node.</summary>
    public class JSONNode
    {
        readonly JsonElement? element;

        public JSONNode(JsonElement? element) { this.element = element; }

        JsonValueKind Kind => element?.ValueKind ?? JsonValueKind.Undefined;

        public JSONNode this[string key] =>
            Kind == JsonValueKind.Object && element.Value.TryGetProperty(key, out JsonElement v) ? new JSONNode(v) : new JSONNode(null);

        public JSONNode this[int index] =>
            Kind == JsonValueKind.Array && index >= 0 && index < Count ? new JSONNode(element.Value[index]) : new JSONNode(null);

        public int Count => Kind == JsonValueKind.Array ? element.Value.GetArrayLength()
            : Kind == JsonValueKind.Object ? System.Linq.Enumerable.Count(element.Value.EnumerateObject()) : 0;

        public string Value => Kind == JsonValueKind.String ? element.Value.GetString()
            : Kind == JsonValueKind.Undefined || Kind == JsonValueKind.Null ? "" : element.Value.GetRawText();

        public static implicit operator string(JSONNode node) => node?.Value;

        public override string ToString() => element?.GetRawText() ?? "";
    }
}
