// Stands in for the SimpleJSON plug-in: JSON.Parse and the JSONNode/JSONArray members the scripts read,
// handed on to System.Text.Json. As the scripts expect, every value reads as text (Value), AsInt/AsFloat
// parse that text (0 when it is not a number), a missing key gives a node whose Value is "" (and whose
// AsArray is empty), an empty text parses to null, and ToString gives the JSON text.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrWhiteSpace(aJSON))
                return null;
            var options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
            using (JsonDocument doc = JsonDocument.Parse(aJSON, options))
                return JSONNode.Wrap(doc.RootElement.Clone());
        }
    }

    public class JSONNode
    {
        // A node made for a missing key has no element.
        internal JsonElement element;
        internal bool missing;

        internal static JSONNode Wrap(JsonElement element)
        {
            JSONNode node = element.ValueKind == JsonValueKind.Array ? new JSONArray() : new JSONNode();
            node.element = element;
            return node;
        }

        public JSONNode this[string aKey]
        {
            get
            {
                if (missing)
                    return new JSONNode { missing = true };
                if (element.ValueKind != JsonValueKind.Object)
                    return null;
                JsonElement child;
                if (element.TryGetProperty(aKey, out child))
                    return Wrap(child);
                return new JSONNode { missing = true };
            }
        }

        public string Value
        {
            get
            {
                if (missing)
                    return "";
                switch (element.ValueKind)
                {
                    case JsonValueKind.String: return element.GetString();
                    case JsonValueKind.Object:
                    case JsonValueKind.Array: return "";
                    default: return element.GetRawText();
                }
            }
        }

        public int AsInt
        {
            get
            {
                int v;
                return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
            }
        }

        public float AsFloat
        {
            get
            {
                float v;
                return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f;
            }
        }

        public JSONArray AsArray
        {
            get
            {
                if (missing)
                    return new JSONArray { missing = true };
                return this as JSONArray;
            }
        }

        public override string ToString()
        {
            return missing ? "" : element.GetRawText();
        }
    }

    public class JSONArray : JSONNode
    {
        public IEnumerable<JSONNode> Childs
        {
            get
            {
                if (missing)
                    yield break;
                foreach (JsonElement child in element.EnumerateArray())
                    yield return Wrap(child);
            }
        }
    }
}
