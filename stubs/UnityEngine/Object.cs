// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), written for this project: Unity is not here. Only what the scripts use,
// behaving as Unity does; the Host class plays the engine's part (frames, lifecycle, scenes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model. A destroyed object, flagged by unisten, compares equal to
	/// null. Every GameObject registers itself in Host.objekti, which is the list that Find and
	/// FindWithTag search. Activation, enabling, reparenting, destruction, messages, invokes and
	/// coroutines are all handed to Host, which carries them out. A GameObject keeps its Transform
	/// as its first component, and Transforms link parents and children through roditelj and deca.
	/// </summary>
	public class Object
	{
		internal bool unisten;

		public string name { get; set; }

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = ReferenceEquals(x, null) || x.unisten;
			bool yNull = ReferenceEquals(y, null) || y.unisten;
			if (xNull || yNull)
			{
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static void Destroy(Object obj)
		{
			Host.Unisti(obj);
		}

		/// <summary>
		/// Here the flag always goes on the root of the target's hierarchy, so naming a child keeps
		/// its whole tree. Unity applies DontDestroyOnLoad only to root objects and warns when
		/// given a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			go.transform.koren.gameObject.trajan = true;
		}

		public static Object Instantiate(Object original)
		{
			return Host.Kopiraj(original);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Host.Kopiraj(original);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T kopija = (T)Host.Kopiraj(original);
			Transform t = (kopija as GameObject)?.transform ?? (kopija as Component).transform;
			t.position = position;
			t.rotation = rotation;
			return kopija;
		}

		internal Object Klon()
		{
			return (Object)MemberwiseClone();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> komponente = new List<Component>();
		internal bool aktivan = true;
		internal bool trajan;

		public Transform transform { get; private set; }
		public string tag { get; set; }
		public int layer { get; set; }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			transform = new Transform();
			transform.gameObject = this;
			transform.name = name;
			komponente.Add(transform);
			Host.objekti.Add(this);
		}

		internal GameObject(string name, Transform t)
		{
			this.name = name;
			tag = "Untagged";
			transform = t;
			t.gameObject = this;
			t.name = name;
			komponente.Add(t);
			Host.objekti.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return aktivan; }
		}

		public bool activeInHierarchy
		{
			get { return !unisten && aktivan && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (aktivan == value)
			{
				return;
			}
			Host.Promeni(this, () => aktivan = value);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T));
			c.gameObject = this;
			c.name = name;
			komponente.Add(c);
			Host.Probudi(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in komponente)
			{
				if (!c.unisten && c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> lista = new List<T>();
			foreach (Component c in komponente)
			{
				if (!c.unisten && c is T t)
				{
					lista.Add(t);
				}
			}
			return lista.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] sve = GetComponentsInChildren<T>();
			return sve.Length > 0 ? sve[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> lista = new List<T>();
			Skupi(transform, lista);
			return lista.ToArray();
		}

		static void Skupi<T>(Transform t, List<T> lista)
		{
			if (!t.gameObject.activeInHierarchy)
			{
				return;
			}
			lista.AddRange(t.gameObject.GetComponents<T>());
			foreach (Transform dete in t.deca.ToArray())
			{
				Skupi(dete, lista);
			}
		}

		/// <summary>
		/// A name containing a slash is matched here against the end of the object's path, with any
		/// leading slash dropped. So "b/c" also finds c under a parent named "ab", and "/a/c" is
		/// not tied to a root named a. Unity walks such a name down the hierarchy as a path, and a
		/// leading slash means it starts from the root.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objekti.ToArray())
			{
				if (go.activeInHierarchy && (go.name == name || (name.Contains("/") && go.Putanja().EndsWith(name.TrimStart('/')))))
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Host.objekti.ToArray())
			{
				if (go.activeInHierarchy && go.tag == tag)
				{
					return go;
				}
			}
			return null;
		}

		string Putanja()
		{
			return transform.parent == null ? name : transform.parent.gameObject.Putanja() + "/" + name;
		}

		public void SendMessage(string methodName)
		{
			Host.Posalji(this, methodName, null, false, true);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Host.Posalji(this, methodName, null, false, options == SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			Host.Posalji(this, methodName, value, true, true);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Host.Posalji(this, methodName, value, true, options == SendMessageOptions.RequireReceiver);
		}

		/// <summary>
		/// The options argument is ignored here: a missing receiver is never reported, on this
		/// object or on any child, even with RequireReceiver. In Unity, RequireReceiver reports an
		/// error when nothing receives the call.
		/// </summary>
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			foreach (Transform t in transform.deca.ToArray())
			{
				t.gameObject.BroadcastMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			}
			Host.Posalji(this, methodName, value, value != null, false);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, options);
		}

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		bool ukljucen = true;

		public bool enabled
		{
			get { return ukljucen; }
			set
			{
				if (ukljucen != value)
				{
					Host.Promeni(gameObject, () => ukljucen = value);
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return ukljucen && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool probudjen, startovan;

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Poziv { vlasnik = this, ime = methodName, vreme = Time.time + time, ponavljanje = -1f });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Poziv { vlasnik = this, ime = methodName, vreme = Time.time + time, ponavljanje = repeatRate });
		}

		public void CancelInvoke()
		{
			Host.invokes.RemoveAll(p => p.vlasnik == (object)this);
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(p => p.vlasnik == (object)this && p.ime == methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return Host.invokes.Exists(p => p.vlasnik == (object)this && p.ime == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.Pokreni(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Host.Pokreni(this, (IEnumerator)Host.Pozovi(this, methodName, null, false, true), methodName);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Host.Pokreni(this, (IEnumerator)Host.Pozovi(this, methodName, value, true, true), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Host.Zaustavi(k => k.vlasnik == this && k.ime == methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Host.Zaustavi(k => k.vlasnik == this && k.stek.Count > 0 && k.stek.ToArray()[k.stek.Count - 1] == routine);
		}

		public void StopAllCoroutines()
		{
			Host.Zaustavi(k => k.vlasnik == this);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 lokPoz;
		Quaternion lokRot = Quaternion.identity;
		Vector3 lokSkala = Vector3.one;
		Transform roditelj;
		internal List<Transform> deca = new List<Transform>();

		internal Transform koren
		{
			get { return roditelj == null ? this : roditelj.koren; }
		}

		public Transform parent
		{
			get { return roditelj; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 poz = position;
			Quaternion rot = rotation;
			Vector3 skala = lossyScale;
			Host.Promeni(gameObject, () =>
			{
				if (roditelj != null)
				{
					roditelj.deca.Remove(this);
				}
				roditelj = p;
				if (p != null)
				{
					p.deca.Add(this);
				}
			});
			if (worldPositionStays)
			{
				position = poz;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				lokSkala = new Vector3(Podeli(skala.x, ps.x), Podeli(skala.y, ps.y), Podeli(skala.z, ps.z));
			}
		}

		internal void PostaviRoditelja(Transform p)
		{
			roditelj = p;
			p.deca.Add(this);
		}

		static float Podeli(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		public int childCount
		{
			get { return deca.Count; }
		}

		public Transform GetChild(int index)
		{
			return deca[index];
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string deo in n.Split('/'))
			{
				t = t.deca.Find(d => d.gameObject.name == deo);
				if (t == null)
				{
					return null;
				}
			}
			return t;
		}

		public Transform FindChild(string n)
		{
			return Find(n);
		}

		public IEnumerator GetEnumerator()
		{
			return deca.ToArray().GetEnumerator();
		}

		public Vector3 localPosition
		{
			get { return lokPoz; }
			set { lokPoz = value; }
		}

		public Quaternion localRotation
		{
			get { return lokRot; }
			set { lokRot = value; }
		}

		public Vector3 localScale
		{
			get { return lokSkala; }
			set { lokSkala = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return lokRot.eulerAngles; }
			set { lokRot = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return roditelj == null ? lokPoz : roditelj.TransformPoint(lokPoz); }
			set { lokPoz = roditelj == null ? value : roditelj.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return roditelj == null ? lokRot : roditelj.rotation * lokRot; }
			set { lokRot = roditelj == null ? value : Quaternion.Inverse(roditelj.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return roditelj == null ? lokSkala : Vector3.Scale(roditelj.lossyScale, lokSkala); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 u = lokRot * Vector3.Scale(lokSkala, p) + lokPoz;
			return roditelj == null ? u : roditelj.TransformPoint(u);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 u = (roditelj == null ? p : roditelj.InverseTransformPoint(p)) - lokPoz;
			u = Quaternion.Inverse(lokRot) * u;
			return new Vector3(Podeli(u.x, lokSkala.x), Podeli(u.y, lokSkala.y), Podeli(u.z, lokSkala.z));
		}

		public void Rotate(Vector3 eulers)
		{
			Rotate(eulers, Space.Self);
		}

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self)
			{
				lokRot = lokRot * Quaternion.Euler(eulers);
			}
			else
			{
				rotation = Quaternion.Euler(eulers) * rotation;
			}
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}

	public sealed class RectTransform : Transform
	{
	}

	public enum Space
	{
		World = 0,
		Self = 1
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
