/*
 * Drives the menu scenes with simulated mouse events and checks what each button does. Buttons
 * move the camera to the position stored in an iTween event on the camera, hover events change the
 * button's material colour, and Quit or TreeQuit set the engine's quit flag.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	/// <summary>
	/// Reads the target position from the camera's own named tween event, so the expected value
	/// comes from the scene and not from fixed vectors.
	/// </summary>
	static Vector3 Destination(string tween) => iTweenEvent.GetEvent(Find("Camera"), tween).position;

	[Fact]
	public void MainMenuButtonsMoveTheCameraChangeColourAndQuit()
	{
		Load("mainMenu");
		Run("frames 1");
		foreach (var (button, tween) in new[] { ("Play", "MovetoSelect"), ("Help", "MovetoHelp"), ("Credits", "MovetoCredits") })
		{
			Run("mouse " + button + " down");
			// The check runs straight after the mouse event with no frames in between, so the
			// camera has to be at the destination at once.
			Assert.Equal(Destination(tween), Find("Camera").transform.position);
		}
		Run("mouse Help enter");
		Assert.Equal(Color.grey, Find("Help").renderer.material.color);
		Run("mouse Help exit");
		Assert.Equal(Color.white, Find("Help").renderer.material.color);
		Assert.False(Engine.quit);
		Run("mouse Quit down");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void OptionAndTreeButtonsPlayTheirClipsMoveTheCameraAndContinue()
	{
		Load("levelOptions");
		Run("frames 1");
		Run("mouse Level down");
		Assert.Equal(Destination("MovetoSelect"), Find("Camera").transform.position);
		Run("mouse TreeCredits down");
		Assert.Equal(Destination("MovetoCredits"), Find("Camera").transform.position);
		Run("mouse TreeLevel exit", "mouse Credits enter", "mouse Credits exit");
		// On this scene an exit and an enter followed by an exit both leave the button black,
		// unlike the white that the main menu restores.
		Assert.Equal(Color.black, Find("TreeLevel").renderer.material.color);
		Assert.Equal(Color.black, Find("Credits").renderer.material.color);

		Engine.loaded.Clear();
		Run("mouse TreeContinue down", "mouse Continue down");
		// Run returns the frame's sound and level events one per line, in order. Stripping
		// carriage returns keeps the comparison independent of line endings.
		Assert.Equal("sound pop1\nsound pop2\nsound pop4\nsound pop4\nlevel levelOptions\n", Run("frames 1").Replace("\r", ""));
		Run("mouse TreeQuit down");
		Assert.True(Engine.quit);
	}
}
