/*
 * Round-trips a Hashtable holding an int key, ints, longs, a double, a bool, a null value, a
 * non-ASCII string, a byte array and nested ArrayLists. It writes the table with
 * B2OutputStream.writeObject and reads it back with B2InputStream.readObject from one
 * MemoryStream. It checks that each value comes back with its exact runtime type, so an int stays
 * an int and a long stays a long. A second test pairs the Utl and NumEx number encoders with their
 * decoders.
 */
using System.Collections;
using System.IO;
using BIO2;
using Xunit;

public class B2Tests {
	[Fact]
	public void RoundTripKeepsExactTypes() {
		Hashtable map = new Hashtable();
		map[3000] = 7;
		map["long"] = 5L;
		map["double"] = 1.25;
		map["bool"] = true;
		map["null"] = null;
		map["string"] = "岛 island";
		map["bytes"] = new byte[] { 1, 2, 255 };
		map["list"] = new ArrayList { 1, "a", new ArrayList { 2L } };

		MemoryStream ms = new MemoryStream();
		B2OutputStream.writeObject(ms, map);
		// Writing leaves Position at the end, so the stream is rewound before the reader starts.
		ms.Position = 0;
		Hashtable back = (Hashtable)B2InputStream.readObject(ms);

		// Position equal to Length shows that the reader consumed exactly the bytes that were
		// written.
		Assert.Equal(ms.Length, ms.Position);
		Assert.Equal(8, back.Count);
		Assert.IsType<int>(back[3000]);
		Assert.Equal(7, back[3000]);
		Assert.IsType<long>(back["long"]);
		Assert.Equal(5L, back["long"]);
		Assert.IsType<double>(back["double"]);
		Assert.Equal(1.25, back["double"]);
		Assert.Equal(true, back["bool"]);
		Assert.True(back.ContainsKey("null"));
		Assert.Null(back["null"]);
		Assert.Equal("岛 island", back["string"]);
		Assert.Equal(new byte[] { 1, 2, 255 }, back["bytes"]);
		ArrayList list = Assert.IsType<ArrayList>(back["list"]);
		Assert.IsType<int>(list[0]);
		Assert.Equal("a", list[1]);
		// The nested list keeps its 2L as a long, so the types survive inside nested lists as well
		// as at the top level.
		Assert.IsType<long>(Assert.IsType<ArrayList>(list[2])[0]);
	}

	[Fact]
	public void UtlBioNumbersRoundTrip() {
		Assert.Equal(-123456, Utl.bio2Int(Utl.int2Bio(-123456)));
		Assert.Equal(5000000000L, Utl.bio2Long(Utl.Long2Bio(5000000000L)));
		Assert.Equal(0.75, Utl.bio2Double(Utl.Double2Bio(0.75)));
		Assert.Equal(42, NumEx.bio2Int(NumEx.int2Bio(42)));
		// The encoded form of 0 is not the integer 0 itself.
		Assert.NotEqual(0, NumEx.int2Bio(0));
	}
}
