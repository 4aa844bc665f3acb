/*
 * Orbits the camera around the point (0, 3, 2) about world up at 30 degrees per second, one lap
 * every 12 seconds.
 */
using System;

using UnityEngine;

[Serializable]
public class sabCamera : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.transform.RotateAround(new Vector3(0f, 3f, 2f), Vector3.up, 30f * Time.deltaTime);
    }
}
