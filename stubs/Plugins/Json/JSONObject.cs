// Stand-in for the JSONObject class (a JSON tree the game's store data and missions are read and saved with): the
// parsing is System.Text.Json's JsonDocument, the printing its Utf8JsonWriter.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>One JSON value. An object or array keeps its values in <see cref="list"/> (an object's names in
/// <see cref="keys"/>, in the same order); a string is in <see cref="str"/>, a number in <see cref="n"/>,
/// true/false in <see cref="b"/>.</summary>
public class JSONObject
{
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    public Type type = Type.NULL;
    public List<JSONObject> list;
    public List<string> keys;
    public string str;
    public float n;
    public bool b;

    /// <summary>An empty value of type NULL; setting <see cref="type"/> to OBJECT or ARRAY makes it a container.</summary>
    public JSONObject() { }

    /// <summary>Reads JSON text. Null, empty or malformed text gives a value of type NULL (malformed text with a
    /// warning on Debug.LogWarning).</summary>
    public JSONObject(string text)
    {
        if (string.IsNullOrEmpty(text)) return;
        try
        {
            using (JsonDocument document = JsonDocument.Parse(text, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                Read(document.RootElement);
        }
        catch (JsonException e)
        {
            UnityEngine.Debug.LogWarning("JSONObject: malformed JSON: " + e.Message);
        }
    }

    private JSONObject(JsonElement element) { Read(element); }

    private void Read(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                type = Type.OBJECT;
                list = new List<JSONObject>();
                keys = new List<string>();
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    keys.Add(property.Name);
                    list.Add(new JSONObject(property.Value));
                }
                break;
            case JsonValueKind.Array:
                type = Type.ARRAY;
                list = new List<JSONObject>();
                foreach (JsonElement item in element.EnumerateArray()) list.Add(new JSONObject(item));
                break;
            case JsonValueKind.String:
                type = Type.STRING;
                str = element.GetString();
                break;
            case JsonValueKind.Number:
                type = Type.NUMBER;
                n = (float)element.GetDouble();
                break;
            case JsonValueKind.True:
            case JsonValueKind.False:
                type = Type.BOOL;
                b = element.ValueKind == JsonValueKind.True;
                break;
            default:
                type = Type.NULL;
                break;
        }
    }

    /// <summary>The index-th value of an object or array.</summary>
    public JSONObject this[int index] { get { return list[index]; } }

    /// <summary>The value of this object's field with this name, or null when it has no such field.</summary>
    public JSONObject GetField(string name)
    {
        if (keys == null) return null;
        int i = keys.IndexOf(name);
        return i >= 0 ? list[i] : null;
    }

    /// <summary>Appends a value to an array (a value of type NULL becomes an array first).</summary>
    public void Add(JSONObject value)
    {
        if (type == Type.NULL) type = Type.ARRAY;
        if (list == null) list = new List<JSONObject>();
        list.Add(value);
    }

    /// <summary>Adds a field holding a string (null: a JSON null).</summary>
    public void AddField(string name, string value)
    {
        var v = new JSONObject();
        if (value != null) { v.type = Type.STRING; v.str = value; }
        AddField(name, v);
    }

    public void AddField(string name, float value)
    {
        AddField(name, new JSONObject { type = Type.NUMBER, n = value });
    }

    public void AddField(string name, int value)
    {
        AddField(name, new JSONObject { type = Type.NUMBER, n = value });
    }

    /// <summary>Adds a field to an object (a value of type NULL becomes an object first).</summary>
    private void AddField(string name, JSONObject value)
    {
        if (type == Type.NULL) type = Type.OBJECT;
        if (list == null) list = new List<JSONObject>();
        if (keys == null) keys = new List<string>();
        keys.Add(name);
        list.Add(value);
    }

    /// <summary>The value as compact JSON text.</summary>
    public string print()
    {
        using (var stream = new MemoryStream())
        {
            using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                Write(writer);
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }

    private void Write(Utf8JsonWriter writer)
    {
        switch (type)
        {
            case Type.OBJECT:
                writer.WriteStartObject();
                if (list != null)
                    for (int i = 0; i < list.Count; i++)
                    {
                        writer.WritePropertyName(keys[i]);
                        list[i].Write(writer);
                    }
                writer.WriteEndObject();
                break;
            case Type.ARRAY:
                writer.WriteStartArray();
                if (list != null) foreach (JSONObject item in list) item.Write(writer);
                writer.WriteEndArray();
                break;
            case Type.STRING:
                if (str == null) writer.WriteNullValue(); else writer.WriteStringValue(str);
                break;
            case Type.NUMBER:
                if (float.IsFinite(n)) writer.WriteNumberValue(n); else writer.WriteNullValue();
                break;
            case Type.BOOL:
                writer.WriteBooleanValue(b);
                break;
            default:
                writer.WriteNullValue();
                break;
        }
    }
}
