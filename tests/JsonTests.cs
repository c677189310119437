/*
 * Exercises the SimpleJSON parser and writer. The tests parse text, read values by key and index,
 * edit or create nodes, print them and parse them again. They also check escapes, what missing
 * keys and indexes give, the tag bytes of binary serialization, and FormatException on malformed
 * text.
 */
using System;
using System.IO;
using SimpleJSON;
using Xunit;

public class JsonTests
{
	[Fact]
	public void parse_read_edit_and_write_back()
	{
		JSONNode N = JSON.Parse("{ \"name\": \"city\", \"cars\": [ { \"price\": 1500, \"owned\": true } ], \"speed\": 2.5 }");
		Assert.Equal("city", N["name"].Value);
		Assert.Equal(1500, N["cars"][0]["price"].AsInt);
		Assert.True(N["cars"][0]["owned"].AsBool);
		Assert.Equal(2.5f, N["speed"].AsFloat);
		// Setting AsInt on an absent path creates both the save object and its money entry, and
		// the round trip keeps them.
		N["save"]["money"].AsInt = 70;
		N["cars"][0]["price"] = new JSONData(900);
		JSONNode back = JSON.Parse(N.ToString());
		Assert.Equal(70, back["save"]["money"].AsInt);
		Assert.Equal(900, back["cars"][0]["price"].AsInt);
		Assert.Equal(1, back["cars"].Count);
	}

	[Fact]
	public void escapes_are_read_and_written()
	{
		JSONNode N = JSON.Parse("[\"a\\\"b\\\\c\\n\\u0041\\t\"]");
		Assert.Equal("a\"b\\c\nA\t", N[0].Value);
		Assert.Equal("a\\\"b\\\\c\\nA\\t\\u0001", JSONNode.Escape("a\"b\\c\nA\t\u0001"));
		Assert.Equal(N[0].Value, JSON.Parse(N.ToString())[0].Value);
	}

	[Fact]
	public void a_missing_key_or_index_reads_empty_and_creates_on_write()
	{
		JSONClass obj = new JSONClass();
		Assert.Equal("", obj["missing"].Value);
		Assert.Equal(0, obj.Count);
		// An index past the end of a missing list appends instead of padding, so writing at 5 and
		// then at 9 gives Count 2, with the first value at index 0.
		obj["list"][5].AsInt = 3;
		obj["list"][9] = new JSONData("x");
		Assert.Equal(2, obj["list"].Count);
		Assert.Equal(3, obj["list"][0].AsInt);
		JSONArray arr = new JSONArray();
		// Indexing 4 on an empty array creates the object at index 0.
		arr[4]["key"].Value = "v";
		Assert.Equal("v", arr[0]["key"].Value);
	}

	[Fact]
	public void serialize_writes_the_tag_of_each_value_kind()
	{
		Assert.Equal((byte)JSONBinaryTag.IntValue, binary(new JSONData(7))[0]);
		Assert.Equal((byte)JSONBinaryTag.FloatValue, binary(new JSONData(1.5f))[0]);
		Assert.Equal((byte)JSONBinaryTag.Value, binary(new JSONData("text"))[0]);
		byte[] arr = binary(JSON.Parse("[true]"));
		// The array [true] serializes as array tag 1, its count 1 as a four-byte little-endian
		// Int32, the bool tag, and the byte 1.
		Assert.Equal(new byte[] { 1, 1, 0, 0, 0, (byte)JSONBinaryTag.BoolValue, 1 }, arr);
	}

	[Fact]
	public void malformed_text_is_refused()
	{
		// A missing value, an unclosed array and an unclosed string each throw FormatException.
		Assert.Throws<FormatException>(() => JSON.Parse("{\"a\": }"));
		Assert.Throws<FormatException>(() => JSON.Parse("[1, 2"));
		Assert.Throws<FormatException>(() => JSON.Parse("\"open"));
	}

	/// <summary>
	/// Serializes a node into memory so the tests can inspect its bytes.
	/// </summary>
	static byte[] binary(JSONNode N)
	{
		MemoryStream stream = new MemoryStream();
		N.Serialize(new BinaryWriter(stream));
		return stream.ToArray();
	}
}
