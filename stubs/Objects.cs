// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Transform, Camera and the
// script attributes): a plain hierarchy that the host builds and calls by hand. It renders nothing and
// runs no scripts itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		/// <summary>This object's components of type T, then those of every descendant.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = components.OfType<T>().ToList();
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(string type)
		{
			return gameObject.components.Find(c => c.GetType().Name == type);
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			// Keeps the local values as they are, unlike Unity, where setting parent keeps the
			// world position and rotation.
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		/// <summary>The direct child of that name, or null.</summary>
		public Transform Find(string name)
		{
			return children.Find(c => c.name == name);
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 scale = localScale;
				if (parent != null)
					scale.Scale(parent.lossyScale);
				return scale;
			}
		}

		public Vector3 localEulerAngles
		{
			set { localRotation = Quaternion.Euler(value); }
		}
	}

	public class Camera : Behaviour
	{
		public float fov = 60;
		public float aspect = 1;
		public Color backgroundColor;
		/// <summary>
		/// A field computed only by ResetProjectionMatrix, so changing fov or aspect leaves it
		/// stale until that is called; in Unity the projection follows fov and aspect unless it has
		/// been set.
		/// </summary>
		public Matrix4x4 projectionMatrix;

		public Camera()
		{
			ResetProjectionMatrix();
		}

		public void ResetProjectionMatrix()
		{
			projectionMatrix = Matrix4x4.Perspective(fov, aspect, 0.3f, 1000f);
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
