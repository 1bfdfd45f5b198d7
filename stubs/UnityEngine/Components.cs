// Stand-in for UnityEngine's built-in components: Camera, Animator, Animation, AudioSource, CanvasGroup, Canvas, 2D colliders, SkinnedMeshRenderer. They only keep what they were asked; an Animator's bool also shows the screen its clips turn on.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (var go in Host.all)
					if (!go.prefab && !go.destroyed && go.tag == "MainCamera" && go.activeInHierarchy)
					{
						var c = go.GetComponent<Camera>();
						if (!(c is null)) return c;
					}
				return null;
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Animator : Behaviour
	{
		public Avatar avatar;
		public string LastPlayed = "";
		System.Collections.Generic.Dictionary<string, bool> bools = new System.Collections.Generic.Dictionary<string, bool>();
		/// <summary>The screen that a bool's clips turn active while the bool is on (set by the scene).</summary>
		public System.Collections.Generic.Dictionary<string, GameObject> Shows = new System.Collections.Generic.Dictionary<string, GameObject>();
		public void Play(string stateName) { LastPlayed = stateName; }
		public void SetBool(string name, bool value)
		{
			bools[name] = value;
			if (Shows.TryGetValue(name, out var screen)) screen.SetActive(value);
		}
		public System.Collections.Generic.IEnumerable<string> BoolsOn() { foreach (var b in bools) if (b.Value) yield return b.Key; }
	}

	public class Animation : Behaviour
	{
		public string LastPlayed;
		public int PlayCount;
		public bool Play() { LastPlayed = ""; PlayCount++; return true; }
		public bool Play(string animation) { LastPlayed = animation; PlayCount++; return true; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public AudioClip LastPlayed;
		public void Play() { LastPlayed = clip; }
		public float LastVolumeScale = 1f;
		public void PlayOneShot(AudioClip clip, float volumeScale) { LastPlayed = clip; LastVolumeScale = volumeScale; }
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}

	public class Canvas : Behaviour { }

	public class SkinnedMeshRenderer : Component
	{
		public Material material;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
	}

	public class Collision2D { }
}
