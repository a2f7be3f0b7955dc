// Stand-in for Unity's standard-asset CharacterMotor: while canControl it moves its transform by
// inputMoveDirection at a walking speed and reports that velocity; else it stands still.
using UnityEngine;

public class CharacterMotorMovement
{
	public float maxForwardSpeed = 3.0f;
	public Vector3 velocity;
}

public class CharacterMotor : MonoBehaviour
{
	public bool canControl = true;
	public CharacterMotorMovement movement = new CharacterMotorMovement();
	[System.NonSerialized]
	public Vector3 inputMoveDirection = Vector3.zero;

	public virtual void FixedUpdate()
	{
		movement.velocity = canControl ? inputMoveDirection * movement.maxForwardSpeed : Vector3.zero;
		transform.position = transform.position + movement.velocity * Engine.Step;
	}
}
