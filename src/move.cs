/*
 * Drives its object around a rectangular loop each frame, picking one leg from its current x and z
 * and moving 0.5 units per frame along it while easing rotation toward that leg's heading.
 */
using UnityEngine;

public class move : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// At exactly z = 152 with x <= 127, this leg wins because it returns first.
		if (transform.position.z <= 152) 
			{
			if (transform.position.x <= 127) 
				{
				print ("First One");
				Quaternion target = Quaternion.Euler(0, 180, 0);
				// Slerp by deltaTime*2 turns only part of the way each frame, so heading eases in.
				transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime*2.0f);
				transform.position = new Vector3 (transform.position.x, transform.position.y , transform.position.z + 0.5f);
				return;
				}

			}

		if (transform.position.z >= 152) 
			{
				if (transform.position.x <= 127) 
				{
					Quaternion target = Quaternion.Euler(0, 270, 0);
					transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime*2.0f);
					transform.position = new Vector3 (transform.position.x + 0.5f, transform.position.y , transform.position.z);
					return;
				}
				
			}
		if (transform.position.x >= 127)
			{
				if (transform.position.z >= 37.8f)
				{
					// Reaching z = 37.8 ends this leg and falls through to the last one.
					Quaternion target = Quaternion.Euler(0, 360, 0);
					transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime*2.0f);
					transform.position = new Vector3 (transform.position.x, transform.position.y , transform.position.z - 0.5f);
					return;
				}
				
			}
		{
					// 450 degrees is the same heading as 90 degrees.
					Quaternion target = Quaternion.Euler(0, 450, 0);
					transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime*2.0f);
			print ("last One");
					transform.position = new Vector3 (transform.position.x - 0.5f, transform.position.y , transform.position.z);
		}

	}
	}
