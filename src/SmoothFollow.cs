/*
 * Follows a target in LateUpdate, after other updates for the frame. It eases its yaw and height
 * toward the target's, places itself distance behind the target, and looks at it.
 */
using UnityEngine;

[System.Serializable]
public partial class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;
    public int aimAngle;

    public SmoothFollow()
    {
        this.distance = 10.0f;
        this.height = 5.0f;
        this.heightDamping = 2.0f;
        this.rotationDamping = 3.0f;
        this.aimAngle = 45;
    }

	#region Methods

	public override void LateUpdate()
	{

		if(!target) return ;
		float wantedRotationAngle= target.eulerAngles.y ;
		float wantedHeight= target.position.y + height ;
		float currentRotationAngle= transform.eulerAngles.y ;
		float currentHeight= transform.position.y ;
		// Damping times deltaTime is the lerp fraction. With rotationDamping 3 at 60 fps, about 5%
		// of the remaining angle closes each frame, and LerpAngle takes the shorter way around
		// 360.
		currentRotationAngle= Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight= Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		var currentRotation= Quaternion.Euler( 0, currentRotationAngle, 0 );
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		Vector3 newPosition = transform.position;
		newPosition.y = currentHeight;
		transform.position = newPosition;
		transform.LookAt( target );
	}
	public override void Main()
	{
	}
	#endregion
}
