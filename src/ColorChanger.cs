using UnityEngine;
using UnityEngine.UI;

public class ColorChanger : MonoBehaviour
{
    public Image[] BGs;

    // Start is called before the first frame update
    void Start()
    {
        // Applies the static colour last picked in ColorManager, red until one is picked.
        colorChangeNow(ColorManager.selectedColor) ;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void colorChangeNow(Color newColor)
    {
        for (int i = 0; i < BGs.Length; i++)
        {
            BGs[i].color = newColor;
        }
    }
}
