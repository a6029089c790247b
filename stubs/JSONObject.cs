// Stand-in for the JSONObject library the game uses: the members it calls, with parsing and
// writing handed on to System.Text.Json. An object keeps its fields in order, readable by position.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

public class JSONObject
{
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    public Type type = Type.OBJECT;
    public List<JSONObject> list = new List<JSONObject>();
    public List<string> keys = new List<string>();
    public string str;
    public double n;
    public bool b;

    public JSONObject() { }

    public JSONObject(Type t) { type = t; }

    public JSONObject(string json) : this(json, -2, false, false) { }

    /// <summary>
    /// maxDepth, storeExcessLevels and strict are ignored here, whereas the library uses them to
    /// limit how deep parsing goes and how strictly the text is checked.
    /// </summary>
    public JSONObject(string json, int maxDepth, bool storeExcessLevels, bool strict)
    {
        using JsonDocument document = JsonDocument.Parse(json);
        Read(document.RootElement);
    }

    JSONObject(JsonElement element) { Read(element); }

    void Read(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                type = Type.OBJECT;
                foreach (JsonProperty p in e.EnumerateObject()) { keys.Add(p.Name); list.Add(new JSONObject(p.Value)); }
                break;
            case JsonValueKind.Array:
                type = Type.ARRAY;
                foreach (JsonElement item in e.EnumerateArray()) list.Add(new JSONObject(item));
                break;
            case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
            case JsonValueKind.Number: type = Type.NUMBER; n = e.GetDouble(); break;
            case JsonValueKind.True:
            case JsonValueKind.False: type = Type.BOOL; b = e.GetBoolean(); break;
            default: type = Type.NULL; break;
        }
    }

    public long i => (long)n;
    public float f => (float)n;
    public int Count => list.Count;

    public JSONObject this[int index] => index < list.Count ? list[index] : null;
    public JSONObject this[string key] => GetField(key);

    public JSONObject GetField(string key)
    {
        int index = keys.IndexOf(key);
        return index < 0 ? null : list[index];
    }

    public bool HasField(string key) => keys.Contains(key);

    public void Add(JSONObject item)
    {
        type = Type.ARRAY;
        list.Add(item);
    }

    public void AddField(string key, JSONObject value)
    {
        type = Type.OBJECT;
        keys.Add(key);
        list.Add(value);
    }

    public void AddField(string key, string value) => AddField(key, new JSONObject(Type.STRING) { str = value });

    /// <summary>
    /// An existing key keeps its place here, whereas the library's SetField removes the field and
    /// adds it again, so the field ends up last in the object.
    /// </summary>
    public void SetField(string key, JSONObject value)
    {
        int index = keys.IndexOf(key);
        if (index < 0) AddField(key, value);
        else list[index] = value;
    }

    public void SetField(string key, string value) => SetField(key, new JSONObject(Type.STRING) { str = value });
    public void SetField(string key, bool value) => SetField(key, new JSONObject(Type.BOOL) { b = value });
    public void SetField(string key, int value) => SetField(key, new JSONObject(Type.NUMBER) { n = value });

    public override string ToString()
    {
        using MemoryStream stream = new MemoryStream();
        using (Utf8JsonWriter writer = new Utf8JsonWriter(stream)) Write(writer);
        return Encoding.UTF8.GetString(stream.ToArray());
    }

    void Write(Utf8JsonWriter w)
    {
        switch (type)
        {
            case Type.OBJECT:
                w.WriteStartObject();
                for (int k = 0; k < list.Count; k++) { w.WritePropertyName(keys[k]); list[k].Write(w); }
                w.WriteEndObject();
                break;
            case Type.ARRAY:
                w.WriteStartArray();
                foreach (JSONObject item in list) item.Write(w);
                w.WriteEndArray();
                break;
            case Type.STRING: w.WriteStringValue(str); break;
            case Type.NUMBER: w.WriteNumberValue(n); break;
            case Type.BOOL: w.WriteBooleanValue(b); break;
            default: w.WriteNullValue(); break;
        }
    }
}
