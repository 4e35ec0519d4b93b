/*
 * Checks the joypad and mouse scripts through whole frames. Stick and jump values must reach the
 * CharacterMotor in the Player's facing, and mouse movement must turn the Head, within a limit.
 */
using UnityEngine;
using Xunit;

/// <summary>Joypad movement and mouse look (JoypadFPSInputController, MouseLookCamera).</summary>
public class InputTests : EngineTest
{
	[Fact]
	public void TheStickMovesThePlayerInItsFacingAndJumpIsHandedOn()
	{
		Program.Scene scene = Started();
		// Faces the Player 90 degrees round y, so a forward stick push comes out along x.
		scene.Player.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
		Frame(scene, 0, 0, 0, 0, 0.5f, 1);
		CharacterMotor motor = Get<CharacterMotor>(scene.Player);
		// Half deflection, squared: a quarter; Vertical inverted: -z; turned 90 degrees: -x.
		Near(new Vector3(-0.25f, 0, 0), motor.inputMoveDirection);
		Assert.True(motor.inputJump);
	}

	[Fact]
	public void AStickAtRestGivesNoMovement()
	{
		Program.Scene scene = Started();
		Frame(scene);
		Assert.Equal(Vector3.zero, Get<CharacterMotor>(scene.Player).inputMoveDirection);
	}

	[Fact]
	public void MouseLookLocksTheCursorAndTurnsTheHead()
	{
		Program.Scene scene = Started();
		Assert.False(Screen.showCursor);
		Assert.True(Screen.lockCursor);
		// The expected turn is the mouse values times 0.8 with Y inverted: 10 × 0.8 = 8 of yaw and
		// 5 × 0.8 = 4 of pitch, negated.
		Frame(scene, 0, 0, 0, 0, 0, 0, 10, 5);
		Near(Quaternion.Euler(new Vector3(-4, 8, 0)), scene.Head.transform.localRotation);
	}

	[Fact]
	public void MouseLookStopsAtItsLimits()
	{
		Program.Scene scene = Started();
		MouseLookCamera look = Get<MouseLookCamera>(scene.Head);
		look.rotaY = 89;
		// At the same 0.8 rate, 6.25 adds 5 degrees; 89 + 5 = 94 is held at 90.
		Frame(scene, 0, 0, 0, 0, 0, 0, 0, 6.25f);
		Assert.Equal(90f, look.rotaY);
	}
}
