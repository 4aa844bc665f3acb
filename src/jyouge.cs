/*
 * Bobs the object's height between 1 and 5, one cycle about every 4.2 seconds.
 */
using System;

using UnityEngine;

[Serializable]
public class jyouge : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        Vector3 position = this.transform.position;
        position.y = 3 + Mathf.Sin(Time.time * 1.5f) * 2;
        this.transform.position = position;
    }
}
