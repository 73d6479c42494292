using UnityEngine;

/// <summary>
/// Its callers only switch it on and off through enabled.
/// </summary>
public class JoystickCircle : MonoBehaviour {
}
