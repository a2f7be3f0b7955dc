using UnityEngine;

/// <summary>
/// The player's input: while a bound movement key is held it sets the CharacterMotor's
/// inputMoveDirection in the player's facing. The motor's canControl (Msc.EnableMovement) stops it.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(CharacterMotor))]
public class FPSInputController : MonoBehaviour {

	private CharacterMotor motor;

	public virtual void Awake () {
		motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
	}

	public virtual void Update () {
		Vector3 direction = Vector3.zero;
		if(Input.GetKey(GlobalVariables.inputW)) direction = direction + Vector3.forward;
		if(Input.GetKey(GlobalVariables.inputS)) direction = direction + Vector3.back;
		if(Input.GetKey(GlobalVariables.inputA)) direction = direction + Vector3.left;
		if(Input.GetKey(GlobalVariables.inputD)) direction = direction + Vector3.right;
		motor.inputMoveDirection = transform.rotation * direction.normalized;
	}
}
