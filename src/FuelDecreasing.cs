using UnityEngine;

public class FuelDecreasing : MonoBehaviour
{
    public GamePlayController GamePlayControllerScript;
    // Start is called before the first frame update
    void Start()
    {
        // First drain one second after start, then one unit every five seconds.
        InvokeRepeating("FuelConsumption", 1f, 5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FuelConsumption()
    {
        Debug.Log("Current Fuel Is " + GamePlayController.collectedCoinsCounts);

        GamePlayController.collectedCoinsCounts -= 1;

        // Zero or below ends the run.
        if (GamePlayController.collectedCoinsCounts <=0)
        {
            GamePlayControllerScript.FuelEnd();
        }
    }
}
