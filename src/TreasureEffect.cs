/*
 * Plays a pickup effect: the object doubles in size and rises 3 units over half a second while
 * each listed mesh fades, then it is destroyed.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TreasureEffect : MonoBehaviour
{
    public GameObject[] meshesh;
    IEnumerator Start()
    {
        LeanTween.scale(gameObject, transform.localScale *2, 0.5f);
        LeanTween.moveLocalY(gameObject, transform.localPosition.y + 3, 0.5f);
        foreach (var item in meshesh)
        {
            LeanTween.alpha(item, 0, .3f);

        }
        yield return new WaitForSeconds(.5f);
        Destroy(gameObject);
    }
}
