using UnityEngine;
using GoogleMobileAds.Api;

public class AdScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        showBannerAd();
    }

    void showBannerAd()
    {
        string adId = "ca-app-pub-XXXXXXXXXXXXXXXX/NNNNNNNNNN";

        AdRequest request = new AdRequest.Builder().Build();

        // The banner is built and requested once, when this object starts; the reference is not
        // kept.
        BannerView bannerView = new BannerView(adId, AdSize.SmartBanner, AdPosition.Top);

        bannerView.LoadAd(request);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
