/*
 * Feeds the parent's CharacterMotor speed into the main camera's Animator "Speed" parameter on
 * every physics step, so camera animation follows how fast the character moves.
 */
using UnityEngine;

[System.Serializable]
public class Anim : MonoBehaviour {

    private CharacterMotor motor;
    private Animator camref;

    public virtual void Awake() {
        motor = (CharacterMotor)transform.parent.GetComponent(typeof(CharacterMotor));
        camref = (Animator)Camera.main.GetComponent(typeof(Animator));
    }

    public virtual void FixedUpdate() {
        camref.SetFloat("Speed", motor.movement.velocity.magnitude);
    }

}
