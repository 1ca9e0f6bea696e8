using UnityEngine;

/// <summary>
/// The run's state: fuel, the bus's lane and the pause between lane changes.
/// </summary>
public class GamePlayController : MonoBehaviour
{
    // The fuel that FuelDecreasing drains; a run starts with 10.
    public static int collectedCoinsCounts = 10;
    // Current lane: 0 left, 1 middle, 2 right.
    public static int SWIPE_POS = 1;
    public static bool isMovedOnce;

    // Ends the run: nothing timed runs any more.
    public void FuelEnd()
    {
        Debug.Log("Fuel ran out");
        Time.timeScale = 0;
    }
}
