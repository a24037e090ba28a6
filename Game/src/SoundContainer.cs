/*
 * Caches audio clips by asset name, keeping the first clip for a name and ignoring nulls.
 */
using System.Collections;
using UnityEngine;

public class SoundContainer
{
	Hashtable m_List = new Hashtable();
	
	public AudioClip this[string name]
	{
		get 
		{
			return m_List[name] as AudioClip;
		}
	}
	
	public void Add(AudioClip obj)
	{
		if (obj != null && !m_List.ContainsKey(obj.name))
		{
			m_List.Add(obj.name, obj);
		}
	}
}
