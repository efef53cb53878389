using UnityEngine;

public class GameManager : MonoBehaviour
{
	public bool fightOn;

	// Called every frame while both halves are held; a second call changes nothing.
	public void StartFight()
	{
		fightOn = true;
	}
}
