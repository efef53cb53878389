using UnityEngine;

/// <summary>
/// Marker component found on the nearest segment lookup.
/// </summary>
public class TongueSegment : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
