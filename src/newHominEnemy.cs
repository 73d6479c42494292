using UnityEngine;

/// <summary>
/// The enemy's homing scud, fired by ScudLauncherCode: the same flight as newHomin.
/// </summary>
public class newHominEnemy : newHomin
{
}
