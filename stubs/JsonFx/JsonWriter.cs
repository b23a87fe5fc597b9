// Stand-in for JsonFx's JsonWriter (JsonFx.Json), handing on to System.Text.Json.
using System.Text.Json;

namespace JsonFx.Json {
    public class JsonWriter {
        // Public fields and properties, enums as numbers, names as written.
        internal static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string Serialize(object value) {
            return JsonSerializer.Serialize(value, options);
        }
    }
}
