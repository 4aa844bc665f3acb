/*
 * Turns the object 90 degrees about x once at start, then spins it about local z at 200 degrees
 * per second.
 */
using System;

using UnityEngine;

[Serializable]
public class mawaru : MonoBehaviour
{
    public virtual void Start()
    {
        this.transform.Rotate(90, 0, 0);
    }

    public virtual void Update()
    {
        this.transform.Rotate(0, 0, 200 * Time.deltaTime);
    }
}
