// A plain stand-in for the Unity engine's colliders, renderers, sound, particles, camera, UI and scene
// loading: plain state where Unity would draw or play sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		float startTime;

		/// <summary>
		/// Starts the clip from its beginning.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			startTime = Time.time;
		}

		/// <summary>
		/// The playback position in seconds.
		/// </summary>
		public float time
		{
			get { return isPlaying ? Time.time - startTime : 0; }
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public int particleCount;

		public void Play()
		{
			isPlaying = true;
		}

		public void Emit(int count)
		{
			particleCount += count;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action>();

			public void AddListener(Action call)
			{
				listeners.Add(call);
			}

			public void Invoke()
			{
				listeners.ForEach(call => call());
			}
		}
	}

	public class Image : Behaviour
	{
		public Color color;
	}

	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Builds the named scene; the host sets it, as Unity's player holds the scenes of the build.
		/// </summary>
		public static Action<string> builder;
		internal static string next;

		/// <summary>
		/// At the end of the frame the scene's objects are destroyed and the named scene is built.
		/// </summary>
		public static void LoadSceneAsync(string sceneName)
		{
			next = sceneName;
		}
	}
}
