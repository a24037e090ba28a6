/*
 * Caches textures by asset name, keeping the first one added for a name and ignoring nulls. It
 * also resolves an item id to its texture through that item's Icon name.
 */
using System.Collections;
using UnityEngine;
using Arch;

public class IconContainer
{
    Hashtable m_List = new Hashtable();

    public Texture2D this[string name]
    {
        get
        {
            return m_List[name] as Texture2D;
        }
    }

    public Texture2D this[int item_rid]
    {
        get
        {
            // Returns null when the id has no T_DocItem entry; an unregistered Icon name also
            // yields null via the string indexer.
            T_DocItem item = T_DocItem.LIST[item_rid];
            if (null == item)
            {
                return null;
            }
            return this[item.Icon];
        }
    }
    
    public void Add(Texture2D obj)
    {
        if (obj != null && !m_List.ContainsKey(obj.name))
        {
            m_List.Add(obj.name, obj);
        }
    }
}
