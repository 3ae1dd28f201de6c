// Stand-in for the Unity engine, which is not rebuilt here: the objects, components and
// transforms of a scene, only as far as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Clones a GameObject with its children and components. A reference to an object inside
		/// the cloned hierarchy points at its clone; the clone is active even if the original is not.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Dictionary<object, object> clones = new Dictionary<object, object>();
			GameObject clone = ((GameObject)original).Clone(null, clones);
			clone.name += "(Clone)";
			clone.active = true;
			foreach (object copy in clones.Values)
			{
				foreach (FieldInfo field in copy.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					object value = field.GetValue(copy);
					if (value != null && clones.ContainsKey(value))
					{
						field.SetValue(copy, clones[value]);
					}
				}
			}
			return clone;
		}

		/// <summary>
		/// Removes a GameObject and its children at the end of the frame; null does nothing.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject)
			{
				Engine.destroyed.Add((GameObject)obj);
			}
		}
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// A live object of that name that is active, with its parents.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		/// <summary>
		/// Calls the method of that name on each behaviour of the object.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					Engine.Call((MonoBehaviour)component, methodName);
				}
			}
		}

		internal GameObject Clone(Transform parent, Dictionary<object, object> clones)
		{
			GameObject clone = new GameObject(name);
			clone.tag = tag;
			clone.active = active;
			clone.transform.parent = parent;
			clone.transform.position = transform.position;
			clone.transform.rotation = transform.rotation;
			clones[this] = clone;
			clones[transform] = clone.transform;
			foreach (Component component in components)
			{
				if (!(component is Transform))
				{
					Component copy = component.CopyTo(clone);
					clone.components.Add(copy);
					clones[component] = copy;
				}
			}
			foreach (GameObject child in Engine.ChildrenOf(transform))
			{
				child.Clone(clone.transform, clones);
			}
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour)
			{
				((MonoBehaviour)copy).started = false;
			}
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// Runs the routine at once up to its first yield; the engine's frames resume it.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}
	}

	/// <summary>
	/// Position is in world space and a child moves with its parent; rotation is kept per object.
	/// </summary>
	public class Transform : Component
	{
		Vector3 localPosition;
		Transform parentTransform;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}

		/// <summary>
		/// Degrees from 0 to 360, applied in Unity's order: z, then x, then y.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				Quaternion q = rotation;
				return new Vector3(Degrees(Math.Asin(Math.Clamp(2*(q.w*q.x - q.y*q.z), -1, 1))), Degrees(Math.Atan2(2*(q.w*q.y + q.x*q.z), 1 - 2*(q.x*q.x + q.y*q.y))), Degrees(Math.Atan2(2*(q.w*q.z + q.x*q.y), 1 - 2*(q.x*q.x + q.z*q.z))));
			}
			set { rotation = Quaternion.Euler(value); }
		}

		static float Degrees(double radians)
		{
			double degrees = radians*180/Math.PI;
			return (float)(degrees < 0 ? degrees + 360 : degrees);
		}
	}
}
