// Stand-in for the Ball of Unity's sample assets: rolls by pushing its Rigidbody, and jumps.
using UnityEngine;

public class Ball : MonoBehaviour
{
	public float movePower = 5;
	public float jumpPower = 2;

	public void Move(Vector3 moveDirection, bool jump)
	{
		rigidbody.AddForce(moveDirection * movePower);
		if (jump)
		{
			rigidbody.AddForce(Vector3.up * jumpPower, ForceMode.Impulse);
		}
	}
}
