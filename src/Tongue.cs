using UnityEngine;

/// <summary>
/// How far the tongue has been moved; TongueRendererSimple reads vertical as its wiggle phase.
/// </summary>
public class Tongue : MonoBehaviour
{
	public float vertical;
	public float horizontal;

	public GameObject[] GetSegments()
	{
		return GetComponent<TongueRendererSimple>().GetSegments();
	}
}
