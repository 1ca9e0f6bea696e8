/*
 * Each frame picks one of three color bands from the scrollbar position, tints every background
 * image, sets the matching train sprite, and keeps the color in a static field that ColorChanger
 * applies in its Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorManager : MonoBehaviour
{
    public Image trainIcon;
    public Sprite[] trainICONS;
    public Scrollbar mScrollbar;
    public Image[] BGs;
    public Color first;
    public Color second;
    public Color third;
    public float valueOne;
    public float valueTwo;
    public float valueThree;
    /// <summary>
    /// Stays red until Update first matches a band.
    /// </summary>
    public static Color selectedColor = Color.red;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // With valueOne 0, valueTwo 0.33 and valueThree 0.66, a value of 0.5 selects second; below
        // valueOne nothing changes.
        if (mScrollbar.value >= valueOne && mScrollbar.value <valueTwo)
        {
            colorChangeNow(first);
            trainIcon.sprite = trainICONS[0];
        }
        else if (mScrollbar.value >= valueTwo && mScrollbar.value < valueThree)
        {
            colorChangeNow(second);
            trainIcon.sprite = trainICONS[1];
        }
        else if (mScrollbar.value >= valueThree)
        {
            colorChangeNow(third);
            trainIcon.sprite = trainICONS[2];
        }
        
    }

    void colorChangeNow(Color newColor)
    {
        for (int i= 0; i< BGs.Length; i++)
        {
            BGs[i].color = newColor;
        }

        selectedColor = newColor;
    }
}
