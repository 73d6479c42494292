// Stand-in for the Unity engine: the UI components (UnityEngine.UI) and the namespaces Stages.cs names.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.black;
		public int fontSize = 14;
	}

	public class Image : Behaviour { }

	/// <summary>The host clicks it with onClick.Invoke().</summary>
	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}

	/// <summary>Scenes are not unloaded here, so an object's scene counts as loaded while the object is in it.</summary>
	public struct Scene
	{
		public bool isLoaded { get; internal set; }
	}
}
