// Stand-in for the Unity engine type UnityEngine.JsonUtility: ToJson / FromJson over the
// fields Unity serializes (public or [SerializeField] instance fields, not static, readonly or
// [NonSerialized]) of the types the saved classes hold: int, float, bool, string,
// [Serializable] classes and structs, and one-dimensional arrays of these. The text is read and
// written with System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private const int MaxDepth = 10;
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        /// <summary>
        /// The object's serialized fields as a JSON object; "" for null, "{}" for a value that is
        /// not an object with fields (a number, string or array).
        /// </summary>
        public static string ToJson(object obj)
        {
            if (obj == null)
            {
                return "";
            }
            Type type = obj.GetType();
            if (IsLeaf(type) || IsSequence(type))
            {
                return "{}";
            }
            JsonWriterOptions options = new JsonWriterOptions
            {
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                SkipValidation = true
            };
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, options))
                {
                    WriteObject(writer, obj, 0);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// A new T (made with its parameterless constructor, even a private one) whose fields
        /// named in the JSON are set from it; the others keep their initial values.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            Type type = typeof(T);
            if (type.IsAbstract || type.IsInterface || typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            }
            JsonDocumentOptions options = new JsonDocumentOptions
            {
                AllowTrailingCommas = true,
                CommentHandling = JsonCommentHandling.Skip
            };
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                {
                    throw new ArgumentException("JSON must represent an object type.");
                }
                object target = NewInstance(type);
                if (IsLeaf(type) || IsSequence(type))
                {
                    return (T)target;
                }
                target = ReadObject(doc.RootElement, target, 0);
                return (T)target;
            }
        }

        // ---- which fields -------------------------------------------------------------------

        private static bool IsNumber(Type t)
        {
            return t == typeof(int) || t == typeof(float);
        }

        private static bool IsLeaf(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal);
        }

        private static bool IsSequence(Type t)
        {
            return t.IsArray;
        }

        private static bool IsComposite(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsAbstract || t.IsInterface || t.IsGenericType || t.IsArray || t.IsPointer)
            {
                return false;
            }
            if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t))
            {
                return false;
            }
            if (t.Assembly == typeof(Object).Assembly || t.Namespace?.StartsWith("System") == true)
            {
                return false;
            }
            return t.IsSerializable;
        }

        private static bool IsSupportedElement(Type t)
        {
            return t == typeof(bool) || t == typeof(string) || IsNumber(t) || IsComposite(t);
        }

        private static bool IsSupported(Type t)
        {
            if (IsSequence(t))
            {
                if (t.GetArrayRank() != 1)
                {
                    return false;
                }
                Type e = t.GetElementType();
                return !IsSequence(e) && IsSupportedElement(e);
            }
            return IsSupportedElement(t);
        }

        private static List<FieldInfo> SerializedFields(Type type)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(type, out List<FieldInfo> cached))
                {
                    return cached;
                }
                List<Type> chain = new List<Type>();
                for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                {
                    chain.Add(t);
                }
                chain.Reverse();
                List<FieldInfo> fields = new List<FieldInfo>();
                foreach (Type t in chain)
                {
                    foreach (FieldInfo f in t.GetFields(FieldFlags))
                    {
                        if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsNotSerialized)
                        {
                            continue;
                        }
                        if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                        {
                            continue;
                        }
                        // Only int, float, bool, string, serializable classes and structs, and
                        // one-dimensional arrays of these pass this check; fields of any other
                        // type are silently left out of both ToJson and FromJson. Unity's
                        // JsonUtility also serializes enums (as numbers), List<T> and other
                        // primitives such as long and double.
                        if (IsSupported(f.FieldType))
                        {
                            fields.Add(f);
                        }
                    }
                }
                fieldCache[type] = fields;
                return fields;
            }
        }

        private static object NewInstance(Type type)
        {
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            if (type == typeof(string))
            {
                return "";
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null)
            {
                return ctor.Invoke(null);
            }
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        // ---- writing ------------------------------------------------------------------------

        private static void WriteObject(Utf8JsonWriter writer, object obj, int depth)
        {
            writer.WriteStartObject();
            if (depth <= MaxDepth)
            {
                foreach (FieldInfo f in SerializedFields(obj.GetType()))
                {
                    writer.WritePropertyName(f.Name);
                    WriteValue(writer, f.FieldType, f.GetValue(obj), depth);
                }
            }
            writer.WriteEndObject();
        }

        private static void WriteValue(Utf8JsonWriter writer, Type type, object value, int depth)
        {
            if (IsSequence(type))
            {
                Type element = type.GetElementType();
                writer.WriteStartArray();
                if (value is IEnumerable items)
                {
                    foreach (object item in items)
                    {
                        WriteValue(writer, element, item, depth);
                    }
                }
                writer.WriteEndArray();
            }
            else if (type == typeof(string))
            {
                writer.WriteStringValue((string)value ?? "");
            }
            else if (type == typeof(bool))
            {
                writer.WriteBooleanValue((bool)value);
            }
            else if (type == typeof(float))
            {
                WriteReal(writer, ((float)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (type == typeof(int))
            {
                writer.WriteNumberValue((int)value);
            }
            else
            {
                WriteObject(writer, value ?? NewInstance(type), depth + 1);
            }
        }

        // Whole numbers keep a ".0", as Unity writes them.
        private static void WriteReal(Utf8JsonWriter writer, string text)
        {
            if (text.IndexOfAny(new[] { '.', 'E', 'e', 'N', 'I', 'n' }) < 0)
            {
                text += ".0";
            }
            writer.WriteRawValue(text, true);
        }

        // ---- reading ------------------------------------------------------------------------

        private static object ReadObject(JsonElement json, object target, int depth)
        {
            if (depth > MaxDepth)
            {
                return target;
            }
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (!json.TryGetProperty(f.Name, out JsonElement value))
                {
                    continue;
                }
                if (TryRead(value, f.FieldType, f.GetValue(target), depth, out object result))
                {
                    f.SetValue(target, result);
                }
            }
            return target;
        }

        private static bool TryRead(JsonElement json, Type type, object current, int depth, out object result)
        {
            result = null;
            if (IsSequence(type))
            {
                Type element = type.GetElementType();
                List<object> items = new List<object>();
                if (json.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement item in json.EnumerateArray())
                    {
                        items.Add(TryRead(item, element, null, depth, out object v) ? v : Default(element));
                    }
                }
                else if (json.ValueKind != JsonValueKind.Null)
                {
                    return false;
                }
                Array array = Array.CreateInstance(element, items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(items[i], i);
                }
                result = array;
                return true;
            }
            if (type == typeof(string))
            {
                if (json.ValueKind == JsonValueKind.String)
                {
                    result = json.GetString();
                    return true;
                }
                if (json.ValueKind == JsonValueKind.Null)
                {
                    result = "";
                    return true;
                }
                return false;
            }
            if (type == typeof(bool))
            {
                if (json.ValueKind == JsonValueKind.True || json.ValueKind == JsonValueKind.False)
                {
                    result = json.GetBoolean();
                    return true;
                }
                return false;
            }
            if (IsNumber(type))
            {
                if (json.ValueKind != JsonValueKind.Number)
                {
                    return false;
                }
                result = ReadNumber(json, type);
                return true;
            }
            if (json.ValueKind != JsonValueKind.Object)
            {
                return false;
            }
            object target = current ?? NewInstance(type);
            result = ReadObject(json, target, depth + 1);
            return true;
        }

        private static object ReadNumber(JsonElement json, Type type)
        {
            if (type == typeof(float))
            {
                return (float)json.GetDouble();
            }
            long n = json.TryGetInt64(out long l) ? l : (long)json.GetDouble();
            return unchecked((int)n);
        }

        private static object Default(Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : (type == typeof(string) ? "" : NewInstance(type));
        }
    }
}
