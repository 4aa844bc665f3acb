/*
 * Scrolls the ground toward negative z at gameController.speed, only during play and crash. Once
 * below −50 it jumps to 150, which keeps it on a 200-unit loop.
 */
using System;

using UnityEngine;

[Serializable]
public class jimen : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (gameController.gameOn == 1 || gameController.gameOn == 2)
        {
            Vector3 position = this.transform.position;
            position.z -= gameController.speed * Time.deltaTime;
            this.transform.position = position;
            if (this.transform.position.z < -50)
            {
                position = this.transform.position;
                position.z = 150;
                this.transform.position = position;
            }
        }
    }
}
