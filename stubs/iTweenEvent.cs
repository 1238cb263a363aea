// Replaces iTween's event component, a Unity editor asset that no package registry serves: a named
// tween on an object that, when played, moves that object to its destination.
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
	public string tweenName;
	public Vector3 position;

	/// <summary>The event of that name on the object, or null when it has none.</summary>
	public static iTweenEvent GetEvent(GameObject obj, string tweenName)
	{
		foreach (iTweenEvent e in obj.GetComponents<iTweenEvent>())
			if (e.tweenName == tweenName)
				return e;
		return null;
	}

	public void Play()
	{
		transform.position = position;
	}
}
