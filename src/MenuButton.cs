using UnityEngine;

/// <summary>
/// A menu button; the UI calls OnTouch when the player touches it.
/// </summary>
public class MenuButton : MonoBehaviour
{
	public virtual void OnTouch()
	{
	}
}
