/*
 * Runs the donut-making scene as a chain of stages: dough (MAIN_Donut), frying (MAIN_FRY), Garnish
 * and EatUP. Button handlers play animations and start W8 with a step number. W8 waits and then
 * either shows the next HAND object or swaps one stage for the next behind FADE.
 * ONcolliderChkScript reports each donut landing through NXttoFrt. The fourth call moves play to
 * frying and the eighth re-enables the stove. UserShap keeps the chosen shape, which GarnishScript
 * reads later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainGameScript : MonoBehaviour
{
    /// <summary>
    /// W8 steps 4, 5 and 6 each turn one stage root off and the next one on.
    /// </summary>
    public GameObject MAIN_Donut, MAIN_FRY, Garnish, EatUP, PAN, fire, FADE, Bubbles, TrayOF1stSeen, Pause_panel, BTNBOX, loding_MAin, more_BTNBOX, REPLY_BTNbox, Music_BTNBOX;
    /// <summary>
    /// HAND objects are shown, hidden and animated by index; every machine, shape and stove press
    /// hides HAND[2] first.
    /// </summary>
    public GameObject[] TRAY_FRT_child, HAND;
    /// <summary>
    /// Starts at 1, so the fourth call to NXttoFrt brings it to 5, when all four donuts are on the
    /// tray, and the eighth to 9, when all four are in the oil.
    /// </summary>
    int placedCount = 1;
    public Button STOVEBTN;
    /// <summary>
    /// Stove_chk stays true until the first STOVE_BTN press. MusicChk starts true, so the first
    /// Music_BTN press turns the music off.
    /// </summary>
    bool Stove_chk = true, MusicChk = true;
    /// <summary>
    /// Donut_shaps is indexed by shape 0 to 2; Music[0] is shown while music is off and Music[1]
    /// while it is on.
    /// </summary>
    public Sprite[] Donut_shaps, Music;
    public int UserShap;
    void Start()
    {
        StartCoroutine(Start_W8());
    }
    IEnumerator Start_W8()
    {
        // The loading screen stays up for 3.3 s before the dough stage and its buttons appear.
        yield return new WaitForSeconds(3.3f);
        loding_MAin.SetActive(false);
        MAIN_Donut.SetActive(true);
        BTNBOX.SetActive(true);
    }
    void Update()
    {
        // Unlike the menu, the back key here loads scene 0 at once, with no confirmation popup.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
            GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
            SceneManager.LoadScene(0);
        }
    }
    /// <summary>
    /// Worked count: the four tray landings take placedCount from 1 through 2, 3 and 4 to 5, which
    /// starts W8(4). The four oil landings take it through 6, 7 and 8 to 9.
    /// </summary>
    public void NXttoFrt()
    {
        placedCount++;
        // Exactly 5 matches only once, so the move to frying is not started twice; the donuts put
        // into the oil pass 5 and bring it to 9, when the stove can be turned off.
        if (placedCount == 5)
        {
            StartCoroutine(W8(4));
        }
        else if (placedCount == 9)
        {
            STOVEBTN.interactable = true;
        }
    }
    /// <summary>
    /// W8(6) swaps Garnish for EatUP and replaces more_BTNBOX with REPLY_BTNbox.
    /// </summary>
    public void EatUpEat_btn()
    {
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        StartCoroutine(W8(6));
    }

    /// <summary>
    /// Both machine presses play a MAIN_Donut clip and queue a step: machine 1 shows HAND[2] again
    /// after 1.4 s, machine 2 shows HAND[0] after 4 s.
    /// </summary>
    public void machnine1_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().JUICER_sound();
        HAND[2].SetActive(false);
        MAIN_Donut.GetComponent<Animation>().Play("1stMACHNIEAnimation");
        StartCoroutine(W8(1));
    }
    public void machnine2_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().JUICER_sound();
        HAND[2].SetActive(false);
        MAIN_Donut.GetComponent<Animation>().Play("2ndMACHNIEAnimation");
        StartCoroutine(W8(2));
    }
    /// <summary>
    /// shape 0, 1 or 2 picks the round, triangle or square clip. Any value is still stored in
    /// UserShap and used to index Donut_shaps.
    /// </summary>
    public void SHAP1_btn(int shape)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
        UserShap = shape;
        HAND[2].SetActive(false);
        switch (shape)
        {
            case 0:
                MAIN_Donut.GetComponent<Animation>().Play("Donuts_round_BTNAnimation");
                break;
            case 1:
                MAIN_Donut.GetComponent<Animation>().Play("Donuts_Triangle_BTNAnimation");
                break;
            case 2:
                MAIN_Donut.GetComponent<Animation>().Play("Donuts_Square_BTNAnimation");
                break;
        }
        // Every tray child and every TRAY_FRT_child gets the chosen shape's sprite, so the tray
        // and fry-stage donuts match the choice.
        for (int i = 0; i < TrayOF1stSeen.transform.childCount; i++)
        {
            TrayOF1stSeen.transform.GetChild(i).GetComponent<Image>().sprite = Donut_shaps[shape];
        }
        foreach (GameObject target in TRAY_FRT_child)
        {
            target.GetComponent<Image>().sprite = Donut_shaps[shape];
        }
        StartCoroutine(W8(3));
    }
    /// <summary>
    /// Steps 1 to 3 wait, show a HAND and play clips. Steps 4 to 6 show FADE, swap stages after 0.5
    /// s and hide FADE 0.5 s later; for example, step 5 takes 0.8 + 0.5 + 0.5 = 1.8 s. Other values
    /// end at once.
    /// </summary>
    IEnumerator W8(int step)
    {
        switch (step)
        {
            case 1:
                yield return new WaitForSeconds(1.4f);
                HAND[2].SetActive(true);
                HAND[2].GetComponent<Animation>().Play("PIpe_BTNAnimation");
                HAND[1].GetComponent<Animation>().Play("BOWLAnimation");
                break;
            case 2:
                yield return new WaitForSeconds(4f);
                HAND[0].SetActive(true);
                HAND[0].GetComponent<Animation>().Play("ROLINGPINAnimation");
                HAND[1].GetComponent<Animation>().Play("PIPEBTNAnimation");
                break;
            case 3:
                yield return new WaitForSeconds(1f);
                HAND[3].SetActive(true);
                HAND[3].GetComponent<Animation>().Play("pickUPAnimation");
                HAND[1].GetComponent<Animation>().Play("makingAnimation");
                break;
            case 4:
                yield return new WaitForSeconds(.5f);
                FADE.SetActive(true);
                yield return new WaitForSeconds(.5f);
                MAIN_Donut.SetActive(false);
                MAIN_FRY.SetActive(true);
                yield return new WaitForSeconds(.5f);
                FADE.SetActive(false);
                break;
            case 5:
                yield return new WaitForSeconds(.8f);
                FADE.SetActive(true);
                yield return new WaitForSeconds(.5f);
                MAIN_FRY.SetActive(false);
                Garnish.SetActive(true);
                yield return new WaitForSeconds(.5f);
                FADE.SetActive(false);
                break;
            case 6:
                yield return new WaitForSeconds(.5f);
                FADE.SetActive(true);
                yield return new WaitForSeconds(.5f);
                Garnish.SetActive(false);
                EatUP.SetActive(true);
                more_BTNBOX.SetActive(false);
                REPLY_BTNbox.SetActive(true);
                yield return new WaitForSeconds(.5f);
                FADE.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// The first press lights the stove and makes the tray donuts draggable. The second press turns
    /// it off and moves on to garnish. The button is disabled on both paths; NXttoFrt enables it
    /// again once the four donuts are in the oil.
    /// </summary>
    public void STOVE_BTN()
    {
        HAND[2].SetActive(false);
        if (Stove_chk)
        {
            //fire sound
            GameObject.Find("SoundManager").GetComponent<SoundManager>().fire();
            // Cleared before anything else, so the next press takes the turn-off path.
            Stove_chk = false;
            Bubbles.SetActive(true);
            STOVEBTN.interactable = false;
            PAN.transform.GetChild(0).GetComponent<Image>().enabled = true;
            PAN.transform.GetChild(1).GetComponent<Image>().enabled = true;
            fire.SetActive(true);
            MAIN_FRY.GetComponent<Animation>().Play("fireAnimation");
            // Every tray donut gets a DragingScript on this press.
            foreach (GameObject target in TRAY_FRT_child)
            {
                target.AddComponent<DragingScript>();
            }
            HAND[3].SetActive(true);
            HAND[3].GetComponent<Animation>().Play("DonutsToOilAnimation");
        }
        else
        {
            STOVEBTN.interactable = false;
            PAN.transform.GetChild(0).GetComponent<Image>().enabled = false;
            PAN.transform.GetChild(1).GetComponent<Image>().enabled = false;
            fire.SetActive(false);
            MAIN_FRY.GetComponent<Animation>().Stop("fireAnimation");
            // After 0.8 s, W8(5) fades from frying to the Garnish stage.
            StartCoroutine(W8(5));
        }
    }

    /// <summary>
    /// HOME and Menu_BTN load scene 0, and Replay_BTN reloads scene 1; loading a scene builds this
    /// component again, so placedCount and the flags start over.
    /// </summary>
    public void HOME()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        SceneManager.LoadScene(0);
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }
    public void More()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showMoreApps();
    }

    /// <summary>
    /// Only the panel is shown and Time.timeScale is left as it is, so W8 waits and animations keep
    /// running behind it.
    /// </summary>
    public void Pause_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        Pause_panel.SetActive(true);
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }
    public void Resume_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        Pause_panel.SetActive(false);
    }
    public void Replay_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        SceneManager.LoadScene(1);
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }
    public void Menu_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        SceneManager.LoadScene(0);
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }
    /// <summary>
    /// The music is turned on and off by enabling the AudioSource, not by its volume, so
    /// MAINMenuScript's volume setting does not undo it.
    /// </summary>
    public void Music_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        if (MusicChk)
        {
            MusicChk = false;
            Music_BTNBOX.GetComponent<Image>().sprite = Music[0];
            GameObject.Find("MusicManager").GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            MusicChk = true;
            Music_BTNBOX.GetComponent<Image>().sprite = Music[1];
            GameObject.Find("MusicManager").GetComponent<AudioSource>().enabled = true;
        }
    }
}
