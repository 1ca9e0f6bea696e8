using UnityEngine;
using UnityEngine.Advertisements;

public class AdInitializer : MonoBehaviour
{
    public string gameId;

    void Start()
    {
        Advertisement.Initialize(gameId);
    }

    /// <summary>
    /// Shows the rewarded ad; callback gets true only when it was watched to the end.
    /// </summary>
    public static void ShowUnityAdIncentivized(System.Action<bool> callback)
    {
        var options = new ShowOptions();
        options.resultCallback = result => callback(result == ShowResult.Finished);
        Advertisement.Show("rewardedVideo", options);
    }
}
