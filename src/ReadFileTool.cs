using UnityEngine;
using JsonFx.Json;

public static class ReadFileTool {

    /// <summary>
    /// Reads the JSON array in the text asset at resourcePath (under Resources/).
    /// </summary>
    public static T[] AddressToClasses<T>(string resourcePath) {
        TextAsset asset = Resources.Load(resourcePath) as TextAsset;
        return JsonReader.Deserialize<T[]>(asset.text);
    }

    /// <summary>
    /// Null (the default) for text that does not parse, null text included.
    /// </summary>
    public static T JsonToClass<T>(string json) {
        if (json == null) return default(T);
        try {
            return JsonReader.Deserialize<T>(json);
        } catch (JsonDeserializationException) {
            return default(T);
        }
    }
}
