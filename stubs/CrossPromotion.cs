// Stand-in for the game's cross-promotion service: no network. It only says whether its icon would show.
using UnityEngine;

public class CrossPromotion : MonoBehaviour
{
    public void showCPIcon()
    {
        Engine.log.WriteLine("cross-promotion: icon shown");
    }

    public void hideCPIcon()
    {
        Engine.log.WriteLine("cross-promotion: icon hidden");
    }
}
