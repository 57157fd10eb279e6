/*
 * Runs the final step's treasure chest: once its health reaches zero, it plays a one-time opening
 * sequence and awards diamonds through InGameUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Treasure : MonoBehaviour
{
    public int TreasureHealth;
    bool Complete = false;
    public int DiamondToEarn;
    public GameObject DiamondObj, DiamondObj2,TrunkDoor;

    void Start()
    {
        DiamondObj.SetActive(false);
        DiamondObj2.SetActive(true);
    }

    void Update()
    {
        // Complete makes the sequence start once, even though health stays at or below zero.
        if ((!Complete) && TreasureHealth <= 0)
        {
            Complete = true;
            StartCoroutine(FinalAct());
        }
    }
    /// <summary>
    /// Whitens the last ring, lifts and drops the chest, opens its door and turns it to face the
    /// player; a Slerp factor of 1 gives newRot outright. It then swaps the diamond objects, shows
    /// confetti and awards 1 or 2 diamonds with isOver set, which leads to the win panel.
    /// </summary>
    IEnumerator FinalAct()
    {
        Material ringMaterial = FindObjectOfType<LevelScript>().ringMaterials[FindObjectOfType<LevelScript>().ringMaterials.Length - 1].material;
        ringMaterial.color = Color.white;
        LeanTween.moveLocalY(gameObject, transform.localPosition.y + 10, 1f);
        yield return new WaitForSeconds(1f);
        LeanTween.moveLocalY(gameObject, transform.localPosition.y - 10, .2f).setEaseInQuad();
        yield return new WaitForSeconds(.2f);
        transform.parent = null;
        LeanTween.rotateX(TrunkDoor, transform.localEulerAngles.x - 90, 1f);
        Quaternion newRot = Quaternion.LookRotation(FindObjectOfType<PlayerController>().transform.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, newRot, 1f);
        yield return new WaitForSeconds(1);
        DiamondObj.SetActive(true);
        DiamondObj2.SetActive(false);
        FindObjectOfType<LevelScript>().ConfetiEffect.SetActive(true);
       
        yield return new WaitForSeconds(2f);
        FindObjectOfType<InGameUI>().AddDiamond(Random.Range(1, 3),true);
    }
}
