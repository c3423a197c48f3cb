/*
 * Each frame moves the CharacterController along the object's local down axis at 0.1 × speed units
 * per second (0.6 with the default of 6) and locks rotation about X and Z.
 */
using UnityEngine;

public class MoveForwardAuto : MonoBehaviour {
	public float speed=6.0f;
	public float jumpSpeed=8.0f;
	
	private Vector3 moveDirection = Vector3.zero;
	void Update () {
		CharacterController controller=GetComponent<CharacterController>();
			moveDirection = new Vector3 (0, -0.1f, 0);
			moveDirection = transform.TransformDirection(moveDirection);
				moveDirection*=speed;
			
		controller.Move(moveDirection * Time.deltaTime);
		rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
	}


}
