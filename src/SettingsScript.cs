/*
 * When screenNeverSleep is set, Start keeps the device screen from going to sleep.
 */
using UnityEngine;

public class SettingsScript : MonoBehaviour
{
	public bool screenNeverSleep;
	
	void Start()
	{
		if (screenNeverSleep)
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
