/*
 * Follows the object tagged target, keeping the starting offset but rising toward a point straight
 * above the target when the view is blocked. Each physics step tests five points from the normal
 * offset to the overhead point, keeps the first with a clear line to the target, then eases
 * position and rotation toward it. Escape quits the application.
 */
using UnityEngine;

public class CharacterCamera : MonoBehaviour 
{
	public float smooth = 1.5f;
	public Transform player;
	
	private Vector3 relCameraPos;
	private float relCameraPosMag;
	private Vector3 newPos;
	
	void Awake()
	{
		player = GameObject.FindGameObjectWithTag("target").transform;
		relCameraPos = transform.position - player.position;
		// The ray length and the overhead height are half a unit shorter than the starting
		// distance.
		relCameraPosMag = relCameraPos.magnitude - 0.5f;
		
	}
	
	void FixedUpdate () 
	{
		if(Input.GetKey("escape"))
		{
			Application.Quit();
		}
		
		Vector3 standardPos = player.position + relCameraPos;
		Vector3 abovePos = player.position + Vector3.up * relCameraPosMag;
		
		// variants positions
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = standardPos;
		checkPoints[1] = Vector3.Lerp(standardPos, abovePos, 0.25f);
		checkPoints[2] = Vector3.Lerp(standardPos, abovePos, 0.5f);
		checkPoints[3] = Vector3.Lerp(standardPos, abovePos, 0.75f);
		checkPoints[4] = abovePos;
		
		// cast ray from variants positions
		for(int i = 0; i < checkPoints.Length; i++)
		{
			if(ViewingPosCheck(checkPoints[i]) )
			{
				break;
			}
		}
		
		// Moves a fraction smooth times deltaTime of the gap each step, for example 1.5 * 0.02 = 3
		// percent.
		transform.position = Vector3.Lerp(transform.position, newPos, smooth * Time.deltaTime);
		
		SmoothLookAt();
	}

	// obscured cast ray?
	private bool ViewingPosCheck(Vector3 checkPos)
	{
		RaycastHit hit;
		
		// A hit on anything but the player means the view is blocked; if all five are blocked,
		// newPos keeps its last value.
		if(Physics.Raycast(checkPos, player.position - checkPos, out hit, relCameraPosMag) && hit.transform != player)
		{
			return false;
		}
		
		newPos = checkPos;
		return true;
	}
	
	// tracking player
	void SmoothLookAt()
	{
		Vector3 relPlayer = player.position - transform.position;
		Quaternion lookAt = Quaternion.LookRotation(relPlayer, Vector3.up);
		
		transform.rotation = Quaternion.Lerp(transform.rotation, lookAt, smooth * Time.deltaTime);
	}
	
}
