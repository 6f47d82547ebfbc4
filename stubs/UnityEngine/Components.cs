// Stand-in for the Unity engine's plain components and values that the game's scripts use: they
// hold what is set on them and record what they were asked to play.
namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}
	}

	public class Sprite : Object {
	}

	public class Material : Object {
		public Color color;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
	}

	public class Light : Behaviour {
		public Color color;
	}

	/// <summary>Plays from its object's first frame unless playOnAwake is false.</summary>
	public class AudioSource : Behaviour {
		public bool playOnAwake = true;
		public bool isPlaying;

		internal override void OnAwake () {
			if (playOnAwake) Play ();
		}

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	/// <summary>Records the last clip asked for.</summary>
	public class Animation : Behaviour {
		public string clip;

		public bool Play (string animation) {
			clip = animation;
			return true;
		}

		public void CrossFade (string animation) {
			clip = animation;
		}
	}

	/// <summary>Records the last trigger set.</summary>
	public class Animator : Behaviour {
		public string trigger;

		public void SetTrigger (string name) {
			trigger = name;
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public float fillAmount = 1;
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text;
	}
}
