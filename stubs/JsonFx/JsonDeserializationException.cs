// Stand-in for JsonFx's JsonDeserializationException (JsonFx.Json): the text is not JSON of the
// asked shape.
namespace JsonFx.Json {
    public class JsonDeserializationException : System.Exception {
        public JsonDeserializationException(string message, System.Exception inner) : base(message, inner) {
        }
    }
}
