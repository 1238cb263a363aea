// A stand-in for the Unity engine: Component and the components the scripts use. No physics,
// renderer or audio device stands behind them.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public Renderer renderer => owner.renderer;
		public Rigidbody rigidbody => owner.GetComponent<Rigidbody>();
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }

		public bool CompareTag(string tag) => owner.tag == tag;
		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
	}

	public class Behaviour : Component
	{
	}

	/// <summary>The base of the scripts. Engine calls their Start, Update and OnGUI by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Collider : Component
	{
	}

	/// <summary>
	/// Moves by the motion it is given, but never below the height at which it first moved: that is
	/// its floor, and it is grounded while it stands there.
	/// </summary>
	public class CharacterController : Collider
	{
		bool moved;
		float floor;

		public bool isGrounded => moved && transform.position.y <= floor;

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position;
			if (!moved)
			{
				moved = true;
				floor = p.y;
			}
			p += motion;
			if (p.y < floor)
				p.y = floor;
			transform.position = p;
		}
	}
}
