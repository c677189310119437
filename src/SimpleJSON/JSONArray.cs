/*
 * A JSON array node keeps its children in an ordered list. An out-of-range read returns a
 * JSONLazyCreator tied to this array instead of throwing, and an out-of-range write appends
 * instead of filling that index. String keys are ignored: reads by key give a lazy creator, and
 * writes by key or Add append. It renders as compact or indented text and writes a binary form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SimpleJSON
{
    public class JSONArray : JSONNode, IEnumerable
    {
        private List<JSONNode> m_List = new List<JSONNode>();
        public JSONArray()
        {
        }

        public override JSONNode this[int aIndex]
        {
            get
            {
                if (aIndex < 0 || aIndex >= this.m_List.Count)
                {
                    return new JSONLazyCreator(this);
                }
                return this.m_List[aIndex];
            }
            set
            {
                // Any invalid index appends, so writing index 10 on a three-item list stores the
                // value at index 3.
                if (aIndex < 0 || aIndex >= this.m_List.Count)
                {
                    this.m_List.Add(value);
                }
                else
                {
                    this.m_List[aIndex] = value;
                }
            }
        }

        public override JSONNode this[string aKey]
        {
            get
            {
                return new JSONLazyCreator(this);
            }
            set
            {
                this.m_List.Add(value);
            }
        }
        public override int Count
        {
            get
            {
                return this.m_List.Count;
            }
        }
        public override void Add(string aKey, JSONNode aItem)
        {
            this.m_List.Add(aItem);
        }
        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= this.m_List.Count)
            {
                // Out-of-range removal returns null instead of throwing.
                return null;
            }
            JSONNode result = this.m_List[aIndex];
            this.m_List.RemoveAt(aIndex);
            return result;
        }
        public override JSONNode Remove(JSONNode aNode)
        {
            // Removes the first equal item and returns the argument whether or not it was found.
            this.m_List.Remove(aNode);
            return aNode;
        }
        public override IEnumerable<JSONNode> Childs
        {
            get
            {
                foreach (JSONNode current in this.m_List)
                {
                    yield return current;
                }
                yield break;
            }
        }
        public IEnumerator GetEnumerator()
        {
            foreach (JSONNode current in this.m_List)
            {
                yield return current;
            }
            yield break;
        }
        public override string ToString()
        {
            string text = "[ ";
            foreach (JSONNode current in this.m_List)
            {
                // Length above 2 means an item already follows "[ ", so a separator is needed.
                if (text.Length > 2)
                {
                    text += ", ";
                }
                text += current.ToString();
            }
            text += " ]";
            return text;
        }
        public override string ToString(string aPrefix)
        {
            string text = "[ ";
            foreach (JSONNode current in this.m_List)
            {
                // The first item sees only "[ " (length 2); later items see the added newline and
                // indent, so they get a comma.
                if (text.Length > 3)
                {
                    text += ", ";
                }
                text = text + "\n" + aPrefix + "   ";
                text += current.ToString(aPrefix + "   ");
            }
            text = text + "\n" + aPrefix + "]";
            return text;
        }
        public override void Serialize(BinaryWriter aWriter)
        {
            // Binary layout: the array tag byte, the item count as a 4-byte int, then each child
            // serialized in order.
            aWriter.Write((byte)JSONBinaryTag.Array);
            aWriter.Write(this.m_List.Count);
            for (int i = 0; i < this.m_List.Count; i++)
            {
                this.m_List[i].Serialize(aWriter);
            }
        }
    }
}
