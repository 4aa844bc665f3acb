using System;

using UnityEngine;

/// <summary>
/// Banks with the flyer at a third of its tilt; follows its x, and its y plus 1.5, only in view
/// mode 1.
/// </summary>
[Serializable]
public class mainCamera : MonoBehaviour
{
    
    private GameObject FlyMan;

    public virtual void Start()
    {
        this.FlyMan = GameObject.Find("flyingMan");
    }

    public virtual void Update()
    {
        // The quaternion z component is divided directly; this only approximates a third of the
        // angle while tilts are small.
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
