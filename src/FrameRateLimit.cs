/*
 * Requests a 120 frames-per-second target from Unity on wake.
 */
using UnityEngine;
 
public class FrameRateLimit : MonoBehaviour
{
	void Awake ()
	{
		Application.targetFrameRate = 120;
	}
}
