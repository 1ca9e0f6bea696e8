// Stand-in for Unity Ads: it plays no ad. Ads are ready once Initialize was given a game id, and
// Show reports Finished when they are ready, Failed when not.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready;

        public static void Initialize(string gameId) => ready = !string.IsNullOrEmpty(gameId);

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions showOptions) =>
            showOptions.resultCallback?.Invoke(ready ? ShowResult.Finished : ShowResult.Failed);
    }
}
