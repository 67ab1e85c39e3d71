/*
 * Drives a CharacterController from keyboard input each frame: A and D turn, the vertical axis
 * moves along the facing, and a downward term is added. Nothing moves while isDead is set or
 * GlobalScript disallows movement. Start must find the objects named GlobalObject and
 * (GJ)Player(Clone), because Update uses both.
 */
using System;
using UnityEngine;

[Serializable]
public class Move : MonoBehaviour
{
	public GlobalScript globalScript;
	public Abilities abilityScript;
	public float speed = 50f;
	public float rotateSpeed = 100f;
	public float gravity = 100f;
	public bool gravityNormal = true;
	public Vector3 lookTarget;
	public bool isDead;
	private Vector3 moveDirection = Vector3.zero;

	public virtual void Start()
	{
		globalScript = GameObject.Find("GlobalObject").GetComponent<GlobalScript>();
		abilityScript = GameObject.Find("(GJ)Player(Clone)").GetComponent<Abilities>();
	}

	public virtual void Update()
	{
		if (!isDead && globalScript.playerMoveAllowed)
		{
			CharacterController characterController = GetComponent<CharacterController>();
			// The boost indicator is shown only while W is held and the boost is on.
			if (Input.GetKey(KeyCode.W))
			{
				if (abilityScript.speedBoostOn)
				{
					abilityScript.speedBoostActive.active = true;
				}
				else
				{
					abilityScript.speedBoostActive.active = false;
				}
			}
			else
			{
				abilityScript.speedBoostActive.active = false;
			}
			if (Input.GetKey(KeyCode.A))
			{
				transform.Rotate(-Vector3.up * rotateSpeed * Time.deltaTime);
			}
			if (Input.GetKey(KeyCode.D))
			{
				transform.Rotate(Vector3.up * rotateSpeed * Time.deltaTime);
			}
			moveDirection = new Vector3(0, 0, Input.GetAxis("Vertical"));
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			// With speed 50, full input and a 0.02 s frame, the step is 1 unit forward and 0.04
			// down, because gravity is scaled by deltaTime twice.
			moveDirection.y -= gravity * Time.deltaTime;
			characterController.Move(moveDirection * Time.deltaTime);
		}
	}

	public virtual void LookAtNextCheckpoint()
	{
		// Faces the checkpoint after the current one, so checkpointNumber + 1 must be a valid
		// index; the x and z parts of the rotation are then zeroed.
		transform.LookAt(globalScript.checkpoints[globalScript.checkpointNumber + 1].transform);
		Quaternion myRotation = transform.rotation;
		myRotation.x = 0;
		transform.rotation = myRotation;
		Quaternion myRotation2 = transform.rotation;
		myRotation2.z = 0;
		transform.rotation = myRotation2;
	}
}
