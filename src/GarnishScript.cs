/*
 * Runs the garnish step, where toppings and sprinkles are put on four donut plates. Start copies
 * the shape held in MainGameScript.UserShap onto the base of every plate and eat-plate, and fills
 * the topping panel with that shape's sprites. A trigger hit picks the current plate. The topping
 * and sprinkle handlers then draw the chosen sprite on child layers of both that plate and the
 * eat-plate at the same index, so the two stay alike. Update shows TapToEat once, the first frame
 * all four plates have a topping.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class GarnishScript : MonoBehaviour
{
    public MainGameScript mainScript;
    public GameObject TapToEat;
    /// <summary>
    /// Index into PLATE and eatPlate of the plate last entered by a trigger. It is 0 before any
    /// trigger and keeps its old value when the tag matches none of the four positions.
    /// </summary>
    int plateIndex;
    /// <summary>
    /// Read only in Start, so a later change to UserShap is not seen here; 0, 1 and 2 pick the
    /// Topping1/Sprinkle1, Topping2/Sprinkle2 and Topping3/Sprinkle3 sets.
    /// </summary>
    int shapeIndex;
    public UnityEngine.Sprite[] Shap_Donut;
    public UnityEngine.Sprite[] Topping1, Sprinkle1, Topping2, Sprinkle2, Topping3, Sprinkle3;
    public UnityEngine.GameObject[] PLATE,eatPlate,panelBAR;
    public UnityEngine.UI.Button CHuran;
    public UnityEngine.UI.Image[] panel1;
    /// <summary>
    /// Set to false the first time Update sees all four plates topped, so TapToEat is activated
    /// only once.
    /// </summary>
    bool NXT = true;
    void Start()
    {
        // MainGameScript.SHAP1_btn stores UserShap during the dough stage, so it must already be
        // set when this component first starts.
        shapeIndex = mainScript.UserShap;
        // Child 0 of each plate is the donut base; eatPlate is read with PLATE's indexes, so it
        // needs at least PLATE.Length entries.
        for (int i = 0; i < PLATE.Length; i++)
        {
            PLATE[i].transform.GetChild(0).GetComponent<Image>().sprite = Shap_Donut[shapeIndex];
            eatPlate[i].transform.GetChild(0).GetComponent<Image>().sprite = Shap_Donut[shapeIndex];
        }
        // Panel i gets sprite i of the shape's topping set, so each set must hold at least
        // panel1.Length sprites.
        switch (shapeIndex)
        {
            case 0:
                for (int i = 0; i < panel1.Length; i++)
                {
                    panel1[i].sprite = Topping1[i];
                }
                break;
            case 1:
                for (int i = 0; i < panel1.Length; i++)
                {
                    panel1[i].sprite = Topping2[i];
                }
                break;
            case 2:
                for (int i = 0; i < panel1.Length; i++)
                {
                    panel1[i].sprite = Topping3[i];
                }
                break;
        }
    }

    void Update()
    {
        // Only PLATE[0] to PLATE[3] are checked, whatever the array length; child 1 is the layer
        // Topping_BTN enables.
        if (PLATE[0].transform.GetChild(1).GetComponent<Image>().enabled &&
            PLATE[1].transform.GetChild(1).GetComponent<Image>().enabled &&
            PLATE[2].transform.GetChild(1).GetComponent<Image>().enabled &&
            PLATE[3].transform.GetChild(1).GetComponent<Image>().enabled && NXT)
        {
            NXT = false;
            TapToEat.SetActive(true);
        }
    }
    /// <summary>
    /// Tags DonutsPos1 to DonutsPos4 map to plates 0 to 3.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "DonutsPos1")
        {
            plateIndex = 0;
        }
        else if (col.tag == "DonutsPos2")
        {
            plateIndex = 1;
        }
        else if (col.tag == "DonutsPos3")
        {
            plateIndex = 2;
        }
        else if (col.tag == "DonutsPos4")
        {
            plateIndex = 3;
        }
        // A plate that already has a topping enables CHuran; a bare one disables it and hides
        // panelBAR[1].
        if (PLATE[plateIndex].transform.GetChild(1).GetComponent<Image>().enabled)
        {
            CHuran.interactable = true;
        }
        else
        {
            panelBAR[1].SetActive(false);
            CHuran.interactable = false;
        }
    }
    /// <summary>
    /// chk indexes the current shape's topping set; for example with shapeIndex 2 and chk 1,
    /// Topping3[1] goes on child 1 of both plates at plateIndex. Only the PLATE layer plays its
    /// Animation.
    /// </summary>
    public void Topping_BTN(int chk)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().JUiceDrop();
        CHuran.interactable = true;
        GameObject ma = PLATE[plateIndex].transform.GetChild(1).gameObject;
        GameObject ea = eatPlate[plateIndex].transform.GetChild(1).gameObject;
        switch (shapeIndex)
        {
            case 0:
                ma.GetComponent<Image>().sprite = Topping1[chk];
                ea.GetComponent<Image>().sprite = Topping1[chk];
                break;
            case 1:
                ma.GetComponent<Image>().sprite = Topping2[chk];
                ea.GetComponent<Image>().sprite = Topping2[chk];
                break;
            case 2:
                ma.GetComponent<Image>().sprite = Topping3[chk];
                ea.GetComponent<Image>().sprite = Topping3[chk];
                break;
        }
        // The Images are enabled after the sprite is set so each layer first shows with its new
        // sprite; enabling the PLATE one also counts the plate in Update's check.
        ma.GetComponent<Image>().enabled = true;
        ea.GetComponent<Image>().enabled = true;
        ma.GetComponent<Animation>().Play();
    }
    /// <summary>
    /// The sprinkle layer depends on the shape: shapes 0 and 2 use child 2, shape 1 uses child 3.
    /// Unlike Topping_BTN, this touches neither CHuran nor the layer Update checks.
    /// </summary>
    public void Sprinkle_BTN(int chk)
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().JUiceDrop();
        switch (shapeIndex)
        {
            case 0:
                // ma and ea declared here are scoped to the whole switch block, so cases 1 and 2
                // assign them without declaring them again.
                GameObject ma = PLATE[plateIndex].transform.GetChild(2).gameObject;
                ma.GetComponent<Image>().sprite = Sprinkle1[chk];
                ma.GetComponent<Image>().enabled = true;
                ma.GetComponent<Animation>().Play();
                GameObject ea = eatPlate[plateIndex].transform.GetChild(2).gameObject;
                ea.GetComponent<Image>().sprite = Sprinkle1[chk];
                ea.GetComponent<Image>().enabled = true;
                break;
            case 1:
                ma = PLATE[plateIndex].transform.GetChild(3).gameObject;
                ma.GetComponent<Image>().sprite = Sprinkle2[chk];
                ma.GetComponent<Image>().enabled = true;
                ma.GetComponent<Animation>().Play();
                ea = eatPlate[plateIndex].transform.GetChild(3).gameObject;
                ea.GetComponent<Image>().sprite = Sprinkle2[chk];
                ea.GetComponent<Image>().enabled = true;
                break;
            case 2:
                ma = PLATE[plateIndex].transform.GetChild(2).gameObject;
                ma.GetComponent<Image>().sprite = Sprinkle3[chk];
                ma.GetComponent<Image>().enabled = true;
                ma.GetComponent<Animation>().Play();
                ea = eatPlate[plateIndex].transform.GetChild(2).gameObject;
                ea.GetComponent<Image>().sprite = Sprinkle3[chk];
                ea.GetComponent<Image>().enabled = true;
                break;
        }
    }
    /// <summary>
    /// Shows one of the two panels and hides the other; any value other than 0 or 1 changes
    /// nothing.
    /// </summary>
    public void PanelBAR_BTN(int panel)
    {
        switch (panel)
        {
            case 0:
                panelBAR[0].SetActive(true);
                panelBAR[1].SetActive(false);
                break;
            case 1:
                panelBAR[1].SetActive(true);
                panelBAR[0].SetActive(false);
                break;
        }
    }
}
