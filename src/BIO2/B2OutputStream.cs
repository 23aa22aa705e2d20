using System;
using System.Buffers.Binary;
using System.Collections;
using System.IO;
using System.Text;

namespace BIO2 {
	/// <summary>
	/// B2: the game's one binary form (client files, config tables and the network). Each value is
	/// a 1-byte tag, then (big-endian): NULL 0 | BOOL 1 +1 byte | INT 2 +4 | LONG 3 +8 | DOUBLE 4 +8 |
	/// FLOAT 5 +4 | STRING 6 +len(4) +UTF-8 | BYTES 7 +len(4) +bytes | MAP 8 +count(4) +(key,value)... |
	/// LIST 9 +count(4) +items. Keys are values like any other, so int keys come back as Int32.
	/// writeInt is a tagged INT (5 bytes): the frame header of DBUtl.createMessage is writeInt(len),
	/// then the B2 object of that length. Only the types above are written; any other type throws.
	/// </summary>
	public static class B2OutputStream {
		public const byte NULL = 0, BOOL = 1, INT = 2, LONG = 3, DOUBLE = 4, FLOAT = 5,
			STRING = 6, BYTES = 7, MAP = 8, LIST = 9;

		public static void writeObject(Stream s, object o) {
			switch (o) {
			case null:
				s.WriteByte(NULL);
				break;
			case bool b:
				s.WriteByte(BOOL);
				s.WriteByte(b ? (byte)1 : (byte)0);
				break;
			case int i:
				writeInt(s, i);
				break;
			case long l:
				writeLong(s, l);
				break;
			case double d:
				writeDouble(s, d);
				break;
			case float f:
				s.WriteByte(FLOAT);
				raw32(s, BitConverter.SingleToInt32Bits(f));
				break;
			case string str:
				s.WriteByte(STRING);
				rawBytes(s, Encoding.UTF8.GetBytes(str));
				break;
			case byte[] bytes:
				s.WriteByte(BYTES);
				rawBytes(s, bytes);
				break;
			case Hashtable map:
				s.WriteByte(MAP);
				raw32(s, map.Count);
				foreach (DictionaryEntry e in map) {
					writeObject(s, e.Key);
					writeObject(s, e.Value);
				}
				break;
			case ArrayList list:
				s.WriteByte(LIST);
				raw32(s, list.Count);
				foreach (object item in list) {
					writeObject(s, item);
				}
				break;
			default:
				throw new ArgumentException("B2 cannot write " + o.GetType());
			}
		}

		public static void writeInt(Stream s, int v) {
			s.WriteByte(INT);
			raw32(s, v);
		}

		public static void writeLong(Stream s, long v) {
			s.WriteByte(LONG);
			raw64(s, v);
		}

		public static void writeDouble(Stream s, double v) {
			s.WriteByte(DOUBLE);
			raw64(s, BitConverter.DoubleToInt64Bits(v));
		}

		static void raw32(Stream s, int v) {
			Span<byte> b = stackalloc byte[4];
			BinaryPrimitives.WriteInt32BigEndian(b, v);
			s.Write(b);
		}

		static void raw64(Stream s, long v) {
			Span<byte> b = stackalloc byte[8];
			BinaryPrimitives.WriteInt64BigEndian(b, v);
			s.Write(b);
		}

		static void rawBytes(Stream s, byte[] bytes) {
			raw32(s, bytes.Length);
			s.Write(bytes, 0, bytes.Length);
		}
	}
}
