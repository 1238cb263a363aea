/*
 * Turns a menu object into a clickable button. Hovering greys its material, leaving sets it to
 * black, and a click plays a pop clip at the object and acts on each flag set.
 */
using UnityEngine;

public class TreeObject : MonoBehaviour {
	
	public bool isSelectlevel;
	public bool isContinue;
	public bool isCredits;
	public bool isQuit;

	public GameObject target;

	public AudioClip pop1;
	public AudioClip pop2;
	public AudioClip pop3;
	public AudioClip pop4;

	void OnMouseEnter(){
		renderer.material.color = Color.grey;
	}
	
	void OnMouseExit(){
		renderer.material.color = Color.black;
	}

	/// <summary>
	/// Flags are checked independently in the order select, credits, quit, continue. An object with
	/// several flags set runs every matching action and plays every matching clip.
	/// </summary>
	void OnMouseDown() {
		if (isSelectlevel) {
			AudioSource.PlayClipAtPoint(pop1, transform.position);
			iTweenEvent.GetEvent(target, "MovetoSelect").Play();
		}
		if (isCredits) {
			AudioSource.PlayClipAtPoint(pop2, transform.position);
			iTweenEvent.GetEvent(target, "MovetoCredits").Play();
		}
		if (isQuit) {
			AudioSource.PlayClipAtPoint(pop3, transform.position);
			Application.Quit ();
		}
		if (isContinue) {
			AudioSource.PlayClipAtPoint(pop4, transform.position);
			Application.LoadLevel("levelOptions");
		}
	}
	
}
