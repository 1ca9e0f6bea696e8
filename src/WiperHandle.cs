/*
 * Turns the left and right wiper animations on and off together by enabling or disabling their
 * Animator components, which are looked up by tag two seconds after start.
 */
using UnityEngine;
using UnityEngine.UI;

public class WiperHandle : MonoBehaviour {
	public Animator LeftWiper;
	public Animator RightWiper;
	bool IsWiperStopped;

	// Use this for initialization
	void Start () {
        Invoke("GetWiperObjects", 2);

        // Toggles once at start. Because IsWiperStopped starts false, both animators end up
        // disabled.
        WiperButtonOnClick ();
	}

    /// <summary>
    /// Each call flips IsWiperStopped and sets both animators to match, so successive calls
    /// alternate between stopping and starting.
    /// </summary>
    public void WiperButtonOnClick () {
        if (IsWiperStopped) {
            IsWiperStopped = false;
            begin ();
        } else {
            IsWiperStopped = true;
            stop ();
        }
    }

	void stop () {
		RightWiper.enabled = false;
		LeftWiper.enabled = false;
	}
	void begin () {
		RightWiper.enabled = true;
		LeftWiper.enabled = true;
	}

    void GetWiperObjects()
    {
        RightWiper = GameObject.FindGameObjectWithTag("WiperRight").GetComponent<Animator>();
        LeftWiper = GameObject.FindGameObjectWithTag("WiperLeft").GetComponent<Animator>();
    }
}
