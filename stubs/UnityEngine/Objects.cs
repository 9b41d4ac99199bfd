// Stand-in for the Unity engine's scripting API: objects, components and scripts, with only the
// members that the game's scripts and the stand-ins call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null and tests false.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool aAlive = a, bAlive = b;
			return aAlive || bAlive ? ReferenceEquals(a, b) : true;
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity, only GameObjects can be copied, and components are copied shallowly,
			// so a copied script's fields still point at the original objects rather than at their
			// copies.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		public static void Destroy(Object obj) => Host.Destroy(obj, 0);
		public static void Destroy(Object obj, float delay) => Host.Destroy(obj, delay);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		/// <summary>
		/// As in Unity, an object counts as active only if it and all its parents are active.
		/// </summary>
		public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		// Calls the named method on each script of this object.
		public void SendMessage(string methodName)
		{
			// Unity logs an error when no script has the method; this stub says nothing.
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
				Host.Call(script, methodName);
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		/// <summary>
		/// Unity throws for a tag that is not defined; this stub accepts any tag and returns null
		/// if nothing matches.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(parent ? name : name + "(Clone)") { tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Component component in components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.MemberwiseCloneOf();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script)
					script.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		internal object MemberwiseCloneOf() => MemberwiseClone();

		// This object's component first, then its children's.
		public T GetComponentInChildren<T>() where T : Component
		{
			// Unlike Unity, this stub also returns components on inactive objects.
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				found = found ?? child.GetComponentInChildren<T>();
			return found;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(string methodName) => Host.StartCoroutine(this, (System.Collections.IEnumerator)Host.Call(this, methodName));
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		Vector3 angles;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
		public Vector3 position
		{
			// Unlike Unity, the parent's rotation and scale are ignored: a child's position is
			// simply its offset added to the parent's position.
			get => parent ? parent.position + localPosition : localPosition;
			set => localPosition = parent ? value - parent.position : value;
		}
		// Angles in degrees, read back within [0, 360) as the engine does.
		public Vector3 localEulerAngles { get => Wrap(angles); set => angles = value; }
		public Vector3 eulerAngles
		{
			get => Wrap(parent ? parent.eulerAngles + angles : angles);
			// Angles are added or subtracted axis by axis here, while Unity combines the rotations
			// themselves.
			set => angles = parent ? value - parent.eulerAngles : value;
		}
		public Quaternion rotation { get => new Quaternion(eulerAngles); set => eulerAngles = value.eulerAngles; }
		// The heading alone: y turns clockwise seen from above, 0 faces +z.
		public Vector3 forward => new Vector3((float)Math.Sin(eulerAngles.y * Mathf.Deg2Rad), 0, (float)Math.Cos(eulerAngles.y * Mathf.Deg2Rad));
		public void Rotate(float x, float y, float z) => angles += new Vector3(x, y, z);
		public Transform GetChild(int index) => children[index];

		static Vector3 Wrap(Vector3 v) => new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z));
		static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}

	public class GUIElement : Behaviour
	{
	}

	public class GUITexture : GUIElement
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		// The point is in pixels, y from the bottom; the position is a share of the screen.
		public bool HitTest(Vector3 point)
		{
			float x = transform.position.x * Screen.width + pixelInset.x;
			float y = transform.position.y * Screen.height + pixelInset.y;
			return point.x >= x && point.x < x + pixelInset.width && point.y >= y && point.y < y + pixelInset.height;
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
	}

	// Nothing is drawn here: a renderer is visible while it is enabled and its object is active.
	public class Renderer : Behaviour
	{
		public bool isVisible => enabled && gameObject.activeInHierarchy;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		public void AddForce(float x, float y, float z) => velocity += new Vector3(x, y, z) * (Time.deltaTime / mass);
	}

	// A sphere around its object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public class Texture : Object
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class HideInInspector : Attribute
	{
	}
}
