// Stand-in for the Unity engine's audio and rendering components (AudioSource, AudioClip, Camera,
// MeshFilter, Mesh, Renderer, Material, Texture, ParticleSystem). Nothing is drawn or heard: they
// hold the values the scripts give them, and AudioSource records each clip played for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The names of the clips played, oldest first, for the host to show.</summary>
		public static readonly List<string> played = new List<string>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip.name);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}

	public class Mesh : Object
	{
		Vector2[] uvs = new Vector2[0];

		/// <summary>Given and read as copies, as the engine does.</summary>
		public Vector2[] uv {
			get => (Vector2[])uvs.Clone();
			set => uvs = (Vector2[])value.Clone();
		}
	}

	public class MeshFilter : Component
	{
		[NonSerialized]
		Mesh own;

		/// <summary>This object's own mesh.</summary>
		public Mesh mesh => own ?? (own = new Mesh());
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		[NonSerialized]
		Material own;

		/// <summary>This renderer's own material.</summary>
		public Material material => own ?? (own = new Material());
		public Material[] materials => new[] { material };
	}

	public class ParticleSystem : Component
	{
		public int particleCount { get; private set; }

		public void Emit(int count)
		{
			particleCount += count;
		}
	}
}
