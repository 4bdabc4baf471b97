using UnityEngine;

[System.Serializable]
public class Randomrotation : MonoBehaviour
{

	#region Methods

	public override void Start()
	{

		// Randomly rotates the object it is attached to, about each axis
		
		// rotate on the x axis
		Quaternion rotation = gameObject.transform.rotation;
		// Copies raw quaternion components one at a time without renormalizing, so the result is a
		// mix of three different random rotations rather than a uniform one.
		rotation.x = Random.rotation.x;
		gameObject.transform.rotation = rotation;
		
		// rotate on the y axis
		rotation = gameObject.transform.rotation;
		rotation.y = Random.rotation.y;
		gameObject.transform.rotation = rotation;
		
		// rotate on the z axis
		rotation = gameObject.transform.rotation;
		rotation.z = Random.rotation.z;
		gameObject.transform.rotation = rotation;
		
	}
	public override void Main()
	{
	}
	#endregion
}
