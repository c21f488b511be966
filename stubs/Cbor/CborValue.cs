// Stand-in for the Dahomey.Cbor object model (Dahomey.Cbor.ObjectModel): CborValue with its implicit
// conversions and Value<T>(), CborObject (a map keeping insertion order) and CborArray, as called by
// SensoWin's CborHelper. Encoding and decoding go through System.Formats.Cbor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Formats.Cbor;

namespace Dahomey.Cbor.ObjectModel
{
    public enum CborValueType
    {
        Null,
        Boolean,
        Positive,
        Negative,
        Double,
        String,
        ByteString,
        Array,
        Object
    }

    public abstract class CborValue
    {
        public abstract CborValueType Type { get; }

        /// <summary>
        /// Numbers convert to any numeric type with an unchecked cast; strings, booleans and byte
        /// strings only to their own type. Anything else throws InvalidCastException.
        /// </summary>
        public T Value<T>()
        {
            return (T)ConvertTo(typeof(T));
        }

        protected virtual object ConvertTo(Type type)
        {
            throw new InvalidCastException("Cannot read CBOR " + Type + " as " + type.Name);
        }

        internal abstract void WriteTo(CborWriter writer);

        internal static CborValue ReadFrom(CborReader reader)
        {
            switch (reader.PeekState())
            {
                case CborReaderState.StartArray:
                    {
                        CborArray array = new CborArray();
                        reader.ReadStartArray();
                        while (reader.PeekState() != CborReaderState.EndArray)
                        {
                            array.Add(ReadFrom(reader));
                        }
                        reader.ReadEndArray();
                        return array;
                    }
                case CborReaderState.StartMap:
                    {
                        CborObject map = new CborObject();
                        reader.ReadStartMap();
                        while (reader.PeekState() != CborReaderState.EndMap)
                        {
                            CborValue key = ReadFrom(reader);
                            map.Add(key, ReadFrom(reader));
                        }
                        reader.ReadEndMap();
                        return map;
                    }
                case CborReaderState.UnsignedInteger:
                    return reader.ReadUInt64();
                case CborReaderState.NegativeInteger:
                    return reader.ReadInt64();
                case CborReaderState.HalfPrecisionFloat:
                case CborReaderState.SinglePrecisionFloat:
                case CborReaderState.DoublePrecisionFloat:
                    return reader.ReadDouble();
                case CborReaderState.TextString:
                case CborReaderState.StartIndefiniteLengthTextString:
                    return reader.ReadTextString();
                case CborReaderState.ByteString:
                case CborReaderState.StartIndefiniteLengthByteString:
                    return new ReadOnlyMemory<byte>(reader.ReadByteString());
                case CborReaderState.Boolean:
                    return reader.ReadBoolean();
                case CborReaderState.Null:
                    reader.ReadNull();
                    return new CborPrimitive(CborValueType.Null, null);
                case CborReaderState.Tag:
                    reader.ReadTag();
                    return ReadFrom(reader);
                default:
                    throw new FormatException("Unsupported CBOR item: " + reader.PeekState());
            }
        }

        public static implicit operator CborValue(string value)
        {
            return new CborPrimitive(value == null ? CborValueType.Null : CborValueType.String, value);
        }

        public static implicit operator CborValue(bool value)
        {
            return new CborPrimitive(CborValueType.Boolean, value);
        }

        public static implicit operator CborValue(long value)
        {
            // Non-negative integers are kept as ulong, so equal numbers compare equal as map keys.
            return value < 0 ? new CborPrimitive(CborValueType.Negative, value) : (CborValue)(ulong)value;
        }

        public static implicit operator CborValue(ulong value)
        {
            return new CborPrimitive(CborValueType.Positive, value);
        }

        public static implicit operator CborValue(int value)
        {
            return (long)value;
        }

        public static implicit operator CborValue(uint value)
        {
            return (ulong)value;
        }

        public static implicit operator CborValue(ushort value)
        {
            return (ulong)value;
        }

        public static implicit operator CborValue(byte value)
        {
            return (ulong)value;
        }

        public static implicit operator CborValue(double value)
        {
            return new CborPrimitive(CborValueType.Double, value);
        }

        public static implicit operator CborValue(ReadOnlyMemory<byte> value)
        {
            return new CborPrimitive(CborValueType.ByteString, value);
        }

        public static implicit operator CborValue(Dictionary<CborValue, CborValue> pairs)
        {
            if (pairs == null)
            {
                return new CborPrimitive(CborValueType.Null, null);
            }
            CborObject map = new CborObject();
            foreach (KeyValuePair<CborValue, CborValue> pair in pairs)
            {
                map.Add(pair.Key, pair.Value);
            }
            return map;
        }
    }

    /// <summary>
    /// Null, boolean, integer (ulong when positive, long when negative), double, text or byte string.
    /// </summary>
    internal sealed class CborPrimitive : CborValue
    {
        private readonly CborValueType m_type;
        private readonly object m_value;

        internal CborPrimitive(CborValueType type, object value)
        {
            m_type = type;
            m_value = value;
        }

        public override CborValueType Type => m_type;

