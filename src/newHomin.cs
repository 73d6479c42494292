using UnityEngine;

/// <summary>
/// A homing scud: each frame it turns to its target and flies toward it, Speed units a second, stopping
/// on it rather than passing it.
/// </summary>
public class newHomin : MonoBehaviour
{
	public Transform target;
	public float Speed = 100;

	void Update ()
	{
		if (target)
		{
			transform.LookAt(target);
			transform.position += transform.forward * Mathf.Min(Speed * Time.deltaTime, Vector3.Distance(transform.position, target.position));
		}
	}
}
