// Stand-in for the SimpleJSON library: JSON.Parse and JSONNode's string indexer and string cast,
// handed on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string _json)
        {
            using (JsonDocument doc = JsonDocument.Parse(_json)) return new JSONNode(doc.RootElement.Clone());
        }
    }

    public class JSONNode
    {
        readonly JsonElement m_Element;

        public JSONNode(JsonElement _element) { m_Element = _element; }

        // A missing key gives null, whose string cast is null (as SimpleJSON's lazy node).
        public JSONNode this[string _key]
        {
            get
            {
                JsonElement v;
                return m_Element.ValueKind == JsonValueKind.Object && m_Element.TryGetProperty(_key, out v) ? new JSONNode(v) : null;
            }
        }

        // Strings give their text; numbers and the rest their raw JSON text.
        public string Value
        {
            get { return m_Element.ValueKind == JsonValueKind.String ? m_Element.GetString() : m_Element.GetRawText(); }
        }

        public static implicit operator string(JSONNode _node) { return _node == null ? null : _node.Value; }
    }
}
