/*
 * Holds this object 50 units behind jimen in z every frame, while leaving x and y unchanged.
 */
using System;

using UnityEngine;

[Serializable]
public class jimenSab : MonoBehaviour
{
    
    private GameObject JimenObj;

    public virtual void Start()
    {
        this.JimenObj = GameObject.Find("jimen");
    }

    public virtual void Update()
    {
        Vector3 position = this.transform.position;
        position.z = this.JimenObj.transform.position.z - 50;
        this.transform.position = position;
    }
}
