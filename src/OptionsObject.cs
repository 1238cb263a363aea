/*
 * Makes the object a clickable menu entry: hovering shades it grey and leaving shades it black. A
 * click plays that entry's clip, then tweens the target, quits or loads the "levelOptions" scene.
 * Several flags may be set at once, and each set flag acts in turn.
 */
using UnityEngine;

public class OptionsObject : MonoBehaviour {
	
	public bool isSelectlevel;
	public bool isContinue;
	public bool isCredits;
	public bool isQuit;
	
	public GameObject target;
	public AudioClip pop1;
	public AudioClip pop2;
	public AudioClip pop3;
	public AudioClip pop4;
	
	void OnMouseEnter()
	{
		renderer.material.color = Color.grey;
	}
	
	void OnMouseExit()
	{
		renderer.material.color = Color.black;
	}
	
	void OnMouseDown()
	{
		if(isSelectlevel)
		{
			AudioSource.PlayClipAtPoint(pop1, transform.position);
			
			iTweenEvent.GetEvent(target,"MovetoSelect").Play();
		}
		if(isCredits)
		{
			AudioSource.PlayClipAtPoint(pop2, transform.position);
			iTweenEvent.GetEvent(target,"MovetoCredits").Play();
		}
		
		if(isQuit)
		{
			AudioSource.PlayClipAtPoint(pop3, transform.position);
			Application.Quit();
		}
		if(isContinue)
		{
			AudioSource.PlayClipAtPoint(pop4, transform.position);
			Application.LoadLevel("levelOptions");
		}
	}
	
}
