// Stand-in for the MiniJSON helper script: hands the parsing on to System.Text.Json and gives the
// result in MiniJSON's shapes: objects as Dictionary<string, object>, arrays as ArrayList, strings,
// numbers (long or double), true/false and null; null for text that is not JSON.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null)
            {
                return null;
            }
            try
            {
                using (JsonDocument document = JsonDocument.Parse(json))
                {
                    return Convert(document.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object Convert(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    var table = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        table[property.Name] = Convert(property.Value);
                    }
                    return table;
                case JsonValueKind.Array:
                    var list = new ArrayList();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        list.Add(Convert(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    return element.TryGetInt64(out long whole) ? whole : (object)element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
