using UnityEngine;

/// <summary>
/// On the object named ZoomHandler: zoom_function narrows the main camera's view to its starting field of
/// view divided by zoom_level.
/// </summary>
public class zoom : MonoBehaviour
{
	public float zoom_level = 1;
	float startFieldOfView;

	void Start ()
	{
		startFieldOfView = Camera.main.fieldOfView;
	}

	public void zoom_function()
	{
		Camera.main.fieldOfView = startFieldOfView / zoom_level;
	}
}
