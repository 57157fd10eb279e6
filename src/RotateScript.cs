/*
 * Spins an object by Speed in degrees per second, in a mode chosen in the inspector: continuous,
 * alternating random spin and pause, or a Y speed rerolled each second.
 */
using UnityEngine;

/// <summary>
/// SineRoation does nothing here, and randdomSpeed turns at a Y speed picked anew each second.
/// </summary>
public enum RoataionType { JustRotation, RotateAndStop, SineRoation, randdomSpeed }
public class RotateScript : MonoBehaviour
{
    public RoataionType Type;
    public Vector3 Speed;
    bool  Rot;
    void Start()
    {
        switch (Type)
        {
            case RoataionType.JustRotation:
                break;
            case RoataionType.RotateAndStop:
                Rot = true;
                // Stop and Play schedule each other by method name, each after 0 to 2 seconds, so
                // the spin toggles forever; renaming either method breaks the chain without a
                // compile error.
                Invoke("Stop", Random.Range(0f, 2f));
                break;
            case RoataionType.SineRoation:
                break;
            case RoataionType.randdomSpeed:
                // Until the first call one second in, the inspector Speed is used.
                InvokeRepeating("Rand", 1, 1);
                break;
            default:
                break;
        }
    }
    void Rand()
    {
        // Integer Random.Range excludes the maximum, giving 20 to 79 degrees per second; X and Z
        // become zero.
        Speed = new Vector3(0,Random.Range(20, 80),0);
    }
    void Update()
    {
      
        switch (Type)
        {
            case RoataionType.JustRotation:
            case RoataionType.randdomSpeed:
                transform.Rotate(Time.deltaTime * Speed.x, Time.deltaTime * Speed.y, Time.deltaTime * Speed.z);
                break;
            case RoataionType.RotateAndStop:
                if (Rot)
                {
                    transform.Rotate(Time.deltaTime * Speed.x, Time.deltaTime * Speed.y, Time.deltaTime * Speed.z);
                }
                break;
            case RoataionType.SineRoation:
                break;
            default:
                break;
        }
    }
    void Stop()
    {
        Rot = false;
       
        Invoke("Play", Random.Range(0f, 2f));
    }
    void Play()
    {
        Rot = true;
      
        Invoke("Stop", Random.Range(0f, 2f));
    }
    
}