        protected override object ConvertTo(Type type)
        {
            if (type == typeof(string) && (m_type == CborValueType.String || m_type == CborValueType.Null)
                || type == typeof(bool) && m_type == CborValueType.Boolean
                || type == typeof(ReadOnlyMemory<byte>) && m_type == CborValueType.ByteString)
            {
                return m_value;
            }
            if (m_value is ulong u)
            {
                return ToNumber(type, u, u);
            }
            if (m_value is long l)
            {
                return ToNumber(type, unchecked((ulong)l), l);
            }
            if (m_value is double d)
            {
                return ToNumber(type, unchecked((ulong)(long)d), d);
            }
            return base.ConvertTo(type);
        }

        private object ToNumber(Type type, ulong bits, double real)
        {
            unchecked
            {
                // Only int, uint, long, ulong and double are handled in this stub; any other
                // target, such as float or short, falls through to InvalidCastException, whereas
                // Dahomey.Cbor's Value<T>() converts to further types.
                switch (System.Type.GetTypeCode(type))
                {
                    case TypeCode.Int32: return (int)bits;
                    case TypeCode.UInt32: return (uint)bits;
                    case TypeCode.Int64: return (long)bits;
                    case TypeCode.UInt64: return bits;
                    case TypeCode.Double: return real;
                }
            }
            return base.ConvertTo(type);
        }

        internal override void WriteTo(CborWriter writer)
        {
            switch (m_type)
            {
                case CborValueType.Null: writer.WriteNull(); break;
                case CborValueType.Boolean: writer.WriteBoolean((bool)m_value); break;
                case CborValueType.Positive: writer.WriteUInt64((ulong)m_value); break;
                case CborValueType.Negative: writer.WriteInt64((long)m_value); break;
                case CborValueType.Double: writer.WriteDouble((double)m_value); break;
                case CborValueType.String: writer.WriteTextString((string)m_value); break;
                case CborValueType.ByteString: writer.WriteByteString(((ReadOnlyMemory<byte>)m_value).Span); break;
            }
        }

        public override bool Equals(object obj)
        {
            CborPrimitive other = obj as CborPrimitive;
            return other != null && other.m_type == m_type && Equals(other.m_value, m_value);
        }

        public override int GetHashCode()
        {
            return m_value == null ? 0 : m_value.GetHashCode();
        }

        public override string ToString()
        {
            return m_value == null ? "null" : m_value.ToString();
        }
    }

    /// <summary>
    /// CBOR map. Entries keep the order in which they were added; a missing key throws
    /// KeyNotFoundException.
    /// </summary>
    public class CborObject : CborValue
    {
        private readonly List<KeyValuePair<CborValue, CborValue>> m_pairs = new List<KeyValuePair<CborValue, CborValue>>();

        public override CborValueType Type => CborValueType.Object;

        /// <summary>
        /// This stub offers only a reading indexer and Add, both searching the list from the start;
        /// Dahomey.Cbor's CborObject is a full IDictionary&lt;CborValue, CborValue&gt; with a
        /// setter, ContainsKey and TryGetValue.
        /// </summary>
        public CborValue this[CborValue name]
        {
            get
            {
                foreach (KeyValuePair<CborValue, CborValue> pair in m_pairs)
                {
                    if (pair.Key.Equals(name))
                    {
                        return pair.Value;
                    }
                }
                throw new KeyNotFoundException("Key not found in CBOR map: " + name);
            }
        }

        public void Add(CborValue key, CborValue value)
        {
            foreach (KeyValuePair<CborValue, CborValue> pair in m_pairs)
            {
                if (pair.Key.Equals(key))
                {
                    throw new ArgumentException("Key already in CBOR map: " + key);
                }
            }
            m_pairs.Add(new KeyValuePair<CborValue, CborValue>(key, value));
        }

        internal override void WriteTo(CborWriter writer)
        {
            writer.WriteStartMap(m_pairs.Count);
            foreach (KeyValuePair<CborValue, CborValue> pair in m_pairs)
            {
                pair.Key.WriteTo(writer);
                pair.Value.WriteTo(writer);
            }
            writer.WriteEndMap();
        }
    }

    /// <summary>
    /// This stub offers only Add, enumeration and ToCollection, with no indexer, Count or removal,
    /// whereas Dahomey.Cbor's CborArray is a full IList&lt;CborValue&gt;.
    /// </summary>
    public class CborArray : CborValue, IEnumerable<CborValue>
    {
        private readonly List<CborValue> m_items = new List<CborValue>();

        public override CborValueType Type => CborValueType.Array;

        public void Add(CborValue item)
        {
            m_items.Add(item);
        }

        /// <summary>
        /// Returns the items as the requested collection; CborValue[] is the one in use.
        /// </summary>
        public TCollection ToCollection<TCollection>()
        {
            return (TCollection)(object)m_items.ToArray();
        }

        public IEnumerator<CborValue> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal override void WriteTo(CborWriter writer)
        {
            writer.WriteStartArray(m_items.Count);
            foreach (CborValue item in m_items)
            {
                item.WriteTo(writer);
            }
            writer.WriteEndArray();
        }
    }
}
