/*
 * Pushes the object along x with a constant force when Left Control is pressed. Entering a
 * Wall-tagged trigger stops it and snaps it back to its start position, ready for another press.
 */
using UnityEngine;

public class test : MonoBehaviour {

	public Vector3 startPos;

	public float f_speed;
	public bool is_move;

	// Use this for initialization
	void Start () {
		startPos = transform.position;
		is_move = false;

		gameObject.AddComponent<Rigidbody>();
		gameObject.AddComponent<ConstantForce>();

		rigidbody.useGravity = false;
	}
	
	// Update is called once per frame
	void Update () {

		// 이미 움직이는 중일 경우 리턴
		if (is_move) {
			return;
		}
	
		if (Input.GetKeyDown(KeyCode.LeftControl)) {

			is_move = true;
			rigidbody.constantForce.force = 
				new Vector3(f_speed, 0f, 0f);

		}
	}

	// 충돌계
	private void OnTriggerEnter(Collider other) {

		if (other.CompareTag("Wall")) {

			// The body is made kinematic while the force is cleared and the position reset, then
			// released again.
			rigidbody.isKinematic = true;
			rigidbody.constantForce.force = Vector3.zero;
			rigidbody.Sleep();
			is_move = false;
			transform.position = startPos;
			rigidbody.isKinematic = false;
		}
	}
}
