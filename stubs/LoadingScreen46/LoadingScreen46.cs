// Stand-in for LoadingScreen46, an outside loading-screen script, written from its callers: it sits in
// a scene with its hidden loading screen object, and show() brings that object up before a scene change.
// In a scene without one, show() does nothing.
using UnityEngine;

public class LoadingScreen46 : MonoBehaviour
{
	public GameObject loadingScreen;
	static LoadingScreen46 current;

	void Awake ()
	{
		current = this;
	}

	public static void show()
	{
		if (current)
			current.loadingScreen.SetActive(true);
	}
}
