using UnityEngine;
using UnityEngine.Advertisements;

// Shows the menu's interstitial ads. One instance, set when the scene wakes.
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ExitNoAdds()
    {
        Advertisement.Show();
    }

    public void BackButtonAdds()
    {
        Advertisement.Show();
    }
}
