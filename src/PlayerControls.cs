/*
 * Turns touch swipes and arrow keys into move events sent through EventManager.TriggerEvent as
 * "MoveLeft", "MoveRight", "MoveUp" or "MoveDown". Gesture state lives in static fields shared by
 * every touch, so the start time and position of the latest Began touch apply to all later moves.
 * Both methods read Unity's input for the current frame, so they only see a touch phase or key
 * press when called in the frame it happens.
 */
using UnityEngine;

public class PlayerControls  {
	
	private static float fingerStartTime = 0.0f;
	private static Vector2 fingerStartPos = Vector2.zero;
	
	private static bool isSwipe = false;
	private static float minSwipeDirectionRatio = 20.0f;
	/// <summary>
	/// A move counts as a swipe only if it travels more than 30 pixels from the start within 0.45
	/// seconds of touch-down.
	/// </summary>
	private static float minSwipeDist = 30.0f;
	private static float maxSwipeTime = 0.45f;
    
    /// <summary>
    /// Allows one swipe event per gesture: it is cleared once a swipe fires and set again by a new
    /// Began, a Stationary or a Canceled phase.
    /// </summary>
    public static bool canGetSwiped = true;

    public static void checkForSwipe()
    {
        if (Input.touchCount > 0)
        {

            foreach (var touch in Input.touches)
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        isSwipe = true;
                        canGetSwiped = true;
                        fingerStartTime = Time.time;
                        fingerStartPos = touch.position;
                        break;
                    case TouchPhase.Canceled:
                        isSwipe = false;
                        if (!canGetSwiped)
                        {
                            canGetSwiped = true;
                        }
                        break;
                    // Re-arming on Stationary lets a finger that pauses fire a second swipe, but
                    // time and distance are still measured from the original touch-down.
                    case TouchPhase.Stationary:
                        if (!canGetSwiped)
                        {

                            canGetSwiped = true;
                        }
                        break;
                    case TouchPhase.Moved:

                        float gestureTime = Time.time - fingerStartTime;
                        float gestureDist = (touch.position - fingerStartPos).magnitude;

                        if (canGetSwiped && isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
                        {
                            Vector2 direction = touch.position - fingerStartPos;
                            Vector2 swipeType = Vector2.zero;
                            canGetSwiped = false;
                            // Picks the dominant axis, and equal magnitudes go to the vertical
                            // case. Example: a move from (100,100) to (140,110) is about 41 pixels
                            // long, x dominates, and MoveRight fires.
                            if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
                            {
                                swipeType = Vector2.right * Mathf.Sign(direction.x);
                            }
                            else
                            {
                                swipeType = Vector2.up * Mathf.Sign(direction.y);
                            }

                            // swipeType lies on a single axis, so only one of the two blocks below
                            // can send an event.
                            if (swipeType.x != 0.0f)
                            {
                                if (swipeType.x > 0.0f)
                                {
                                    EventManager.TriggerEvent("MoveRight");
                                }
                                else {
                                    EventManager.TriggerEvent("MoveLeft");
                                }

                            }

                            if (swipeType.y != 0.0f)
                            {
                                if (swipeType.y > 0.0f)
                                {
                                    EventManager.TriggerEvent("MoveUp");
                                }
                                else {
                                    EventManager.TriggerEvent("MoveDown");
                                }
                            }
                        }
                        break;

                }
        }
    }

   /// <summary>
   /// GetKeyDown is true only in the frame a key goes down, and the else-if chain sends at most one
   /// event per call, preferring left, right, up, then down; Space sends nothing.
   /// </summary>
   public  static void checkForKeypress () {
		//some test keyboard commands
		if(Input.GetKeyDown(KeyCode.LeftArrow)){
			EventManager.TriggerEvent ("MoveLeft");
		}else if(Input.GetKeyDown(KeyCode.RightArrow)) {
			EventManager.TriggerEvent ("MoveRight");
		}else if(Input.GetKeyDown(KeyCode.UpArrow)) {
			EventManager.TriggerEvent ("MoveUp");
		}else if(Input.GetKeyDown(KeyCode.DownArrow)) {
			EventManager.TriggerEvent ("MoveDown");		
		}else if(Input.GetKeyDown(KeyCode.Space)) {
           
		}
	}

	

}
