/*
 * Spins an object around three axes and bobs it up and down above its starting height every frame.
 * Awake warns about negative bob values and records the base height, and Update then adds the bob
 * to that height.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219
[Serializable]
public partial class Floatate : MonoBehaviour
{
    public float bobSpeed;
    public float bobHeight;
    public float PrimaryRot;
    public float SecondaryRot;
    public float TertiaryRot;
    public float bobOffset;
    private float bottom;

    public Floatate()
    {
        this.bobSpeed = 3.0f;
        this.bobHeight = 0.5f;
        this.PrimaryRot = 80.0f;
        this.SecondaryRot = 40.0f;
        this.TertiaryRot = 20.0f;
    }

    public override void Awake()
    {
        if (this.bobSpeed >= 0)
        {
        }
        else
        {
            Debug.LogWarning("Negative object bobSpeed value! May result in undesired behavior. Continuing anyway."
                , this.gameObject);
        }
        if (this.bobHeight >= 0)
        {
        }
        else
        {
            Debug.LogWarning("Negative object bobHeight value! May result in undesired behavior. Continuing anyway."
                , this.gameObject);
        }
        // Base height for the bob; with a non-negative bobHeight the object moves between this
        // height and bobHeight above it.
        this.bottom = this.transform.position.y;
    }

    public override void Update()
    {
        this.transform.Rotate((new Vector3(0, this.PrimaryRot, 0) * Time.deltaTime), Space.Self);
        this.transform.Rotate((new Vector3(this.SecondaryRot, 0, 0) * Time.deltaTime), Space.World);
        this.transform.Rotate((new Vector3(0, 0, this.TertiaryRot) * Time.deltaTime), Space.World);
        var position = this.transform.position;
        // (cos + 1) / 2 runs from 0 to 1. With bobSpeed 3 and bobHeight 0.5, one cycle lasts 2π/3
        // ≈ 2.09 s and y ranges from bottom to bottom + 0.5, while bobOffset shifts the phase.
        position.y = this.bottom + (Mathf.Cos((Time.time + this.bobOffset) * this.bobSpeed) + 1) / 2 * this.bobHeight;
        this.transform.position = position;
    }

    public override void Main()
    {
    }
}
#pragma warning restore 168
#pragma warning restore 219
