/*
 * Tilts the camera by one third of flyingManD's rotation z component, which softens the roll. Only
 * when viewMode is 1 does it also follow flyingManD in x and sit 1.5 above it.
 */
using System;

using UnityEngine;

[Serializable]
public class mainCameraD : MonoBehaviour
{
    
    private GameObject FlyMan;

    public virtual void Start()
    {
        this.FlyMan = GameObject.Find("flyingManD");
    }

    public virtual void Update()
    {
        Quaternion rotation = this.transform.rotation;
        rotation.z = this.FlyMan.transform.rotation.z / 3;
        this.transform.rotation = rotation;
        if (gameController.viewMode == 1)
        {
            Vector3 position = this.transform.position;
            position.x = this.FlyMan.transform.position.x;
            this.transform.position = position;
            position = this.transform.position;
            position.y = this.FlyMan.transform.position.y + 1.5f;
            this.transform.position = position;
        }
    }
}
