using System;

using UnityEngine;

/// <summary>
/// Demo copy of the game camera, following the flyer named flyingManD.
/// </summary>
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
        // Scales the quaternion z component, which stays close to a third of the angle while the
        // bank is small.
        float tilt = (this.FlyMan.transform.rotation.z) / 3;
        Quaternion rotation = this.transform.rotation;
        rotation.z = tilt;
        this.transform.rotation = rotation;
        if (gameController.viewMode == 1)
        {
            float followX = this.FlyMan.transform.position.x;
            Vector3 position = this.transform.position;
            position.x = followX;
            this.transform.position = position;
            float followY = (this.FlyMan.transform.position.y) + 1.5f;
            position = this.transform.position;
            position.y = followY;
            this.transform.position = position;
        }
    }
}
