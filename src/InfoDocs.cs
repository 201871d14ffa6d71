using UnityEngine;

public static class InfoDocs
{
	/// <summary>
	/// Reads the tab-separated table Resources/InfoDocs/name.txt; its first row names the columns.
	/// </summary>
	public static InfoDoc GetInfoDoc(string name)
	{
		return new InfoDoc(Resources.Load<TextAsset>("InfoDocs/" + name).text);
	}
}
