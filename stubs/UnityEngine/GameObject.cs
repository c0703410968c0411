// Stand-in for the Unity engine (UnityEngine): GameObject, Component, Behaviour and Transform hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool activeSelfValue = true;
		internal bool live;
		internal bool asset;
		internal bool keep;
		string tagValue = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool register)
		{
			objName = name;
			tr = new Transform();
			tr.go = this;
			tr.awoken = true;
			components.Add(tr);
			if (register)
				EngineLoop.Register(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }

		public string tag
		{
			get { return tagValue; }
			set { tagValue = value; }
		}

		public bool activeInHierarchy
		{
			get { return activeSelfValue && (tr.parentTransform == null || tr.parentTransform.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value)
				return;
			List<GameObject> tree = tr.Subtree();
			bool[] before = new bool[tree.Count];
			for (int i = 0; i < tree.Count; i++)
				before[i] = tree[i].activeInHierarchy;
			activeSelfValue = value;
			if (!live)
				return;
			for (int i = 0; i < tree.Count; i++)
				if (!tree[i].destroyed && tree[i].activeInHierarchy != before[i])
					EngineLoop.SetLive(tree[i], !before[i]);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			if (live)
			{
				if (c is MonoBehaviour)
					EngineLoop.behaviours.Add((MonoBehaviour)c);
				if (activeInHierarchy)
					EngineLoop.Awaken(c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineLoop.objects)
				if (!go.destroyed && go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in EngineLoop.objects)
				if (!go.destroyed && go.tagValue == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in EngineLoop.objects)
				if (!go.destroyed && go.tagValue == tag && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.tr; } }

		public string tag { get { return go.tag; } }

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public T GetComponent<T>() { return go.GetComponent<T>(); }

		internal virtual void OnAwake() { }

		internal virtual void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			CopyFields(src, this, typeof(Component), map);
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value)
					return;
				enabledValue = value;
				if (awoken && go.live && go.activeInHierarchy && this is MonoBehaviour)
					((MonoBehaviour)this).Send(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Transform : Component
	{
		internal Vector3 lp;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = Vector3.one;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition
		{
			get { return lp; }
			set { lp = value; }
		}

		public Quaternion localRotation
		{
			get { return lr; }
			set { lr = value; }
		}

		public Vector3 localScale
		{
			get { return ls; }
			set { ls = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return lr.eulerAngles; }
			set { lr = Quaternion.Euler(value); }
		}

		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? ls : Vector3.Scale(parentTransform.lossyScale, ls); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? lp : parentTransform.TransformPoint(lp); }
			set { lp = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? lr : parentTransform.rotation * lr; }
			set { lr = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (value == parentTransform)
					return;
				Vector3 p = position;
				Quaternion r = rotation;
				List<GameObject> tree = Subtree();
				bool[] before = new bool[tree.Count];
				for (int i = 0; i < tree.Count; i++)
					before[i] = tree[i].activeInHierarchy;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
					if (value.gameObject.asset && !go.asset)
						EngineLoop.MakeAsset(go);
				}
				position = p;
				rotation = r;
				if (!go.live)
					return;
				for (int i = 0; i < tree.Count; i++)
					if (!tree[i].destroyed && tree[i].activeInHierarchy != before[i])
						EngineLoop.SetLive(tree[i], !before[i]);
			}
		}

		public Transform GetChild(int index) { return children[index]; }

		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 1e-6f)
				rotation = Quaternion.LookRotation(d, Vector3.up);
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * Vector3.Scale(lossyScale, p);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x == 0f ? 0f : l.x / s.x, s.y == 0f ? 0f : l.y / s.y, s.z == 0f ? 0f : l.z / s.z);
		}

		internal List<GameObject> Subtree()
		{
			List<GameObject> list = new List<GameObject>();
			AddSubtree(list);
			return list;
		}

		void AddSubtree(List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform c in children)
				c.AddSubtree(list);
		}
	}
}
