/*
 * Draws a tongue as a row of copies of a template object, which are created once in Start and
 * repositioned every frame. Each Update turns this object's movement since the last frame into
 * decaying, clamped velocities. It then places the segments on a line from the base's x to the
 * tip's x at this object's height, lifted by three sine waves scaled by half the vertical gap
 * between base and tip.
 */
using UnityEngine;
using System.Collections.Generic;
public class TongueRendererSimple : MonoBehaviour
{
	GameObject[] segments;

	public GameObject template;

	public Transform tongueBase;
	public Transform tongueTip;

	public int numSegments = 20;
	public float width = 1;

	private float verticalVelocity;
	private float horizontalVelocity;

	private float verticalWiggleOffset;
	private float horizontalWiggleOffset;

	/// <summary>
	/// Holds the position from the end of the last UpdateVelocity, so each frame's velocity comes
	/// only from the movement made since then.
	/// </summary>
	Vector3 previousPosition = new Vector3();

	void Start()
	{
		InitializeSegments();
		previousPosition = transform.position;
	}

	void InitializeSegments()
	{
		List<GameObject> objects = new List<GameObject>();
		for(int i=0; i < numSegments; i++)
		{
			objects.Add(Instantiate(template) as GameObject);
		}
		segments = objects.ToArray();
	}

	public GameObject[] GetSegments()
	{
		return segments;
	}

	Tongue GetTongue()
	{
		return GetComponentInParent<Tongue>();
	}

	Kisser GetKisser()
	{
		return GetComponentInParent<Kisser>();
	}

	void UpdateSegmentPositions()
	{
		float tongueLength = Mathf.Abs(tongueBase.position.y - tongueTip.position.y) / 2;

		Vector3 origin = new Vector3(tongueBase.position.x, transform.position.y, 0);
		Vector3 destination = new Vector3(tongueTip.position.x, transform.position.y, 0);

		float wiggleRange = transform.position.y;
		float wiggleTime = GetTongue().vertical;
		float horizontalTime = GetTongue().horizontal;

		verticalWiggleOffset += verticalVelocity;
		horizontalWiggleOffset += horizontalVelocity * 10;

		for(int i=0; i < segments.Length; i++)
		{
			// Runs from 0 toward 1 but never reaches it: with 20 segments the last one gets 19/20
			// = 0.95, so no segment sits exactly at the tip's x.
			float angle = (float)i / segments.Length;
			GameObject go = segments[i];

			//center line wiggle
			float wiggle = Mathf.Sin(Mathf.PI * (angle + wiggleTime));
				  // Fades this wave toward the tip, with a factor of 1 at the base and 1 - 0.95² ≈
				  // 0.1 at the last of 20 segments.
				  wiggle *= (1 - angle * angle);

			//direction follow
			float angleWiggle = Mathf.Sin(Mathf.PI * angle + wiggleRange + verticalWiggleOffset);
				 angleWiggle *= angle * angle;
				 angleWiggle *= 0.5f;

			//horizontal wiggle
			float horizontalWiggle = Mathf.Sin(Mathf.PI * angle * 5+ horizontalWiggleOffset*-1) * Mathf.Clamp(horizontalVelocity*2, -0.5f, 1);
				 horizontalWiggle *= angle;

			//lerp between the base and tip, and add wiggle
			Vector3 newPos = Vector3.Lerp(origin, destination, angle);
				 newPos.y += (wiggle + angleWiggle + horizontalWiggle) * tongueLength;

			go.transform.position = newPos;
		}
	}

	void UpdateVelocity()
	{
		bool alignLeft = GetKisser().direction == Kisser.Direction.Left;
		// Each frame this removes 4 × deltaTime of the velocity, keeping 92% at 0.02 s; the
		// horizontal line below removes 1 × deltaTime, keeping 98%.
		verticalVelocity -= verticalVelocity * 0.8f * Time.deltaTime * 5;
		horizontalVelocity -= horizontalVelocity * 0.5f * Time.deltaTime * 2;

		verticalVelocity += (transform.position.y - previousPosition.y)/3;
		// The horizontal movement is mirrored for a Left-facing kisser.
		horizontalVelocity += (transform.position.x - previousPosition.x) * (alignLeft ? -1 : 1);

		verticalVelocity = Mathf.Clamp(verticalVelocity, -.5f, .5f);
		horizontalVelocity = Mathf.Clamp(horizontalVelocity, -.05f, .1f);

		previousPosition = transform.position;
	}

	void Update()
	{
		// Velocities must be updated first, because the segment positions read the offsets they
		// advance.
		UpdateVelocity();
		UpdateSegmentPositions();
	}
}
