// Stand-in for JsonFx's JsonReader (JsonFx.Json), handing on to System.Text.Json.
using System.Text.Json;

namespace JsonFx.Json {
    public class JsonReader {
        // Throws JsonDeserializationException for text that is not JSON of that shape.
        public static T Deserialize<T>(string value) {
            try {
                return JsonSerializer.Deserialize<T>(value, JsonWriter.options);
            } catch (JsonException e) {
                throw new JsonDeserializationException(e.Message, e);
            }
        }
    }
}
