// Stand-in for UnityEngine's asset types: Sprite, Texture2D, Material, AudioClip, Avatar as plain named objects.
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite() { }
		public Sprite(string name) { this.name = name; }
	}
	public class Texture2D : Object
	{
		public Texture2D() { }
		public Texture2D(string name) { this.name = name; }
	}
	public class Material : Object
	{
		public Texture2D mainTexture;
		public Material() { }
		public Material(string name) { this.name = name; }
	}
	public class AudioClip : Object
	{
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}
	public class Avatar : Object
	{
		public Avatar() { }
		public Avatar(string name) { this.name = name; }
	}
}
