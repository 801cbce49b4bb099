using UnityEngine;

// The one instance of T, made on a GameObject of its own that lives through level loads.
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject (typeof(T).Name);
				DontDestroyOnLoad (go);
				instance = go.AddComponent<T> ();
			}
			return instance;
		}
	}
}
