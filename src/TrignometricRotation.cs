/*
 * Swings each local Euler angle around its starting value as a sine wave, with AngleLimit as
 * amplitude and RotationFrequency as angular speed in radians per second.
 */
using UnityEngine;

public class TrignometricRotation : MonoBehaviour
{
    public Vector3 AngleLimit;
    public Vector3 RotationFrequency;

    private Vector3 FinalRotation;
    private Vector3 StartRotation;

    void Start()
    {
        // store the start rotation
        StartRotation = transform.localEulerAngles;
    }

    void Update()
    {
        // store rotation
        FinalRotation.x = StartRotation.x + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.x) * AngleLimit.x;
        // With AngleLimit.y 30 and frequency 2, Y swings 30 degrees each way with a period of
        // about 3.14 seconds.
        FinalRotation.y = StartRotation.y + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.y) * AngleLimit.y;
        FinalRotation.z = StartRotation.z + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.z) * AngleLimit.z;
        // transform rotation
        transform.localEulerAngles = new Vector3(FinalRotation.x, FinalRotation.y, FinalRotation.z);
    }
}
