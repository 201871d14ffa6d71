using UnityEngine;

/// <summary>
/// The live instance of T; where there is none yet, a new GameObject named after T is made with T
/// added.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T liveInstance;

	public static T instance
	{
		get
		{
			if(liveInstance == null)
			{
				liveInstance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return liveInstance;
		}
	}

	protected virtual void Awake()
	{
		liveInstance = this as T;
	}
}
