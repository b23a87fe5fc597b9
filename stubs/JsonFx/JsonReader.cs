// Stand-in for JsonFx's JsonReader (JsonFx.Json), handing on to System.Text.Json.
using System.Text.Json;

namespace JsonFx.Json {
    public class JsonReader {
        // Throws JsonException for text that is not JSON of that shape.
        public static T Deserialize<T>(string value) {
            return JsonSerializer.Deserialize<T>(value, JsonWriter.options);
        }
    }
}
