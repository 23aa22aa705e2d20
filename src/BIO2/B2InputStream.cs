using System;
using System.Buffers.Binary;
using System.Collections;
using System.IO;
using System.Text;

namespace BIO2 {
	/// <summary>
	/// Reads what B2OutputStream writes (format at the top of B2OutputStream.cs). Every value comes
	/// back with the CLR type it was written with; a stream that ends early throws EndOfStreamException.
	/// </summary>
	public static class B2InputStream {
		public static object readObject(Stream s) {
			int tag = s.ReadByte();
			switch (tag) {
			case B2OutputStream.NULL:
				return null;
			case B2OutputStream.BOOL:
				return raw(s, 1)[0] != 0;
			case B2OutputStream.INT:
				return raw32(s);
			case B2OutputStream.LONG:
				return raw64(s);
			case B2OutputStream.DOUBLE:
				return BitConverter.Int64BitsToDouble(raw64(s));
			case B2OutputStream.FLOAT:
				return BitConverter.Int32BitsToSingle(raw32(s));
			case B2OutputStream.STRING:
				return Encoding.UTF8.GetString(raw(s, raw32(s)));
			case B2OutputStream.BYTES:
				return raw(s, raw32(s));
			case B2OutputStream.MAP: {
				int n = raw32(s);
				Hashtable map = new Hashtable(n);
				for (int i = 0; i < n; i++) {
					object k = readObject(s);
					map[k] = readObject(s);
				}
				return map;
			}
			case B2OutputStream.LIST: {
				int n = raw32(s);
				ArrayList list = new ArrayList(n);
				for (int i = 0; i < n; i++) {
					list.Add(readObject(s));
				}
				return list;
			}
			case -1:
				throw new EndOfStreamException();
			default:
				throw new IOException("B2 unknown tag " + tag);
			}
		}

		// reads a value written by B2OutputStream.writeInt (a tagged INT)
		public static int readInt(Stream s) {
			return (int)readObject(s);
		}

		static byte[] raw(Stream s, int n) {
			byte[] b = new byte[n];
			s.ReadExactly(b, 0, n);
			return b;
		}

		static int raw32(Stream s) {
			return BinaryPrimitives.ReadInt32BigEndian(raw(s, 4));
		}

		static long raw64(Stream s) {
			return BinaryPrimitives.ReadInt64BigEndian(raw(s, 8));
		}
	}
}
