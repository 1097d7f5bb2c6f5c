// Stand-in of the engine's media: renderers, materials, textures, meshes, fonts, text assets, text
// meshes, the old GUIText/GUITexture elements, the old particle components and the audio source.
// Nothing is drawn or heard; they keep the values the code sets and reads.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material own;

		public bool enabled { get; set; } = true;

		// Each renderer has its own material, made on first use.
		public Material material
		{
			get
			{
				if (own == null)
					own = new Material();
				return own;
			}
		}

		// A copy made by Instantiate gets its own copy of the material.
		internal override void Cloned()
		{
			if (own != null)
				own = (Material)own.Copy();
		}
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
	}

	public class TrailRenderer : Renderer
	{
		// Seconds a point of the trail lasts.
		public float time { get; set; }
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }

		public Color color { get; set; } = Color.white;

		// Nothing is drawn, so the offset and scale of the texture are not kept.
		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
		}
	}

	// Art is not shipped: every texture is a blank 64x64 placeholder.
	public class Texture : Object
	{
		public int width { get { return 64; } }

		public int height { get { return 64; } }
	}

	public class Texture2D : Texture
	{
	}

	public class Mesh : Object
	{
	}

	public class Font : Object
	{
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class GUIText : Behaviour
	{
		Material own;

		public string text { get; set; }

		public Material material
		{
			get
			{
				if (own == null)
					own = new Material();
				return own;
			}
		}

		internal override void Cloned()
		{
			if (own != null)
				own = (Material)own.Copy();
		}
	}

	public class GUITexture : Behaviour
	{
		public Color color { get; set; } = Color.white;

		// The drawn rect in screen pixels, origin bottom-left.
		public Rect pixelInset { get; set; }

		public Texture texture { get; set; }

		// True when a screen point (pixels, origin bottom-left) is on the texture. The transform's
		// x and y are fractions of the screen added to the pixelInset.
		public bool HitTest(Vector3 screenPosition)
		{
			Rect inset = pixelInset;
			Rect area = new Rect(inset.x + transform.position.x * Screen.width, inset.y + transform.position.y * Screen.height, inset.width, inset.height);
			return area.Contains(new Vector2(screenPosition.x, screenPosition.y));
		}
	}

	public class ParticleEmitter : Component
	{
		public float maxSize { get; set; }
	}

	public class ParticleAnimator : Component
	{
		public float sizeGrow { get; set; }
	}

	// Nothing is heard: isPlaying is true from Play() until Stop().
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public bool mute { get; set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
