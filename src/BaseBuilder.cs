using System;
using UnityEngine;

public abstract class BaseBuilder : IBuilder {
	
	public GameObject prefab;
	
	public BaseController controller;

	/// <summary>
	/// Crea una istanza del prefab.
	/// </summary>
	/// <param name="parent">Padre dentro cui inserire il prefab.</param>
	/// <param name="path_prefab">Path del prefab da instanziare nella struttura delle risorse di Unity.</param>
	/// <param name="resetTransformProperty">Se true, le stats dell'oggetto instanziato sui assegnate a quelle dell'oggetto padre.</param>
	public GameObject instancePrefab(GameObject parent, string path_prefab, bool resetTransformProperty = true)
	{
		GameObject prefabResource = Resources.Load(path_prefab) as GameObject;
		
		Vector3 scale = prefabResource.transform.localScale;
		prefab = NGUITools.AddChild(parent, prefabResource);
		if (!resetTransformProperty)
			prefab.transform.localScale = scale;
		return prefab;
	}

    /// <summary>
	/// Resituisce true se la stringa contiene un enum della classe T, altrimenti false.
	/// </summary>
	/// <param name="str">Stringa d'ingresso che trasformo in enum</param>
	/// <param name="caseSensitive">Se true, la ricerca distingue maiuscole e minuscole</param>
	/// <param name="value">Se la stringa è un enum, il valore è assegnato alla variabile refenziata</param>
	public static bool TryParseEnum<T>(string str, bool caseSensitive, out T value) where T : struct
	{
		
		if (!typeof(T).IsEnum)
			throw new System.ArgumentException("Type parameter must be an enum");
		
		var names = Enum.GetNames(typeof(T));		
		value = (Enum.GetValues(typeof(T)) as T[])[0];
		
		foreach (var name in names) {
			if (String.Equals(name, str, caseSensitive ? System.StringComparison.Ordinal : System.StringComparison.OrdinalIgnoreCase)) {
				value = (T)Enum.Parse(typeof(T), name);
				return true;
			}
		}
		
		return false;
	}

	public abstract GameObject CreatePrefab(GameObject parent, string name, int depth = 1, AnchorType anchor = null);
}
