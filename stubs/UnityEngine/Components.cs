// Stand-in for the Unity engine: the components and assets that the game uses. Nothing is rendered or heard:
// they keep the state that the game sets, and the host reads it.
namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		internal Texture2D(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material { get; private set; } = new Material();

		internal override void OnCloned() => material = new Material { color = material.color, mainTexture = material.mainTexture };
	}

	public class Collider : Component { }

	public class AudioClip : Object
	{
		public float length { get; }

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	// Plays for the clip's length, or until stopped when it loops.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		double started = double.NaN;

		public bool isPlaying => clip != null && !double.IsNaN(started) && (loop || UnityStandIn.Player.clock < started + clip.length);

		public void Play() => started = UnityStandIn.Player.clock;

		public void Stop() => started = double.NaN;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
	}

	// An orthographic camera looking along z.
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main => (Camera)UnityStandIn.Player.components.Find(c => c is Camera && c.gameObject.activeInHierarchy);

		float UnitsPerPixel => 2 * orthographicSize / Screen.height;

		public Ray ScreenPointToRay(Vector3 position)
		{
			var c = transform.position;
			return new Ray(new Vector3(c.x + (position.x - Screen.width / 2f) * UnitsPerPixel, c.y + (position.y - Screen.height / 2f) * UnitsPerPixel, c.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var c = transform.position;
			return new Vector3((position.x - c.x) / UnitsPerPixel + Screen.width / 2f, (position.y - c.y) / UnitsPerPixel + Screen.height / 2f, position.z - c.z);
		}
	}
}
