/*
 * Runs the main menu scene. Start turns the music back to full volume and shows the banner ad and
 * cross-promotion icon. Each button plays a sound and then asks AdsInappManager to show a page or
 * an ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MAINMenuScript : MonoBehaviour
{
    void Start()
    {
        // Play_BTN lowers this to 0.2 before the game scene loads; this puts it back to 1 when the
        // menu opens again.
        GameObject.Find("MusicManager").GetComponent<AudioSource>().volume = 1f;
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showBannerAd();
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();

    }

    void Update()
    {
        // Unity reports the Android back button as Escape; here it opens a quit popup rather than
        // leaving at once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
            GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
            GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().displayApplicationQuitPopup();
        }
    }
    /// <summary>
    /// SceneManager.LoadScene takes effect at the next frame, so the calls after it still run in
    /// this one.
    /// </summary>
    public void Play_BTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
        GameObject.Find("MusicManager").GetComponent<AudioSource>().volume = .2f;
        SceneManager.LoadScene(1);
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().hideBannerAd();
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon();
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }
    public void Privacy_Policy()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().ShowPrivacyPolicy();
    }
    public void Rate()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showRateUs();
    }
    public void More()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().levelSlection();
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showMoreApps();
    }
}
