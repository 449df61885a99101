/*
 * Runs the tutorial level, episode 1 level 1, through its timed menus and OK clicks, and checks
 * the typing instruction label and the sliding instruction panel; Sprite reads which instruction
 * image is shown.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	static string Sprite { get { return GameObject.Find("InstructionSprite").GetComponent<UISprite>().spriteName; } }

	[Fact]
	public void TutorialMenuComesAndOkAdvances()
	{
		Level(1, 1);
		Assert.Equal(GameManager.GameState.DRAGONTUTORIAL, State);
		// The tutorial menu opens 3 s in, between the 2.9 and 3.0 s checks.
		Host.Run(2.9f);
		Assert.Equal(0, Count("TutorialMenu"));
		Host.Run(0.1f);
		Assert.Equal(GameManager.GameState.DRAGONTUTORIALMENU, State);
		Assert.Equal(1, Count("TutorialMenu"));
		Click("btnOk");
		Assert.Equal(0, Count("TutorialMenu"));
		Assert.Equal(GameManager.GameState.DRAGONTUTORIAL, State);
		Assert.Equal(1, MoveAirPlane.TutorialState);
		Host.Run(3.1f);
		Assert.Equal("tutorial_down", Sprite);
	}

	// Each step opens the next menu once its control was used
	[Fact]
	public void EachStepWaitsForItsControl()
	{
		Level(1, 1);
		Host.Run(3);
		Click("btnOk");
		Host.Run(3.1f);
		Click("btnOk");
		string[] sprites = { "tutorial_up", "tutorial_leftright", "tutorial_calibrate" };
		// Each step goes 4 s without a menu; then the tilt for that control, held 3.1 s, brings up
		// the next instruction.
		float[][] tilts = { new[] { 0, 0.5f, -0.3f }, new[] { 0, -0.2f, 0.4f }, new[] { 0.5f, 0, 0 } };
		for (int step = 0; step < 3; step++)
		{
			Host.Run(4);
			Assert.Equal(0, Count("TutorialMenu"));
			Host.Tilt(tilts[step][0], tilts[step][1], tilts[step][2]);
			Host.Run(3.1f);
			Assert.Equal(sprites[step], Sprite);
			Click("btnOk");
			Host.Tilt(0, 0, 0);
		}
		Host.Run(3.1f);
		Assert.Equal("tutorial_ring", Sprite);
		// The ring appears only after OK on the last instruction, 300 units ahead in z, and
		// TutorialState returns to 0.
		Assert.Null(GameObject.Find("TutorialRing"));
		Click("btnOk");
		Host.Frame();
		Assert.Equal(0, MoveAirPlane.TutorialState);
		Assert.Equal(s.dragon.transform.position.z + 300, GameObject.Find("TutorialRing").transform.position.z, 3);
		Host.Run(4);
		Assert.Equal(0, Count("TutorialMenu"));
	}

	[Fact]
	public void LabelTypesOutItsText()
	{
		Build();
		UILabel label = s.instructionLabel.GetComponent<UILabel>();
		label.text = "a,b[ff0000]c";
		// Typing pauses after the comma: "a," shows from 0.06 s until past 0.18 s, "b" appears by
		// 0.2 s, and the colour tag is added whole by 0.24 s.
		Host.Run(0.06f);
		Assert.Equal("a,", label.text);
		Host.Run(0.12f);
		Assert.Equal("a,", label.text);
		Host.Run(0.02f);
		Assert.Equal("a,b", label.text);
		Host.Run(0.04f);
		Assert.Equal("a,b[ff0000]", label.text);

		Build();
		label = s.instructionLabel.GetComponent<UILabel>();
		label.text = "the dragon flies through every ring on the way home";
		Host.Run(3);
		// The first line breaks after "every", 30 characters in.
		Assert.Equal("the dragon flies through every\nring on the way home", label.text);
	}

	[Fact]
	public void DisplayInstructionSlidesTypesAndClears()
	{
		Level();
		GameObject arrow = new GameObject("TutorialArrow(Clone)") { tag = "InstructionArrow" };
		UILabel label = s.instructionLabel.GetComponent<UILabel>();
		s.instructionLabel.GetComponent<InstructionPanelScript>().displayInstruction("Fly through the ring.");
		// The panel reaches y 303 within 1.1 s and the text is complete a second later; at 3.6 s
		// the arrow is scaled between 0.5 and 0.9, and by 7.1 s it is destroyed, the label is
		// empty and the panel is back at 433.6.
		Host.Run(1.1f);
		Assert.Equal(303.0001f, s.instructionPanel.transform.localPosition.y, 3);
		Host.Run(1);
		Assert.Equal("Fly through the ring.", label.text);
		Host.Run(1.5f);
		Assert.InRange(arrow.transform.localScale.x, 0.5f, 0.9f);
		Host.Run(3.5f);
		Assert.True(arrow == null);
		Assert.Equal("", label.text);
		Assert.Equal(433.6059f, s.instructionPanel.transform.localPosition.y, 3);
	}
}
