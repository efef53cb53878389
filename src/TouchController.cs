/*
 * Turns touches, or the left mouse button when there are no touches, into tongue movements for two
 * kissers, and starts the fight. Each finger is tagged on its first frame with the screen half it
 * began on. Until the finger lifts, that tag picks the kisser and the sign of its horizontal
 * motion. Moves are scaled to the screen size before they reach the kisser. While tracked fingers
 * exist on both halves, or when space is pressed, the GameManager is told to start the fight.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchController : MonoBehaviour
{

	Kisser leftKisser;
	Kisser rightKisser;

	/// <summary>
	/// Maps each finger id to the half it started on, with true meaning the left half.
	/// </summary>
	Dictionary<int, bool> fingerSides = new Dictionary<int, bool>();

	Vector2 mousePrevious;

	public Transform leftTip;
	public Transform rightTip;

	static float horizontalAmplifier = 2;
	static float verticalAmplifier = 1;

	// Use this for initialization
	void Start ()
	{
		Kisser[] kissers = FindObjectsOfType(typeof(Kisser)) as Kisser[];
		foreach(Kisser kisser in kissers)
		{
			// A Right-facing kisser is driven from the left half of the screen, and a Left-facing
			// one from the right half.
			if(kisser.direction == Kisser.Direction.Right)leftKisser = kisser;
			if(kisser.direction == Kisser.Direction.Left)rightKisser = kisser;
		}

	}

	struct InputEvent 
	{
		public int fingerId;
		public float x, y, dx, dy;
	}
	
	void TouchBegin(InputEvent input)
	{
		// Dictionary.Add throws if this finger id is already tracked, so each begin needs a
		// TouchEnd for the same id first.
		fingerSides.Add(input.fingerId, DetermineSide(input.x, input.y));
	}

	/// <summary>
	/// Screen.width/2 is integer division: on a 1001-pixel screen the split is at 500, so x = 500.5
	/// counts as right.
	/// </summary>
	bool DetermineSide(float x, float y)
	{
		//determine to left or right of the screen center
		if(x < Screen.width/2)
		{
			return true;
		}
		return false;

	}

	void TouchEnd(InputEvent input)
	{
		fingerSides.Remove(input.fingerId);
	}

	void TouchContinue(InputEvent input)
	{
		if(!fingerSides.ContainsKey(input.fingerId))
		{
			return;
		}

		// Example: dx 50 on a 1000-wide screen gives 0.05, which becomes 0.1 after the amplifier
		// on the left half and -0.1 on the right.
		float xDelta = (input.dx / Screen.width) * (fingerSides[input.fingerId] ? 1 : -1);
		float yDelta = input.dy / Screen.height;

		xDelta *= horizontalAmplifier;
		yDelta *= verticalAmplifier;

		Kisser kisser = fingerSides[input.fingerId] ? leftKisser : rightKisser;
		if(kisser != null)
		{
			kisser.DeltaMoveTongue(xDelta, yDelta);
		}

		// This runs on every update of a moving finger while both halves are held, so StartFight
		// can be called on many frames in a row.
		if(fingerSides.ContainsValue(true) && fingerSides.ContainsValue(false))
		{
			StartFight();
		}
	}

	void StartFight()
	{
		GameManager gm = FindObjectOfType(typeof(GameManager)) as GameManager;
		gm.StartFight();
	}

	TongueSegment GetTongueSegmentNearest(Vector3 position)
	{
		List<GameObject> segments = new List<GameObject>();
		segments.AddRange(leftKisser.GetTongue().GetSegments());
		segments.AddRange(rightKisser.GetTongue().GetSegments());

		float distance = float.MaxValue;
		GameObject nearest = null;
		foreach(GameObject go in segments)
		{
			// Uses straight-line distance over both tongues' segments; among equal distances the
			// first one found wins.
			float newDistance = (go.transform.position - position).magnitude;
			if( newDistance < distance)
			{
				distance = newDistance;
				nearest = go;
			}
		}
		return nearest.GetComponent<TongueSegment>();
	}

	InputEvent TouchToInputEvent(Touch touch)
	{
		InputEvent inputEvent = new InputEvent();
		inputEvent.x = touch.position.x;
		inputEvent.y = touch.position.y;
		inputEvent.dx = touch.deltaPosition.x;
		inputEvent.dy = touch.deltaPosition.y;
		inputEvent.fingerId = touch.fingerId;

		return inputEvent;
	}

	InputEvent MouseToInputEvent()
	{
		InputEvent inputEvent = new InputEvent();
		inputEvent.x = Input.mousePosition.x;
		inputEvent.y = Input.mousePosition.y;
		inputEvent.dx = Input.mousePosition.x - mousePrevious.x;
		inputEvent.dy = Input.mousePosition.y - mousePrevious.y;
		// The mouse always uses finger id 1, and its delta relies on mousePrevious being stored at
		// the end of each Update.
		inputEvent.fingerId = 1;
		return inputEvent;
	}

	// Update is called once per frame
	void Update ()
	{
		Touch[] touches = Input.touches;
		InputEvent mouseInput = MouseToInputEvent();

		if(touches.Length == 0)
		{
			if(Input.GetMouseButtonDown(0))TouchBegin(mouseInput);
			// GetMouseButton is also true on the press frame, so the mouse moves the tongue on the
			// same frame it begins.
			if(Input.GetMouseButton(0))TouchContinue(mouseInput);
			if(Input.GetMouseButtonUp(0))TouchEnd(mouseInput);
		}

		else
		{
			foreach(Touch touch in touches)
			{
				InputEvent inputEvent = TouchToInputEvent(touch);

				if(touch.phase == TouchPhase.Began)TouchBegin(inputEvent);
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)TouchEnd(inputEvent);

				// Called for every touch; a finger that just ended was removed above, so
				// TouchContinue ignores it.
				TouchContinue(inputEvent);
			}
		}

		if(Input.GetKeyDown("space"))
		{
			StartFight();
		}

		mousePrevious = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
	}

	
}
