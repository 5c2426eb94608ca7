/*
 * Debug button: a click stores the ads-disabled preference and tells the ads controller to disable
 * ads.
 */
using UnityEngine;
using UnityEngine.UI;

public class DBG_DisableAds : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() => 
        {
            MyPlayerPrefs.SetAdsDisabled();
            AdsController.Instance.DisableAds();
        });
    }

    void Update()
    {}
}
