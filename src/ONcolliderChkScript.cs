/*
 * Runs both the mixing bowl (tagged "bowl") and the four donut slots (DonutsPos1 to DonutsPos4);
 * its own tag decides which hits count. At the bowl, each ingredient that lands plays a sound and
 * an animation, and it can no longer be dragged. W8 then waits and makes the next ingredient
 * draggable, in the order wheat, sugar, plate, egg. After the egg, the first machine button is
 * enabled. At a slot, a dropped donut is destroyed, the slot shows its own image and
 * MainGameScript.NXttoFrt is told.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ONcolliderChkScript : MonoBehaviour
{
    public GameObject MAIN_Donut, sugar, plate_Rack, Egg, Bowl_EGG, FIRSTmachine;
    public GameObject[] HAND;
    void Start()
    {
        // On the bowl, HAND[0] points at the wheat from the start.
        if (tag == "bowl")
        {
            HAND[0].SetActive(true);
            HAND[0].GetComponent<Animation>().Play("WheatAnimation");
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // The tag "Wheat " ends with a space and must match the scene tag exactly.
        if (col.tag == "Wheat " && tag == "bowl")
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().SODA_coillider();

            HAND[0].SetActive(false);
            // With its BoxCollider2D and DragingScript gone, the item cannot hit the bowl again or
            // be dragged away.
            Destroy(col.GetComponent<BoxCollider2D>());
            Destroy(col.GetComponent<DragingScript>());
            MAIN_Donut.GetComponent<Animation>().Play("WheatAnimation");
            StartCoroutine(W8(1));
        }
        else if (col.tag == "sugar" && tag == "bowl")
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().SODA_coillider();

            HAND[0].SetActive(false);
            Destroy(col.GetComponent<BoxCollider2D>());
            Destroy(col.GetComponent<DragingScript>());
            MAIN_Donut.GetComponent<Animation>().Play("SugarAnimation");
            StartCoroutine(W8(2));
        }
        else if (col.tag == "plate" && tag == "bowl")
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().chamcha_COl();
            HAND[0].SetActive(false);
            Destroy(col.GetComponent<BoxCollider2D>());
            Destroy(col.GetComponent<DragingScript>());
            MAIN_Donut.GetComponent<Animation>().Play("CheezAnimation");
            StartCoroutine(W8(3));
        }
        else if (col.tag == "Egg" && tag == "bowl")
        {
            // The egg object itself is destroyed and Bowl_EGG shown in its place; W8(4) hides it
            // again after 2 s.
            GameObject.Find("SoundManager").GetComponent<SoundManager>().EggCrack_EAT();
            HAND[0].SetActive(false);
            Destroy(col.gameObject);
            Bowl_EGG.SetActive(true);
            StartCoroutine(W8(4));
        }
        else if (col.tag == "DonutsRound" && tag == "DonutsPos1")
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Donuts();
            HAND[3].SetActive(false);
            HAND[1].GetComponent<Animation>().Play("makingAnimation");
            Destroy(col.gameObject);
            // Destroying the slot's CircleCollider2D stops new donut hits through that collider.
            Destroy(GetComponent<CircleCollider2D>());
            GetComponent<Image>().enabled = true;
            GameObject.Find("mainGAMEmanager").GetComponent<MainGameScript>().NXttoFrt();
        }
        else if (col.tag == "DonutsRound" && tag == "DonutsPos2")
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Donuts();
            HAND[3].SetActive(false);
            HAND[1].GetComponent<Animation>().Play("makingAnimation");
            Destroy(col.gameObject);
            Destroy(GetComponent<CircleCollider2D>());
            GetComponent<Image>().enabled = true;
            GameObject.Find("mainGAMEmanager").GetComponent<MainGameScript>().NXttoFrt();
        }
        else if (col.tag == "DonutsRound" && tag == "DonutsPos3")
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Donuts();
            HAND[3].SetActive(false);
            HAND[1].GetComponent<Animation>().Play("makingAnimation");
            Destroy(col.gameObject);
            Destroy(GetComponent<CircleCollider2D>());
            GetComponent<Image>().enabled = true;
            GameObject.Find("mainGAMEmanager").GetComponent<MainGameScript>().NXttoFrt();
        }
        else if (col.tag == "DonutsRound" && tag == "DonutsPos4")
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Donuts();
            HAND[3].SetActive(false);
            HAND[1].GetComponent<Animation>().Play("makingAnimation");
            Destroy(col.gameObject);
            Destroy(GetComponent<CircleCollider2D>());
            GetComponent<Image>().enabled = true;
            GameObject.Find("mainGAMEmanager").GetComponent<MainGameScript>().NXttoFrt();
        }
    }
    /// <summary>
    /// HAND[1] is shown with BOWLAnimation for every step, before the wait.
    /// </summary>
    IEnumerator W8(int step)
    {
        HAND[1].SetActive(true);
        HAND[1].GetComponent<Animation>().Play("BOWLAnimation");
        switch (step)
        {
            case 1:
                // The waits are 1, 1.1, 1.7 and 2 s for steps 1 to 4.
                yield return new WaitForSeconds(1f);
                sugar.AddComponent<DragingScript>();
                HAND[0].SetActive(true);
                HAND[0].GetComponent<Animation>().Play("SweetAnimation");
                break;
            case 2:
                yield return new WaitForSeconds(1.1f);
                plate_Rack.AddComponent<DragingScript>();
                HAND[0].SetActive(true);
                HAND[0].GetComponent<Animation>().Play("cheezAnimation");
                break;
            case 3:
                yield return new WaitForSeconds(1.7f);
                Egg.AddComponent<DragingScript>();
                HAND[0].SetActive(true);
                HAND[0].GetComponent<Animation>().Play("EggAnimation");
                break;
            case 4:
                yield return new WaitForSeconds(2f);
                Bowl_EGG.SetActive(false);
                // FIRSTmachine needs a Button component, which becomes usable only once all four
                // ingredients are in the bowl.
                FIRSTmachine.GetComponent<Button>().interactable = true;
                HAND[2].SetActive(true);
                HAND[2].GetComponent<Animation>().Play("BOARDAnimation");
                break;
        }
    }
}
