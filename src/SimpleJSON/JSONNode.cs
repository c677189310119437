/*
 * Parses JSON text into a tree of nodes and gives every node the same read and write surface.
 * Parse runs a recursive descent: ParseValue skips whitespace, looks at one character and then
 * recurses into an object or array, reads a quoted string through ParseString, or scans a bare
 * token. All the helpers share one index passed by ref, so each one leaves it just past what it
 * consumed. The base class answers every access with empty defaults, so lookups can be chained
 * without null checks, and JSONLazyCreator turns writes to missing paths into new nodes attached
 * to their parent. Escape produces the escaped form that ParseString reads back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SimpleJSON
{
    /// <summary>
    /// Numbering starts at 1, so Class is 2, Value 3 and so on up to FloatValue at 7.
    /// </summary>
    public enum JSONBinaryTag
    {
        Array = 1,
        Class,
        Value,
        IntValue,
        DoubleValue,
        BoolValue,
        FloatValue,
    }

    /// <summary>
    /// The base of every node. The typed accessors read and write Value as invariant-culture text.
    /// </summary>
    public class JSONNode
    {
        /// <summary>
        /// Base defaults: indexers return null and ignore writes, Value is empty and Count is zero,
        /// so a node that overrides nothing answers structural queries as if it had no children.
        /// </summary>
        public virtual JSONNode this[int aIndex] { get { return null; } set { } }
        public virtual JSONNode this[string aKey] { get { return null; } set { } }
        public virtual string Value { get { return ""; } set { } }
        public virtual int Count { get { return 0; } }
        public virtual void Add(string aKey, JSONNode aItem) { }
        public virtual JSONNode Remove(string aKey) { return null; }
        public virtual JSONNode Remove(int aIndex) { return null; }
        /// <summary>
        /// Unlike the key and index forms, which return null, this form hands back its argument
        /// unchanged.
        /// </summary>
        public virtual JSONNode Remove(JSONNode aNode) { return aNode; }
        public virtual IEnumerable<JSONNode> Childs { get { yield break; } }
        public override string ToString() { return ""; }
        /// <summary>
        /// The prefix is ignored unless a subclass overrides this, since it falls back to plain
        /// ToString.
        /// </summary>
        public virtual string ToString(string aPrefix) { return ToString(); }
        public virtual void Serialize(BinaryWriter aWriter) { }

        public virtual int AsInt
        {
            // Each getter parses Value with the invariant culture and yields 0 when parsing fails,
            // so "3.5" reads as AsInt 0 because NumberStyles.Integer rejects the point, while
            // AsFloat gives 3.5; setters write invariant text, so a comma decimal separator never
            // reaches the JSON.
            get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }
        public virtual float AsFloat
        {
            get { float v; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0; }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }
        public virtual double AsDouble
        {
            get { double v; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0; }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }
        public virtual bool AsBool
        {
            // Text other than "true" or "false" (case-insensitive) falls back to the integer
            // reading: "1" gives true, while "0", "yes" or "" give false.
            get { bool v; return bool.TryParse(Value, out v) ? v : AsInt != 0; }
            set { Value = value ? "true" : "false"; }
        }

        public static string Escape(string aText)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in aText)
            {
                switch (c)
                {
                    case '\\': result.Append("\\\\"); break;
                    case '"': result.Append("\\\""); break;
                    case '\n': result.Append("\\n"); break;
                    case '\r': result.Append("\\r"); break;
                    case '\t': result.Append("\\t"); break;
                    case '\b': result.Append("\\b"); break;
                    case '\f': result.Append("\\f"); break;
                    default:
                        if (c < ' ')
                            result.Append("\\u" + ((int)c).ToString("x4"));
                        else
                            result.Append(c);
                        break;
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Objects become JSONClass, arrays JSONArray, and strings, numbers, true, false and null
        /// JSONData. Malformed text throws a FormatException.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            int i = 0;
            // i is the shared cursor, and after the value only whitespace may remain: "1 2" throws
            // unexpected '2' at 2, and an empty string fails inside ParseValue with unexpected
            // end.
            JSONNode result = ParseValue(aJSON, ref i);
            SkipSpace(aJSON, ref i);
            if (i < aJSON.Length)
                throw new FormatException("JSON: unexpected '" + aJSON[i] + "' at " + i);
            return result;
        }

        static void SkipSpace(string aJSON, ref int i)
        {
            while (i < aJSON.Length && char.IsWhiteSpace(aJSON[i]))
                i++;
        }

        static void Expect(string aJSON, ref int i, char c)
        {
            // Leading whitespace is skipped, so "a" : 1 is accepted; on success the cursor moves
            // past the expected character.
            SkipSpace(aJSON, ref i);
            if (i >= aJSON.Length || aJSON[i] != c)
                throw new FormatException("JSON: expected '" + c + "' at " + i);
            i++;
        }

        static JSONNode ParseValue(string aJSON, ref int i)
        {
            SkipSpace(aJSON, ref i);
            if (i >= aJSON.Length)
                throw new FormatException("JSON: unexpected end");
            char c = aJSON[i];
            if (c == '{')
            {
                JSONClass obj = new JSONClass();
                i++;
                SkipSpace(aJSON, ref i);
                // The empty object is handled before the loop because the loop always demands a
                // key first.
                if (i < aJSON.Length && aJSON[i] == '}') { i++; return obj; }
                do
                {
                    SkipSpace(aJSON, ref i);
                    // Keys must be quoted; ParseString throws on anything else.
                    string key = ParseString(aJSON, ref i);
                    Expect(aJSON, ref i, ':');
                    obj.Add(key, ParseValue(aJSON, ref i));
                    SkipSpace(aJSON, ref i);
                } while (i < aJSON.Length && aJSON[i] == ',' && ++i > 0);
                Expect(aJSON, ref i, '}');
                return obj;
            }
            if (c == '[')
            {
                JSONArray arr = new JSONArray();
                i++;
                SkipSpace(aJSON, ref i);
                if (i < aJSON.Length && aJSON[i] == ']') { i++; return arr; }
                do
                {
                    // Elements are added with a null key, the same keyless Add that
                    // JSONLazyCreator uses for index writes.
                    arr.Add(null, ParseValue(aJSON, ref i));
                    SkipSpace(aJSON, ref i);
                } while (i < aJSON.Length && aJSON[i] == ',' && ++i > 0);
                Expect(aJSON, ref i, ']');
                return arr;
            }
            if (c == '"')
                return new JSONData(ParseString(aJSON, ref i));
            int start = i;
            // A bare token runs over letters, digits, signs and points, so 1e-5, -2.5 and true are
            // each read whole, and it stops at whitespace, a comma or a bracket.
            while (i < aJSON.Length && (char.IsLetterOrDigit(aJSON[i]) || aJSON[i] == '-' || aJSON[i] == '+' || aJSON[i] == '.'))
                i++;
            string token = aJSON.Substring(start, i - start);
            double number;
            if (token == "true" || token == "false")
                return new JSONData(token == "true");
            // null and anything double.TryParse accepts are kept as their original text, so 1.50
            // keeps its trailing zero; an empty or unknown token such as @ or nul throws,
            // reporting the first character and the start index.
            if (token == "null" || double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return new JSONData(token);
            throw new FormatException("JSON: unexpected '" + c + "' at " + start);
        }

        static string ParseString(string aJSON, ref int i)
        {
            // The cursor must sit on the opening quote; on return it is just past the closing
            // quote.
            if (i >= aJSON.Length || aJSON[i] != '"')
                throw new FormatException("JSON: expected a string at " + i);
            StringBuilder result = new StringBuilder();
            for (i++; i < aJSON.Length; i++)
            {
                char c = aJSON[i];
                if (c == '"')
                {
                    i++;
                    return result.ToString();
                }
                // ++i steps over the backslash before reading the escaped character; escapes not
                // listed, such as \" \\ and \/, fall through with c unchanged and are appended
                // literally. A backslash as the last character is appended itself, and the loop
                // then ends in the unterminated-string error.
                if (c == '\\' && ++i < aJSON.Length)
                {
                    c = aJSON[i];
                    switch (c)
                    {
                        case 'n': c = '\n'; break;
                        case 'r': c = '\r'; break;
                        case 't': c = '\t'; break;
                        case 'b': c = '\b'; break;
                        case 'f': c = '\f'; break;
                        case 'u':
                            if (i + 4 >= aJSON.Length)
                                throw new FormatException("JSON: short \\u escape at " + i);
                            c = (char)int.Parse(aJSON.Substring(i + 1, 4), NumberStyles.HexNumber);
                            i += 4;
                            break;
                    }
                }
                result.Append(c);
            }
            throw new FormatException("JSON: unterminated string");
        }
    }

    /// <summary>
    /// What a missing key or index returns. It reads as empty; writing a value or a child into it
    /// attaches a real node to its parent, under the key for an object, appended for an array.
    /// </summary>
    public class JSONLazyCreator : JSONNode
    {
        /// <summary>
        /// m_Node is the parent to attach to and m_Key the key to use there; the one-argument
        /// constructor leaves m_Key null, which Add treats as an array slot.
        /// </summary>
        private JSONNode m_Node;
        private string m_Key;

        public JSONLazyCreator(JSONNode aNode)
        {
            m_Node = aNode;
        }
        public JSONLazyCreator(JSONNode aNode, string aKey)
        {
            m_Node = aNode;
            m_Key = aKey;
        }

        private void Set(JSONNode aVal)
        {
            // When the parent is itself a creator, its Add wraps the value again and passes it one
            // level further up.
            m_Node.Add(m_Key, aVal);
        }

        public override JSONNode this[int aIndex]
        {
            // Reading through a missing node attaches nothing; it only builds a longer chain of
            // creators, each pointing at the previous one. Example: lazy["b"]["c"].Value = "v"
            // calls Add("c", data) on the "b" creator, which wraps it as {c:"v"} and calls
            // lazy.Add("b", …), giving {b:{c:"v"}} added to lazy's parent under lazy's key.
            get { return new JSONLazyCreator(this); }
            set { Add(null, value); }
        }
        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this, aKey); }
            set { Add(aKey, value); }
        }
        public override void Add(string aKey, JSONNode aItem)
        {
            // A keyless child came from an index, so this node becomes an array.
            JSONNode tmp = aKey == null ? new JSONArray() : new JSONClass();
            // Every write builds a fresh one-entry container and hands it to the parent's Add, so
            // two writes through the same creator produce two separate containers.
            tmp.Add(aKey, aItem);
            Set(tmp);
        }
        public override string Value
        {
            // Reading stays empty; only a write attaches a JSONData holding the new text.
            get { return ""; }
            set { Set(new JSONData(value)); }
        }
    }
}
