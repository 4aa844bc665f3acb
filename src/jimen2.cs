/*
 * Keeps this ground piece next to jimen: 100 ahead while jimen's z is in (−50, 50), otherwise 100
 * behind. Example: jimen at 20 puts this piece at 120, and jimen at 80 puts it at −20.
 */
using System;

using UnityEngine;

[Serializable]
public class jimen2 : MonoBehaviour
{
    
    private GameObject JimenObj;

    public virtual void Start()
    {
        // This must be found in Start, because Update reads jimen's position every frame.
        this.JimenObj = GameObject.Find("jimen");
    }

    public virtual void Update()
    {
        Vector3 position;
        if (-50 < this.JimenObj.transform.position.z)
        {
            if (this.JimenObj.transform.position.z < 50)
            {
                position = this.transform.position;
                position.z = this.JimenObj.transform.position.z + 100;
                this.transform.position = position;
                return;
            }
        }

        position = this.transform.position;
        position.z = this.JimenObj.transform.position.z - 100;
        this.transform.position = position;
    }
}
