/*
 * Polls touch and mouse input every frame and routes each contact to TouchBegan, TouchMoved or
 * TouchEnded under a slot index, keeping its start position and a throttled previous position per
 * slot. Touches use slots 0 to maxFingers - 1, and the mouse uses the extra slot maxFingers.
 * Static flags set through SetTouchEnabled and SetGravity are shared by every instance.
 */
using UnityEngine;
using Facebook.Unity;

public class PlaySceneController : MonoBehaviour
{			
	//Touch
	public bool ENABLE_MOUSE = false;
	/// <summary>
	/// Touches above this count are ignored each frame, and finger IDs are folded into this many
	/// slots.
	/// </summary>
	public static int maxFingers = 6;
	protected Vector3[] touchBeganPositions;
	protected Vector3[] previousTouchPositions;
	private static bool touchEnabled = true;

	//Gravity
	private static bool useGravity = true;
	private static float GRAVITY_FORCE = 30;
	/// <summary>
	/// Previous positions are refreshed at most once per this many seconds. Update counts
	/// prevPositionTimer down, and TouchesUpdate rearms it once it reaches zero, so at 60 fps a
	/// refresh happens about every 12 frames.
	/// </summary>
	private  float PREVIOUS_POSITION_DELTA = 0.2f;
	private float prevPositionTimer = 0.0f;

	public DraggableObject draggableObject;

	//Event Handlers
	private void Start () {
		
		// One extra slot past the touch slots holds the mouse pointer.
		touchBeganPositions = new Vector3[maxFingers + 1];
		previousTouchPositions = new Vector3[maxFingers + 1];
		// Editor runs get the mouse path by default.
		if(Application.isEditor){
			ENABLE_MOUSE = true;
		}
	}
	
	private void Update () {
		TouchesUpdate();
		
		if (prevPositionTimer >= 0.0f) {
			prevPositionTimer -= Time.deltaTime;
		}
		
		if(useGravity){
			float accelX = -1*Input.acceleration.x;
			float accelY = Input.acceleration.y;
			
			if(accelX > 0){
				accelY *= -1;			
			}
		}
	}
	
	protected void TouchesUpdate(){
		bool needToUpdatePrevTouchPositions = false;
		if(prevPositionTimer <= 0.0f){
			needToUpdatePrevTouchPositions = true;
			prevPositionTimer = PREVIOUS_POSITION_DELTA;
		}
		int fingerCount = Input.touchCount;
		if(fingerCount > maxFingers){
			fingerCount = maxFingers;
		}
		// Disabling touch skips the touch loop and, through the check below, the mouse path too.
		if(!touchEnabled){
			fingerCount = 0;
		}
		for(int i = 0 ; i < fingerCount ; i++){
			// The first processed touch switches the mouse path off, and it stays off, since only
			// Start sets it to true.
			ENABLE_MOUSE = false;
			Touch currTouch = Input.GetTouch(i);
			int fingerId = currTouch.fingerId;
			// Folds IDs into 0 to maxFingers - 1, so fingers whose IDs differ by maxFingers, such
			// as 2 and 8, share one slot.
			fingerId = fingerId % (maxFingers);
			Vector3 currTouchPosition = currTouch.position;
			if(currTouch.phase == TouchPhase.Began){
					touchBeganPositions[fingerId] = currTouchPosition;
					TouchBegan(fingerId,currTouchPosition);
					// Set on Began regardless of the timer, so a new touch starts with its
					// previous position equal to its start.
					previousTouchPositions[fingerId] = currTouchPosition;
			}
			else if(currTouch.phase == TouchPhase.Moved || currTouch.phase == TouchPhase.Stationary){
				if(needToUpdatePrevTouchPositions && fingerId < previousTouchPositions.Length)
				{
					previousTouchPositions[fingerId] = currTouchPosition;
				}
				TouchMoved(fingerId,currTouchPosition);
			}
			else if(currTouch.phase == TouchPhase.Ended || currTouch.phase == TouchPhase.Canceled){
				TouchEnded(fingerId,currTouchPosition);
			}
		}
		if(ENABLE_MOUSE && touchEnabled)
		{
			int mouseFingerID = maxFingers;
			Vector3 currTouchPosition = Input.mousePosition;
			if(Input.GetMouseButtonDown(0))
			{
				touchBeganPositions[mouseFingerID] = currTouchPosition;
				TouchBegan(mouseFingerID,currTouchPosition);
				previousTouchPositions[mouseFingerID] = currTouchPosition;
			}
			else if(Input.GetMouseButton(0))
			{
				if(needToUpdatePrevTouchPositions){
					previousTouchPositions[mouseFingerID] = currTouchPosition;
				}
				TouchMoved(mouseFingerID,currTouchPosition);
			}
			else if(Input.GetMouseButtonUp(0))
			{
				TouchEnded(mouseFingerID,currTouchPosition);
			}
		}
	}
	
	protected void TouchBegan(int iTouchIndex, Vector3 iTouchPosition)
	{
	}
	
	protected void TouchMoved(int iTouchIndex, Vector3 iTouchPosition)
	{
		if(iTouchIndex < touchBeganPositions.Length)
		{
		}
	}
	
	protected void TouchEnded(int iTouchIndex, Vector3 iTouchPosition)
	{
		if(iTouchIndex < touchBeganPositions.Length)
		{
		}
	}
	
	public static void SetTouchEnabled(bool iEnable)
	{
		touchEnabled = iEnable;
		print ("GH: Set touch enabled:" + iEnable);
	}
	
	/// <summary>
	/// Zero turns tilt handling off and zeroes Physics.gravity. Any other value only stores the
	/// force and the flag and leaves Physics.gravity as it is.
	/// </summary>
	public static void SetGravity(float gravity)
	{
		if(gravity == 0){
			useGravity = false;
			GRAVITY_FORCE = gravity;
			Physics.gravity = Vector3.zero;
		}
		else{
			useGravity = true;
			GRAVITY_FORCE = gravity;
		}
	}
}
