using System;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Plays the host's part: each test starts on an empty scene and makes the objects it needs by the
	/// names the scripts look up.
	/// </summary>
	public abstract class Scene
	{
		protected Scene() { Host.Reset(); }

		protected static GameObject Make(string name, Vector3 position = default, string tag = "Untagged")
		{
			GameObject go = new GameObject(name) { tag = tag };
			go.transform.position = position;
			return go;
		}

		protected static T Make<T>(string name, Vector3 position = default, string tag = "Untagged") where T : Component =>
			Make(name, position, tag).AddComponent<T>();
	}
}
