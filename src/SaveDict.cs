using System.Collections.Generic;
using Newtonsoft.Json.Linq;

/// <summary>
/// Values are as added, or as read back from JSON (numbers, strings, dates, JObject, JArray);
/// the getters convert either to the type asked for.
/// </summary>
public class SaveDict : Dictionary<string, object>
{
	public T GetValueOrDefault<T>(string key, T defaultValue)
	{
		object value;
		if(!TryGetValue(key, out value) || value == null)
		{
			return defaultValue;
		}
		if(value is T)
		{
			return (T)value;
		}
		return (value as JToken ?? JToken.FromObject(value)).ToObject<T>();
	}

	public T GetValueOrEmpty<T>(string key) where T : new()
	{
		return GetValueOrDefault(key, new T());
	}
}
