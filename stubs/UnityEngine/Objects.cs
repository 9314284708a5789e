// Stand-in for Unity's scene objects: GameObjects with a tag, an active flag, components and a
// transform hierarchy. Only the members src/ and its host call; no physics, rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies a GameObject into the scene with its components and children; references inside
		// the original are pointed at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			// Only a GameObject can be copied in this stub; any other Object fails the cast,
			// unlike Unity, which also clones a component with its GameObject and returns the
			// copied component.
			GameObject copy = Copy(((GameObject)original).transform, null, copies).gameObject;
			copy.name = original.name + "(Clone)";
			foreach (Object made in copies.Values)
				for (Type type = made.GetType(); made is Component && type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object target = field.GetValue(made) as Object;
						if (target != null && copies.ContainsKey(target))
							field.SetValue(made, copies[target]);
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object made in copies.Values)
				if (made is MonoBehaviour)
					Engine.Call((Component)made, "Awake");
			return copy;
		}

		static Transform Copy(Transform original, Transform parent, Dictionary<Object, Object> copies)
		{
			var go = new GameObject(original.gameObject.name) { tag = original.gameObject.tag, active = original.gameObject.active };
			Transform t = go.transform;
			copies[original.gameObject] = go;
			copies[original] = t;
			t.localPosition = original.localPosition;
			t.localRotation = original.localRotation;
			t.localScale = original.localScale;
			t.Attach(parent);
			foreach (Component c in original.gameObject.components)
				if (c != original)
				{
					var clone = (Component)c.MemberwiseClone();
					clone.gameObject = go;
					var behaviour = clone as MonoBehaviour;
					if (behaviour != null)
						behaviour.started = false;
					go.components.Add(clone);
					copies[c] = clone;
				}
			foreach (Transform child in original.children)
				Copy(child, t, copies);
			return t;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add(obj);
		}

		public override string ToString()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene = true;
		public string tag = "Untagged";
		public bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			var t = new Transform();
			t.gameObject = this;
			components.Add(t);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// Active itself and under active parents, in the scene.
		internal bool live
		{
			get { return inScene && active && (transform.parent == null || transform.parent.gameObject.live); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public void SendMessage(string methodName, params object[] value)
		{
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.live && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(o => o.live && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return gameObject.components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) where T : Component
		{
			if (!t.gameObject.active)
				return;
			foreach (Component c in t.gameObject.components)
				if (c is T)
					found.Add((T)c);
			foreach (Transform child in t.children)
				Collect(child, found);
		}

		public bool CompareTag(string tag)
		{
			return gameObject.tag == tag;
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// Keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
			}
		}

		internal void Attach(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.localToWorldMatrix.MultiplyPoint3x4(localPosition); }
			set { localPosition = parent == null ? value : parent.worldToLocalMatrix.MultiplyPoint3x4(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 own = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return parent == null ? own : parent.localToWorldMatrix * own;
			}
		}

		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Matrix4x4 own = Matrix4x4.InverseTRS(localPosition, localRotation, localScale);
				return parent == null ? own : own * parent.worldToLocalMatrix;
			}
		}

		public Transform Find(string name)
		{
			return children.Find(c => c.gameObject.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(string methodName)
		{
			Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName));
		}

		public void Invoke(string methodName, float time)
		{
			Engine.StartCoroutine(this, Later(methodName, time));
		}

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class CharacterController : Collider
	{
		// Stands on the host's flat ground, the one thing it collides with.
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			p.y = Math.Max(p.y, Engine.ground);
			transform.position = p;
		}
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// A force over one physics step of 0.02 s, on a mass of 1.
		public void AddForce(Vector3 force)
		{
			velocity += force * Engine.frameTime;
		}
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play(string animation)
		{
			// Only records the name and animates nothing, unlike Unity, which plays the clip and
			// returns whether it could.
			playing = animation;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		/// <summary>
		/// Plays nothing in this stub, unlike Unity, which plays the assigned clip.
		/// </summary>
		public void Play()
		{
		}
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
		public Material sharedMaterial { get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; } }
		/// <summary>
		/// The getter returns the shared material itself, unlike Unity, which gives the renderer
		/// its own copy on first access.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterials = new[] { value }; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>
		/// Returns the shared mesh itself, making an empty one when none is set, unlike Unity,
		/// which duplicates an assigned shared mesh on first access.
		/// </summary>
		public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh()); } }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];

		/// <summary>
		/// Only vertex positions are merged and mergeSubMeshes is ignored, unlike Unity, which also
		/// combines triangles and other vertex data.
		/// </summary>
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			var all = new List<Vector3>();
			foreach (CombineInstance instance in combine)
				foreach (Vector3 v in instance.mesh.vertices)
					all.Add(useMatrices ? instance.transform.MultiplyPoint3x4(v) : v);
			vertices = all.ToArray();
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	// Its pixelInset is its rect on the screen, from the top left.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
