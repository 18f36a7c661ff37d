/*
 * Switches the attached camera to perspective using the serialized field of view when Setup runs.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class PerspectiveCameraSetup: MonoBehaviour 
{
	[SerializeField, Range(0, 200)] private float fieldOfView;

	private Camera Cam;

	public void Awake()
	{
		Cam = GetComponent<Camera>();
	}

	public void Setup()
	{
		Cam.orthographic = false;
		Cam.fieldOfView = fieldOfView;
	}
}
