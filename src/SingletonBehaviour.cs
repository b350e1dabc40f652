using UnityEngine;

/// <summary>
/// One script of type T per scene; instance finds the scene copy lazily while none is set, as
/// AdsScript.Instance does.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	protected static T instance_;

	public static T instance
	{
		get
		{
			if (instance_ == null)
				instance_ = FindObjectOfType(typeof(T)) as T;
			return instance_;
		}
	}

	protected void Awake()
	{
		instance_ = this as T;
	}
}
