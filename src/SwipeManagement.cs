/*
 * Reads the first touch each frame and, when its horizontal travel from press to release exceeds
 * minSwipeDistX, moves the player one lane right or left among three x positions taken from the
 * positions array. The current lane index and a move lock are static fields on GamePlayController.
 * Each lane change sets the lock and clears it 0.3 s later through settingBoolBack, so a swipe
 * made before then is ignored. The player is found by tag two seconds after Start, and the x
 * bounds check in Update waits until it is found.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwipeManagement : MonoBehaviour
{
    public GameObject Player;
    public float rotationFactor;
    Vector2 touchStartPos = new Vector2();
    bool swipedLeft;
    bool swipedRight;
    public float minSwipeDistY;
    public float minSwipeDistX;
    Vector2 startPos;
    bool isClicked;
    bool canMoveLeft = true;
    bool canMoveRight = true;
    public float[] positions;
    public float leftPos;
    public float midPos;
    public float rightPos;

    private void Awake()
    {
        // Index order maps lanes 0, 1 and 2 to left, middle and right; an array with fewer than
        // three entries throws here.
        leftPos = positions[0];
        midPos = positions[1];
        rightPos = positions[2];
    }

    void Start()
    {
        // The lookup runs two seconds after Start, so Player stays unset until then.
        Invoke("findScript", 2);
    }

    void findScript()
    {
        Player = GameObject.FindGameObjectWithTag("Player");

        if(Player)
            Debug.Log("Player found");
        else
            Debug.Log("Player not found");
    }

    void Update()
    {
        if (Player) {
            // Moves toward an edge are blocked once x goes past -10 or 10, and both flags come
            // back only when x is inside that range again; e.g., at x = 12 canMoveRight is cleared
            // and a right swipe is ignored.
            if (Player.transform.position.x < -10) {
                canMoveLeft = false;
                Debug.Log("no left move");
            }
            else if (Player.transform.position.x > 10) {
                canMoveRight = false;
                Debug.Log("no right move");
            }
            else {
                canMoveLeft = true;
                canMoveRight = true;
            }
        }
        

        onMobile();



    }
    
    void onMobile()
    {
         if (Input.touchCount > 0)
         {
             // startPos is kept from Began until Ended; Moved does nothing, so the swipe is judged
             // only by its two endpoints.
             Touch touch = Input.touches[0];
             switch (touch.phase)
             {
                case TouchPhase.Began:
                    startPos = touch.position;
                    break;
                case TouchPhase.Moved:
                    break;
                case TouchPhase.Ended:

                    // Y is zeroed so only horizontal travel counts; e.g., start x 100 and end x
                    // 260 give a distance of 160, enough if minSwipeDistX is below 160.
                    Vector3 end = new Vector3(touch.position.x, 0, 0);
                    Vector3 start = new Vector3(startPos.x, 0, 0);


                    float swipeDistHor = (end - start).magnitude;

                    if (swipeDistHor > minSwipeDistX)
                    {
                        // The sign of the raw x difference picks the direction: positive means
                        // right, negative means left.
                        float swipeValue = Mathf.Sign(touch.position.x - startPos.x);

                        //Right swipe
                        if (swipeValue > 0)
                        {
                            // The static isMovedOnce lock rejects a new lane change until
                            // settingBoolBack clears it.
                            if (canMoveRight && !GamePlayController.isMovedOnce)
                            {
                                posSwitchRight(GamePlayController.SWIPE_POS);
                            }
                        }
                        //left swipe
                        else if (swipeValue < 0)
                        {
                            if (canMoveLeft && !GamePlayController.isMovedOnce)
                            {
                                posSwitchLeft(GamePlayController.SWIPE_POS);
                            }
                        }
                    }

                    break;
             }
         }
        
         
     }

     /// <summary>
     /// Runs through Invoke 0.3 s after each lane change to release the lock.
     /// </summary>
     void settingBoolBack()
     {
         GamePlayController.isMovedOnce = false;
     }

    /// <summary>
    /// From the rightmost lane, the player stays put but the pause still starts.
    /// </summary>
    void posSwitchRight(int currentLane)
     {
         

         // currentLane is the static SWIPE_POS; each case writes the new lane back and snaps the
         // player to that lane's x at height 0.25, keeping its z.
         switch (currentLane)
         {
             case 0:
                 GamePlayController.SWIPE_POS = 1;
                 Player.transform.position = new Vector3(midPos, 0.25f, Player.transform.position.z);

                GamePlayController.isMovedOnce = true;

                Invoke("settingBoolBack", 0.3f);
                 
                 break;
             case 1:
                 GamePlayController.SWIPE_POS = 2;
                Player.transform.position = new Vector3(rightPos, 0.25f, Player.transform.position.z);

                GamePlayController.isMovedOnce = true;

                Invoke("settingBoolBack", 0.3f);

                break;
                case 2:
                Player.transform.position = new Vector3(rightPos, 0.25f, Player.transform.position.z);

                GamePlayController.isMovedOnce = true;

                Invoke("settingBoolBack", 0.3f);  
                break;                    
         }
     }

     /// <summary>
     /// Mirrors posSwitchRight: from lane 0 the player is placed at leftPos again and SWIPE_POS
     /// stays 0, while the lock still starts.
     /// </summary>
     void posSwitchLeft(int currentLane)
     {
         switch (currentLane)
         {
             case 2:
                 GamePlayController.SWIPE_POS = 1;
                Player.transform.position = new Vector3(midPos, 0.25f, Player.transform.position.z);

                GamePlayController.isMovedOnce = true;

                Invoke("settingBoolBack", 0.3f);
                break;
             case 1:
                 GamePlayController.SWIPE_POS = 0;
                Player.transform.position = new Vector3(leftPos, 0.25f, Player.transform.position.z);

                GamePlayController.isMovedOnce = true;

                Invoke("settingBoolBack", 0.3f);

                break;
                case 0:
                 GamePlayController.SWIPE_POS = 0;
                Player.transform.position = new Vector3(leftPos, 0.25f, Player.transform.position.z);

                GamePlayController.isMovedOnce = true;

                Invoke("settingBoolBack", 0.3f);

                break;                    
         }
        
     }
}
