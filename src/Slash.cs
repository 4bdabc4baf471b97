/*
 * Grows the object's local scale on x and y each frame by speed times frame time, keeping y at
 * zero or above.
 */
using UnityEngine;

[System.Serializable]
public partial class Slash : MonoBehaviour
{
    public Vector3 speed;

    public Slash()
    {
        this.speed = Vector3.one;
    }

	#region Methods

	public override void Update()
	{

		//the effect expands
		//when the effect is small the effect cannot display.
		Vector3 scale = transform.localScale;
		scale.x = transform.localScale.x + speed.x * Time.deltaTime;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = transform.localScale.y + speed.y * Time.deltaTime;
		transform.localScale = scale;
		// A negative speed.y shrinks y, and this clamp stops it from going below zero; x has no
		// such clamp.
		if ( transform.localScale.y < 0 )
		{
			scale = transform.localScale;
			scale.y = 0;
			transform.localScale = scale;
		}
	}
	public override void Main()
	{
	}
	#endregion
}
