using UnityEngine;

/// <summary>
/// Turns this object by rotationDirection degrees per second.
/// </summary>
public class rotation : MonoBehaviour
{
	public Vector3 rotationDirection;

	void Update ()
	{
		transform.Rotate(rotationDirection * Time.deltaTime);
	}
}
