// Stand-ins for outside code that can't be had: CharacterMotor, the first-person motor of the engine's
// Standard Assets, and UnityScript's array class.
using UnityEngine;

/// <summary>Moves nothing: it holds what its input controller hands it.</summary>
public class CharacterMotor : MonoBehaviour
{
	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump = false;
}

namespace UnityScript.Lang
{
	public class Array
	{
	}
}
