/*
 * Exposes the most recently enabled instance statically; disabling it clears the reference.
 */
using UnityEngine;

public class Camera_GUI : MonoBehaviour
{
	private static Camera_GUI msInstance = null;
	public static Camera_GUI Instance { get { return msInstance; } }

	void OnEnable()
	{
		msInstance = this;
	}

	void OnDisable()
	{
		msInstance = null;
	}
}
