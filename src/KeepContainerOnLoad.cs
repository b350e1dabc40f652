using UnityEngine;

/// <summary>
/// Keeps the first container across scene loads; duplicates created by reloading the scene are
/// destroyed.
/// </summary>
public class KeepContainerOnLoad : MonoBehaviour
{

	//This bool is to keep track if the object has been already created.
	static bool objectCreated = false;
	
	void Awake()
	{
		if(!objectCreated)
		{
			objectCreated=true;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			DestroyImmediate(gameObject);
		}
	}
}
