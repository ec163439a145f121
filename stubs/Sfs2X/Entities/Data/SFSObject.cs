// Stands in for the SmartFox client API's ISFSObject/SFSObject: a map of keys to typed values
// (bool, int, long, float, double, utf string, their arrays, nested objects). The type travels with
// each value over the wire. A getter of another type than the stored one throws InvalidCastException;
// a missing key reads null for strings, arrays and objects, and throws (NullReferenceException) for
// bool/int/long/float/double.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Sfs2X.Entities.Data
{
    /// <summary>
    /// Unlike the SmartFox client API's ISFSObject, this interface has no byte, short or SFSArray
    /// getters and putters.
    /// </summary>
    public interface ISFSObject
    {
        bool ContainsKey(string key);
        string[] GetKeys();
        int Size();
        string GetDump();

        bool GetBool(string key);
        int GetInt(string key);
        long GetLong(string key);
        float GetFloat(string key);
        double GetDouble(string key);
        string GetUtfString(string key);
        bool[] GetBoolArray(string key);
        int[] GetIntArray(string key);
        long[] GetLongArray(string key);
        float[] GetFloatArray(string key);
        double[] GetDoubleArray(string key);
        string[] GetUtfStringArray(string key);
        ISFSObject GetSFSObject(string key);

        void PutBool(string key, bool val);
        void PutInt(string key, int val);
        void PutLong(string key, long val);
        void PutFloat(string key, float val);
        void PutDouble(string key, double val);
        void PutUtfString(string key, string val);
        void PutBoolArray(string key, bool[] val);
        void PutIntArray(string key, int[] val);
        void PutLongArray(string key, long[] val);
        void PutFloatArray(string key, float[] val);
        void PutDoubleArray(string key, double[] val);
        void PutUtfStringArray(string key, string[] val);
        void PutSFSObject(string key, ISFSObject val);
    }

    public class SFSObject : ISFSObject
    {
        // Wire names of the types: a key travels as "name:type", e.g. "Seat_no:int", "Cards:int[]".
        static readonly Dictionary<Type, string> TypeNames = new Dictionary<Type, string>
        {
            { typeof(bool), "bool" }, { typeof(int), "int" }, { typeof(long), "long" },
            { typeof(float), "float" }, { typeof(double), "double" }, { typeof(string), "utf" },
            { typeof(bool[]), "bool[]" }, { typeof(int[]), "int[]" }, { typeof(long[]), "long[]" },
            { typeof(float[]), "float[]" }, { typeof(double[]), "double[]" }, { typeof(string[]), "utf[]" },
            { typeof(SFSObject), "obj" },
        };

        // Each value with the type it was put as (a null string or array keeps its type too).
        readonly Dictionary<string, KeyValuePair<Type, object>> values = new Dictionary<string, KeyValuePair<Type, object>>();

        void Put<T>(string key, object val) { values[key] = new KeyValuePair<Type, object>(typeof(T), val); }

        public static SFSObject NewInstance()
        {
            return new SFSObject();
        }

        public bool ContainsKey(string key) { return values.ContainsKey(key); }
        public string[] GetKeys() { return new List<string>(values.Keys).ToArray(); }
        public int Size() { return values.Count; }

        // The stored value when it has type T, null when the key is missing; another type throws.
        object Get<T>(string key)
        {
            KeyValuePair<Type, object> v;
            if (!values.TryGetValue(key, out v))
                return null;
            if (v.Key != typeof(T))
                throw new InvalidCastException("SFSObject key '" + key + "' holds " + TypeNames[v.Key] + ", not " + TypeNames[typeof(T)]);
            return v.Value;
        }

        public bool GetBool(string key) { return (bool)Get<bool>(key); }
        public int GetInt(string key) { return (int)Get<int>(key); }
        public long GetLong(string key) { return (long)Get<long>(key); }
        public float GetFloat(string key) { return (float)Get<float>(key); }
        public double GetDouble(string key) { return (double)Get<double>(key); }
        public string GetUtfString(string key) { return (string)Get<string>(key); }
        public bool[] GetBoolArray(string key) { return (bool[])Get<bool[]>(key); }
        public int[] GetIntArray(string key) { return (int[])Get<int[]>(key); }
        public long[] GetLongArray(string key) { return (long[])Get<long[]>(key); }
        public float[] GetFloatArray(string key) { return (float[])Get<float[]>(key); }
        public double[] GetDoubleArray(string key) { return (double[])Get<double[]>(key); }
        public string[] GetUtfStringArray(string key) { return (string[])Get<string[]>(key); }
        public ISFSObject GetSFSObject(string key) { return (SFSObject)Get<SFSObject>(key); }

        public void PutBool(string key, bool val) { Put<bool>(key, val); }
        public void PutInt(string key, int val) { Put<int>(key, val); }
        public void PutLong(string key, long val) { Put<long>(key, val); }
        public void PutFloat(string key, float val) { Put<float>(key, val); }
        public void PutDouble(string key, double val) { Put<double>(key, val); }
        public void PutUtfString(string key, string val) { Put<string>(key, val); }
        public void PutBoolArray(string key, bool[] val) { Put<bool[]>(key, val); }
        public void PutIntArray(string key, int[] val) { Put<int[]>(key, val); }
        public void PutLongArray(string key, long[] val) { Put<long[]>(key, val); }
        public void PutFloatArray(string key, float[] val) { Put<float[]>(key, val); }
        public void PutDoubleArray(string key, double[] val) { Put<double[]>(key, val); }
        public void PutUtfStringArray(string key, string[] val) { Put<string[]>(key, val); }
        /// <summary>
        /// The value is cast to SFSObject, so any other ISFSObject implementation throws
        /// InvalidCastException here.
        /// </summary>
        public void PutSFSObject(string key, ISFSObject val) { Put<SFSObject>(key, (SFSObject)val); }

        public string GetDump()
        {
            StringBuilder sb = new StringBuilder();
            Dump(sb, "");
            return sb.ToString();
        }

        void Dump(StringBuilder sb, string indent)
        {
            foreach (KeyValuePair<string, KeyValuePair<Type, object>> kv in values)
            {
                sb.Append('\n').Append(indent).Append('(').Append(TypeNames[kv.Value.Key]).Append(") ").Append(kv.Key).Append(": ");
                if (kv.Value.Value is SFSObject)
                    ((SFSObject)kv.Value.Value).Dump(sb, indent + "\t");
                else
                    sb.Append(kv.Value.Value == null ? "null" : ToWireValue(kv.Value.Value).ToJsonString());
            }
        }

        // Wire form: a JSON object whose keys are "name:type" (see TypeNames).
        internal JsonObject ToWire()
        {
            JsonObject o = new JsonObject();
            foreach (KeyValuePair<string, KeyValuePair<Type, object>> kv in values)
                o[kv.Key + ":" + TypeNames[kv.Value.Key]] = ToWireValue(kv.Value.Value);
            return o;
        }

        static JsonNode ToWireValue(object v)
        {
            if (v == null) return null;
            if (v is SFSObject) return ((SFSObject)v).ToWire();
            return JsonSerializer.SerializeToNode(v, v.GetType());
        }

        internal static SFSObject FromWire(JsonObject o)
        {
            SFSObject result = new SFSObject();
            foreach (KeyValuePair<string, JsonNode> kv in o)
            {
                int colon = kv.Key.LastIndexOf(':');
                string key = kv.Key.Substring(0, colon);
                JsonNode n = kv.Value;
                switch (kv.Key.Substring(colon + 1))
                {
                    case "bool": result.PutBool(key, n.GetValue<bool>()); break;
                    case "int": result.PutInt(key, n.GetValue<int>()); break;
                    case "long": result.PutLong(key, n.GetValue<long>()); break;
                    case "float": result.PutFloat(key, n.GetValue<float>()); break;
                    case "double": result.PutDouble(key, n.GetValue<double>()); break;
                    case "utf": result.PutUtfString(key, n == null ? null : n.GetValue<string>()); break;
                    case "bool[]": result.PutBoolArray(key, Array<bool>(n)); break;
                    case "int[]": result.PutIntArray(key, Array<int>(n)); break;
                    case "long[]": result.PutLongArray(key, Array<long>(n)); break;
                    case "float[]": result.PutFloatArray(key, Array<float>(n)); break;
                    case "double[]": result.PutDoubleArray(key, Array<double>(n)); break;
                    case "utf[]": result.PutUtfStringArray(key, Array<string>(n)); break;
                    case "obj": result.PutSFSObject(key, n == null ? null : FromWire(n.AsObject())); break;
                    default: throw new FormatException("unknown type in key '" + kv.Key + "'");
                }
            }
            return result;
        }

        static T[] Array<T>(JsonNode n)
        {
            if (n == null) return null;
            JsonArray a = n.AsArray();
            T[] r = new T[a.Count];
            for (int i = 0; i < r.Length; i++)
                r[i] = a[i] == null ? default(T) : a[i].GetValue<T>();
            return r;
        }
    }
}
