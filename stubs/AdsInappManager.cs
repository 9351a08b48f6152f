// Stand-in for the game's ad and store-page service: no ad network and no network at all. It only
// says what it would show, hide or open.
using UnityEngine;

public class AdsInappManager : MonoBehaviour
{
    public void showBannerAd()
    {
        Engine.log.WriteLine("ad: banner shown");
    }

    public void hideBannerAd()
    {
        Engine.log.WriteLine("ad: banner hidden");
    }

    public void showInterstitialAd()
    {
        Engine.log.WriteLine("ad: interstitial shown");
    }

    public void ShowPrivacyPolicy()
    {
        Engine.log.WriteLine("page: privacy policy opened");
    }

    public void showRateUs()
    {
        Engine.log.WriteLine("page: rate us opened");
    }

    public void showMoreApps()
    {
        Engine.log.WriteLine("page: more apps opened");
    }
}
