/*
 * Stores each glyph texture under both a string key and an integer key, so a glyph is found by
 * character or by value. An entry is added only when neither key is taken, keeping both tables in
 * step.
 */
using System.Collections;
using UnityEngine;

public class NumberContainer
{
    Hashtable m_ListByName = new Hashtable();
    Hashtable m_ListByVal = new Hashtable();

    public Texture2D this[string name]
    {
        get
        {
            return m_ListByName[name] as Texture2D;
        }
    }

    public Texture2D this[int number]
    {
        get
        {
            return m_ListByVal[number] as Texture2D;
        }
    }

    public void Add(int val, string name, Texture2D obj)
    {
        if (obj != null && !m_ListByName.ContainsKey(name) && !m_ListByVal.ContainsKey(val))
        {
            m_ListByName.Add(name, obj);
            m_ListByVal.Add(val, obj);
        }
    }
}
