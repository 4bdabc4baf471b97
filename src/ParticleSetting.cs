/*
 * Destroys its game object LifeTime seconds after Start, and a negative LifeTime leaves the object
 * alive.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219
[Serializable]
public partial class ParticleSetting : MonoBehaviour
{
    public int LifeTime;

    public ParticleSetting()
    {
        this.LifeTime = 1;
    }

    public override void Start()
    {
        if (this.LifeTime >= 0)
        {
            // LifeTime is an int, so lifetimes are whole seconds.
            Destroy(this.gameObject, this.LifeTime);
        }
    }

    public override void Main()
    {
    }
}
#pragma warning restore 168
#pragma warning restore 219
