using UnityEngine;

public class TankRoself : MonoBehaviour
{
    public int speed;
    // Update is called once per frame
    void Update()
    {
        // Speed is degrees per second around Y. A negative value spins the other way.
        transform.Rotate(0f, speed * Time.deltaTime, 0f);
    }
}
