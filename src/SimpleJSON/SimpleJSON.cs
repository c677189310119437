/*
 * Builds JSON object nodes backed by a dictionary and string value nodes that write themselves
 * back to JSON text or to a tagged binary stream; parsing is handed to JSONNode.Parse. An object
 * node indexes its children by key or by position and serializes each child recursively. A value
 * node keeps a single string and, when serializing, picks the narrowest type tag whose typed round
 * trip reproduces that string.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SimpleJSON
{
	/// <summary>
	/// Object node; entries are kept in a Dictionary, so positional access follows the dictionary's
	/// enumeration order.
	/// </summary>
	public class JSONClass : JSONNode, IEnumerable
	{
		private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();
		public override JSONNode this [string aKey] 
		{
			get{
				// A missing key is not inserted here; a JSONLazyCreator bound to this node and key
				// is returned instead.
				if (m_Dict.ContainsKey(aKey))
					return m_Dict[aKey];
				else
					return new JSONLazyCreator(this, aKey);
			}
			set{
				if (m_Dict.ContainsKey(aKey))
					m_Dict[aKey] = value;
				else
					m_Dict.Add(aKey, value);
			}
		}
		public override JSONNode this [int aIndex] 
		{
			get {
				if (aIndex < 0 || aIndex >= m_Dict.Count)
					return null;
				// ElementAt walks the dictionary from the start, so positional access costs time
				// proportional to the index.
				return m_Dict.ElementAt(aIndex).Value;
			}
			set {
				if (aIndex < 0 || aIndex >= m_Dict.Count)
					return;
				string key = m_Dict.ElementAt(aIndex).Key;
				m_Dict[key] = value;
			}
		}
		public override int Count
		{
			get { return m_Dict.Count; }
		}
		
		public override void Add (string aKey, JSONNode aItem)
		{
			// A null or empty key never overwrites anything: the item is stored under a fresh Guid
			// string, so repeated keyless adds all survive.
			if (!string.IsNullOrEmpty(aKey))
			{
				if (m_Dict.ContainsKey(aKey))
					m_Dict[aKey] = aItem;
				else
					m_Dict.Add(aKey, aItem);
			}
			else
				m_Dict.Add(Guid.NewGuid().ToString(), aItem);
		}
		
		public override JSONNode Remove (string aKey)
		{
			if (!m_Dict.ContainsKey(aKey))
				return null;
			JSONNode tmp = m_Dict[aKey];
			m_Dict.Remove(aKey);
			return tmp;
		}
		
		public override JSONNode Remove (int aIndex)
		{
			if (aIndex < 0 || aIndex >= m_Dict.Count)
				return null;
			var item = m_Dict.ElementAt(aIndex);
			m_Dict.Remove(item.Key);
			return item.Value;
		}
		
		public override JSONNode Remove (JSONNode aNode)
		{
			try 
			{
				// Matches the first entry whose value compares equal to aNode with ==; when none
				// does, First throws and the catch returns null.
				var item = m_Dict.Where(k => k.Value == aNode).First();
				m_Dict.Remove(item.Key);
				return aNode;
			}
			catch
			{
				return null;
			}
		}
		
		public override IEnumerable<JSONNode> Childs { 
			get {
				foreach(KeyValuePair<string, JSONNode> N in m_Dict)
					yield return N.Value;
			} 
		}
		public IEnumerator GetEnumerator()
		{
			foreach(KeyValuePair<string, JSONNode> N in m_Dict)
				yield return N;
		}
		public override string ToString()
		{
			string tmp = "{";
			foreach (KeyValuePair<string, JSONNode> N in m_Dict)
			{
				// "{" has length 1 and any written entry pushes the length past 2, so the comma
				// separates entries without leading the first.
				if (tmp.Length > 2)
					tmp += ", ";
				tmp += "\"" + Escape(N.Key) + "\":" + N.Value.ToString();
			}
			tmp += "}";
			return tmp;
		}
		public override string ToString (string aPrefix)
		{
			string tmp = "{ ";
			foreach (KeyValuePair<string, JSONNode> N in m_Dict)
			{
				// The prefix form starts from "{ " (length 2), so the threshold is 3 here.
				if (tmp.Length > 3)
					tmp += ", ";
				tmp += "\n" + aPrefix + "   ";
				tmp += "\"" +  Escape(N.Key) + "\" : " + N.Value.ToString(aPrefix + "   ");
			}
			tmp += "\n" + aPrefix + "}";
			return tmp;
		}
		public override void Serialize (System.IO.BinaryWriter aWriter)
		{
			// Layout is the tag, the entry count, then key string and child payload per entry;
			// readers must consume them in that order.
			aWriter.Write((byte)JSONBinaryTag.Class);
			aWriter.Write(m_Dict.Count);
			foreach(string K in m_Dict.Keys)
			{
				aWriter.Write(K);
				m_Dict[K].Serialize(aWriter);
			}
		}
	}
	public class JSONData : JSONNode
	{
		/// <summary>
		/// The node's only storage; the typed constructors fill it through the As* setters, so it
		/// holds whatever text those setters write into Value.
		/// </summary>
		private string m_Data;
		public JSONData(string aData)
		{
			m_Data = aData;
		}
		public JSONData(float aData)
		{
			AsFloat = aData;
		}
		public JSONData(double aData)
		{
			AsDouble = aData;
		}
		public JSONData(bool aData)
		{
			AsBool = aData;
		}
		public JSONData(int aData)
		{
			AsInt = aData;
		}
		public override string Value {
			get {
				return m_Data;
			}
			set {
				m_Data = value;
			}
		}
		public override string ToString ()
		{
			return "\"" + Escape(m_Data) + "\"";
		}
		public override string ToString (string aPrefix)
		{
			return "\"" + Escape(m_Data) + "\"";
		}
		public override void Serialize (System.IO.BinaryWriter aWriter)
		{
			// Scratch node used to test each typed conversion: a type is chosen only when writing
			// the converted value back yields exactly the stored text.
			var D = new JSONData(string.Empty);
			D.AsInt = AsInt;
			if (D.m_Data == this.m_Data)
			{
				aWriter.Write((byte)JSONBinaryTag.IntValue);
				aWriter.Write(AsInt);
				return;
			}
			D.AsFloat = AsFloat;
			if (D.m_Data == this.m_Data)
			{
				aWriter.Write((byte)JSONBinaryTag.FloatValue);
				aWriter.Write(AsFloat);
				return;
			}
			D.AsDouble = AsDouble;
			if (D.m_Data == this.m_Data)
			{
				aWriter.Write((byte)JSONBinaryTag.DoubleValue);
				aWriter.Write(AsDouble);
				return;
			}
			D.AsBool = AsBool;
			if (D.m_Data == this.m_Data)
			{
				aWriter.Write((byte)JSONBinaryTag.BoolValue);
				aWriter.Write(AsBool);
				return;
			}
			// Text that matches none of the typed round trips is written as a plain string.
			aWriter.Write((byte)JSONBinaryTag.Value);
			aWriter.Write(m_Data);
		}
	}
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			return JSONNode.Parse(aJSON);
		}
	}
}
