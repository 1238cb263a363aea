using UnityEngine;

/// <summary>
/// A menu button. The flags set in the editor choose what a click does, and more than one may fire
/// on the same click.
/// </summary>
public class MenuObject : MonoBehaviour {

	public bool isSelectGamemode;
	public bool isHelp;
	public bool isCredits;
	public bool isQuit;
	
	public GameObject target;
	
	
	void OnMouseEnter()
	{
		renderer.material.color = Color.grey;
	}
	
	void OnMouseExit()
	{
		renderer.material.color = Color.white;
	}
	
	
	//this is just a translation of the components across the screen
	//to move them out of view
	
	void OnMouseDown()
	{
		if(isSelectGamemode)
		{
			// target must carry an iTweenEvent with this name, or GetEvent gives nothing to play.
			iTweenEvent.GetEvent(target,"MovetoSelect").Play();
		
		}
		
	if(isHelp)
		{
			iTweenEvent.GetEvent(target,"MovetoHelp").Play();
		
		}
	if(isCredits)
		{
			iTweenEvent.GetEvent(target,"MovetoCredits").Play();
		
		}
	
	if(isQuit)
	{
		Application.Quit();
	}
		
	
		//will move to the different options besdies quit
	}
	
}
