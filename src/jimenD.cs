/*
 * Scrolls the ground at a fixed 15 units per second in every game state. Once below −50 it jumps
 * to 150, keeping it on a 200-unit loop.
 */
using System;

using UnityEngine;

[Serializable]
public class jimenD : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        Vector3 position = this.transform.position;
        position.z -= 15 * Time.deltaTime;
        this.transform.position = position;
        if (this.transform.position.z < -50)
        {
            position = this.transform.position;
            position.z = 150;
            this.transform.position = position;
        }
    }
}
