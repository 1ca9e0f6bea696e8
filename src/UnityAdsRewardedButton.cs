/*
 * Draws an immediate-mode button on every GUI pass whose label shows whether an ad for zoneId is
 * ready, and on click asks AdInitializer to show an incentivized ad, logging when its callback
 * reports success.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsRewardedButton : MonoBehaviour
{
    public string zoneId;
    private static System.Action<bool> go;

    public int rewardQty = 250;


    void Start()
    {
    }

    void OnGUI()
    {
        // An empty id is passed on as null.
        if (string.IsNullOrEmpty(zoneId))
        {
            zoneId = null;
        }
			

        Rect buttonRect = new Rect(10, 10, 250, 200);

        string adText = Advertisement.IsReady(zoneId) ? "Show Ad" : "Waiting...";

        if (GUI.Button(buttonRect, adText))
        {
            AdInitializer.ShowUnityAdIncentivized((bool result) => {
                if (result) {
                            
                    Debug.Log("Incentivize User");
                }
                else
                {
                }

            });
        }

    }
}
