/*
 * Moves the player along the level's waypoints two at a time and turns it toward its current
 * target. Move waits the given delay, then tweens the player to two consecutive waypoints for one
 * second each. It then marks the step reached, clears PlayerController.IsMoving and advances
 * CurrentStep.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class MovePlayer : MonoBehaviour
{
    public float damping = 6.0f;
    public int Index = 0;

    public Transform[] Pos;

      void Start()
    {
        Pos = FindObjectOfType<LevelScript>().Positions;
       
    }
    public IEnumerator Move(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (Index < FindObjectOfType<MovePlayer>().Pos.Length)
        {
            TankGameManager._gameManager.CanFire = false;
            // After the first step, Index first skips the waypoint reached last time: with
            // CurrentStep 1 and Index 1, the hops go to Pos[2], then Pos[3].
            if (TankGameManager._gameManager.CurrentStep > 0)
            {
                Index += 1;
            }
            LeanTween.move(gameObject, Pos[Index].position, 1f);

            yield return new WaitForSeconds(1f);
            Index += 1;
            LeanTween.move(gameObject, Pos[Index].position, 1f);

            yield return new WaitForSeconds(1f);
            FindObjectOfType<LevelScript>().ReachedNext = true;
            GetComponent<PlayerController>().IsMoving=false;
            TankGameManager._gameManager.CurrentStep += 1;
        }
      
    }
    private void LateUpdate()
    {
        if (GetComponent<PlayerController>().IsMoving &&!FindObjectOfType<TankGameManager>().CanFire)
        {

            var lookPos = Pos[Index].position - transform.position;
            var rotation = Quaternion.LookRotation(lookPos);
            // At 60 fps with damping 6, each frame covers about a tenth of the remaining angle.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
        }
    }
}
