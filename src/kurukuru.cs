/*
 * Spins the object about its local z axis at 100 degrees per second.
 */
using System;

using UnityEngine;

[Serializable]
public class kurukuru : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.transform.Rotate(0, 0, 100 * Time.deltaTime);
    }
}
