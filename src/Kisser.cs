using UnityEngine;

/// <summary>
/// One of the two kissers; its tongue sits on a child object.
/// </summary>
public class Kisser : MonoBehaviour
{
	public enum Direction { Left, Right }

	public Direction direction;

	public Tongue GetTongue()
	{
		foreach(Tongue tongue in FindObjectsOfType(typeof(Tongue)))
		{
			if(tongue.GetComponentInParent<Kisser>() == this)return tongue;
		}
		return null;
	}

	/// <summary>
	/// x points toward the other kisser and y up; the move is mirrored for a left-facing kisser.
	/// </summary>
	public void DeltaMoveTongue(float x, float y)
	{
		Tongue tongue = GetTongue();
		tongue.horizontal += x;
		tongue.vertical += y;
		tongue.transform.position += new Vector3(direction == Direction.Left ? -x : x, y, 0);
	}
}
