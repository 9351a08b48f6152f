using UnityEngine;

/// <summary>
/// Shows the popup that asks whether to quit the game.
/// </summary>
public class PopUpManager : MonoBehaviour
{
    public GameObject QuitPopup;

    public void displayApplicationQuitPopup()
    {
        QuitPopup.SetActive(true);
    }
}
