using UnityEngine;
using UnityEngine.UI;

public class CoinsUpdate : MonoBehaviour
{
    public Text TotalCoins;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    public void Update()
    {
        // Re-read each frame so the label tracks the saved total; a missing key reads 0.
        TotalCoins.text = PlayerPrefs.GetInt("BusTotalCoins").ToString();
    }
}
