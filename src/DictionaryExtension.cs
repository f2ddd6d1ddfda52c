/*
 * Returns the value for the key, or the type's default when the key is absent, without throwing.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DictionaryExtension  
{  
	
	public static Tvalue TryGet<Tkey, Tvalue>(this Dictionary<Tkey, Tvalue> dict, Tkey key)  
	{  
		Tvalue value;  
		dict.TryGetValue(key, out value);  
		return value;  
	}  
}  
