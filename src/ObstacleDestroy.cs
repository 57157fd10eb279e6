/*
 * Breaks an obstacle visually: it detaches from its parent, switches its materials to the
 * manager's shader, doubles in size, fades and is destroyed after half a second.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class ObstacleDestroy : MonoBehaviour
{
    private void OnEnable()
    {
        transform.parent = null;
        foreach (var item in GetComponent<MeshRenderer>().materials)
        {
            item.shader = TankGameManager._gameManager.TochangeShader;
        }
         
    }
    IEnumerator Start()
    {

        GetComponent<Collider>().enabled = false;

        LeanTween.scale(gameObject, transform.localScale * 2, 0.5f);
        LeanTween.alpha(gameObject, 0, .3f);
        yield return new WaitForSeconds(.5f);
        Destroy(gameObject);
    }
}
