/*
 * Steers the player object each frame, using the device accelerometer on Android or iPhone and the
 * Horizontal and Vertical axes on other platforms. Sideways input rolls the object about z and
 * moves it in x, and forward input moves it in y. With no sideways input, the roll eases back to
 * level. The position is kept within x −4 to 4 and y 1.5 to 5.5, and the rotation quaternion's z
 * component within ±0.3.
 */
using System;

using UnityEngine;

[Serializable]
public class flyingManD : MonoBehaviour
{
    
    private Vector3 accel;

    /// <summary>
    /// Accelerometer y captured as the neutral tilt. Zero means not yet captured, so the capture
    /// repeats every frame while the captured y is exactly 0.
    /// </summary>
    private float sa;

    /// <summary>
    /// Accelerometer z captured together with sa; its sign helps pick which vertical formula
    /// applies below.
    /// </summary>
    private float dz;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (sa == 0)
        {
            accel = Input.acceleration;
            sa = accel.y;
            dz = accel.z;
        }

        float x = 0;
        float y = 0;
        Quaternion rotation;
        Vector3 position;
        // The platform is chosen by a substring match on the operating-system description.
        if ((SystemInfo.operatingSystem.Contains("Android") || SystemInfo.operatingSystem.Contains("iPhone")))
        {
            accel = Input.acceleration;
            x = ((accel.x) * Time.deltaTime);
            // Exactly one of these four branches runs, chosen by the signs of the captured z and
            // the current z. Example with both non-positive: sa −0.5, accel.y −0.4 and deltaTime
            // 0.02 give y = 0.002, which lowers the object by 0.002 × 24 = 0.048.
            if ((!(dz > 0) && !(accel.z > 0)))
            {
                y = ((accel.y - sa) * Time.deltaTime);
            }

            if ((!(dz > 0) && (accel.z > 0)))
            {
                y = ((-2 - accel.y - sa) * Time.deltaTime);
            }

            if (((dz > 0) && !(accel.z > 0)))
            {
                y = ((2 + accel.y + sa) * Time.deltaTime);
            }

            if (((dz > 0) && (accel.z > 0)))
            {
                y = ((-accel.y + sa) * Time.deltaTime);
            }

            // Input against the current lean (x positive while z is positive, or the reverse)
            // rolls at 210 per unit instead of 140, so reversals turn faster. Inputs within
            // ±0.0005 count as no input.
            if (((x > 0.0005f) && (this.transform.rotation.z > 0)) || ((x < -0.0005f) && (this.transform.rotation.z < 0)))
            {
                this.transform.Rotate(0, 0, -x * 210);
            }
            else if ((x > 0.0005f) || (x < -0.0005f))
            {
                this.transform.Rotate(0, 0, -x * 140);
            }
            else if (this.transform.rotation.z > 0.03f)
            {
                this.transform.Rotate(0, 0, -100 * Time.deltaTime);
            }
            else if (this.transform.rotation.z < -0.03f)
            {
                this.transform.Rotate(0, 0, 100 * Time.deltaTime);
            }
            else
            {
                rotation = this.transform.rotation;
                rotation.z = 0;
                this.transform.rotation = rotation;
            }

            rotation = this.transform.rotation;
            rotation.z = Mathf.Clamp(rotation.z, -0.3f, 0.3f);
            this.transform.rotation = rotation;
            position = this.transform.position;
            position.x = position.x + x * 36;
            this.transform.position = position;
            position = this.transform.position;
            position.x = Mathf.Clamp(position.x, -4f, 4f);
            this.transform.position = position;
            position = this.transform.position;
            position.y = position.y - y * 24;
            this.transform.position = position;
            position = this.transform.position;
            position.y = Mathf.Clamp(position.y, 1.5f, 5.5f);
            this.transform.position = position;
        }
        else
        {
            // Example: Horizontal at 1 with deltaTime 0.02 gives x = 0.02, which rolls −1.4
            // degrees and moves 0.2 in x. In this branch the snap-to-level band is ±0.07.
            x = ((Input.GetAxis("Horizontal") * Time.deltaTime));
            y = ((Input.GetAxis("Vertical") * Time.deltaTime));
            if (((x > 0) && (this.transform.rotation.z > 0)) || ((x < 0) && (this.transform.rotation.z < 0)))
            {
                this.transform.Rotate(0, 0, -x * 210);
            }
            else if (x != 0)
            {
                this.transform.Rotate(0, 0, -x * 70);
            }
            else if (this.transform.rotation.z > 0.07f)
            {
                this.transform.Rotate(0, 0, -100 * Time.deltaTime);
            }
            else if (this.transform.rotation.z < -0.07f)
            {
                this.transform.Rotate(0, 0, 100 * Time.deltaTime);
            }
            else
            {
                rotation = this.transform.rotation;
                rotation.z = 0;
                this.transform.rotation = rotation;
            }

            rotation = this.transform.rotation;
            rotation.z = Mathf.Clamp(rotation.z, -0.3f, 0.3f);
            this.transform.rotation = rotation;
            position = this.transform.position;
            position.x = position.x + x * 10;
            this.transform.position = position;
            position = this.transform.position;
            position.x = Mathf.Clamp(position.x, -4f, 4f);
            this.transform.position = position;
            position = this.transform.position;
            position.y = position.y + y * 5;
            this.transform.position = position;
            position = this.transform.position;
            position.y = Mathf.Clamp(position.y, 1.5f, 5.5f);
            this.transform.position = position;
        }
    }
}
