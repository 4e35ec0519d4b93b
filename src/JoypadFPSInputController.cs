/*
 * Turns two input axes and a jump button into movement and jump commands for the CharacterMotor on
 * the same object each frame, with optional sign inversion per axis.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Character/FPS Input Controller")]
[RequireComponent(typeof(CharacterMotor))]
public class JoypadFPSInputController : MonoBehaviour
{
	private CharacterMotor motor;
	
	public string InputAxisX = "Horizontal";
	public bool InputAxisX_Invert = false;
	public string InputAxisY = "Vertical";
	public bool InputAxisY_Invert = true;
	public string InputJump = "Jump";
	
	public virtual void Awake ()
	{
		motor = (CharacterMotor) GetComponent(typeof(CharacterMotor));
	}
	
	public virtual void Update ()
	{
		float InputAxisX_T = Input.GetAxis(InputAxisX);
		float InputAxisY_T = Input.GetAxis(InputAxisY);
		if (InputAxisX_Invert)
			InputAxisX_T = -InputAxisX_T;
		
		if (InputAxisY_Invert)
			InputAxisY_T = -InputAxisY_T;
		
		Vector3 directionVector = new Vector3(InputAxisX_T, 0, InputAxisY_T);
		// Normalises, clamps the length to 1, then squares it for finer control near centre: a
		// length of 0.5 gives 0.25, and a diagonal of about 1.41 gives 1.
		if (directionVector != Vector3.zero)
		{
			float directionLength = directionVector.magnitude;
			directionVector = directionVector / directionLength;
			directionLength = Mathf.Min(1.0f, directionLength);
			directionLength = directionLength * directionLength;
			directionVector = directionVector * directionLength;
		}
		
		// Rotating by the object's rotation makes the move relative to the way it faces.
		motor.inputMoveDirection = transform.rotation * directionVector;
		motor.inputJump = Input.GetButton(InputJump);
	}
}
