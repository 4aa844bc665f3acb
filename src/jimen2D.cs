/*
 * Keeps this ground piece next to jimenD: 100 ahead while jimenD's z is in (−50, 50), otherwise
 * 100 behind. Example: jimenD at 20 puts this piece at 120, and jimenD at 80 puts it at −20.
 */
using System;

using UnityEngine;

[Serializable]
public class jimen2D : MonoBehaviour
{
    
    private GameObject JimenObj;

    public virtual void Start()
    {
        this.JimenObj = GameObject.Find("jimenD");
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
