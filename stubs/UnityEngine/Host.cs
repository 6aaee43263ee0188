// Stand-in for the Unity engine's own loop, written for this project: Unity is not here.
// Host is the one host-only class: a test or the start plays the engine's part through it
// (frames, input, scene loads, prefabs, the data folder) and reads what the stand-ins recorded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Poziv
		{
			public MonoBehaviour vlasnik;
			public string ime;
			public float vreme, ponavljanje;
		}

		internal class Korutina
		{
			public MonoBehaviour vlasnik;
			public string ime;
			public Stack<IEnumerator> stek = new Stack<IEnumerator>();
			public Coroutine handle = new Coroutine();
			public int frejmDo;
			public float vremeDo;
			public bool krajFrejma;
			public object ceka;
		}

		class Ucitavanje
		{
			public int scena, frejmDo;
			public AsyncOperation op;
		}

		internal static readonly List<GameObject> objekti = new List<GameObject>();
		internal static readonly List<Poziv> invokes = new List<Poziv>();
		static readonly List<Korutina> korutine = new List<Korutina>();
		static readonly List<Object> zaUnistenje = new List<Object>();
		static readonly List<Ucitavanje> ucitavanja = new List<Ucitavanje>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static int frejm;
		internal static bool uFrejmu;
		static string dataPath;
		static bool privremeniFolder;

		/// <summary>Runs when scene n has loaded, before OnLevelWasLoaded: the host puts that scene's objects in it.</summary>
		public static Action<int> OnSceneLoad;
		/// <summary>Exceptions thrown by scripts inside engine callbacks (logged, as Unity does).</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool QuitCalled;

		/// <summary>The folder Application.persistentDataPath names: PROGRAM_DATA, else the user's local data folder + "/Program".</summary>
		public static string DataPath
		{
			get
			{
				if (dataPath == null)
				{
					dataPath = Environment.GetEnvironmentVariable("PROGRAM_DATA");
					if (string.IsNullOrEmpty(dataPath))
					{
						dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Program");
					}
					Directory.CreateDirectory(dataPath);
				}
				return dataPath;
			}
			set { dataPath = value; }
		}

		/// <summary>The app is closed and opened again: every object goes (OnDisable, OnDestroy), time, input, the loaded
		/// level and scheduled work start over; PlayerPrefs and files stay, as on the phone.</summary>
		public static void Relaunch()
		{
			foreach (GameObject go in objekti.ToList())
			{
				if (!go.unisten && go.transform.parent == null)
				{
					UnistiOdmah(go);
				}
			}
			PocniIspocetka();
		}

		// What a new launch starts without: objects, scheduled work, frames, time, input, the loaded level.
		static void PocniIspocetka()
		{
			objekti.Clear();
			invokes.Clear();
			korutine.Clear();
			zaUnistenje.Clear();
			ucitavanja.Clear();
			frejm = 0;
			uFrejmu = false;
			Time.Resetuj();
			Input.Resetuj();
			Application.Resetuj();
		}

		/// <summary>Clears every object, PlayerPrefs, input, time, loaded level and record; tests get one empty temporary data folder.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objekti)
			{
				go.unisten = true;
				foreach (Component c in go.komponente)
				{
					c.unisten = true;
				}
			}
			PocniIspocetka();
			prefabs.Clear();
			Errors.Clear();
			OpenedUrls.Clear();
			QuitCalled = false;
			OnSceneLoad = null;
			if (!privremeniFolder)
			{
				privremeniFolder = true;
				dataPath = Path.Combine(Path.GetTempPath(), "program-test-" + Environment.ProcessId);
			}
			if (Directory.Exists(dataPath))
			{
				Directory.Delete(dataPath, true);
			}
			Directory.CreateDirectory(dataPath);
			PlayerPrefs.Isprazni();
			Screen.width = 1280;
			Screen.height = 720;
			AudioListener.volume = 1f;
			TouchScreenKeyboard.poslednja = null;
			AndroidJavaObject.Calls.Clear();
			GPlaySkripta.Obrisi();
			Binder.Obrisi();
			EveryPlayKontrola.Obrisi();
		}

		// ---- input for the next frame (down/up states last one frame) ----

		public static void MouseDown(Vector3 screenPosition)
		{
			Input.mousePosition = screenPosition;
			Input.misDole = true;
			Input.misDrzi = true;
		}

		public static void MouseUp(Vector3 screenPosition)
		{
			Input.mousePosition = screenPosition;
			Input.misGore = true;
			Input.misDrzi = false;
		}

		public static void MouseMove(Vector3 screenPosition)
		{
			Input.mousePosition = screenPosition;
		}

		public static void Touches(params Touch[] touches)
		{
			Input.touches = touches;
		}

		public static void Key(KeyCode key)
		{
			Input.tasteri.Add(key);
		}

		public static void ScreenSize(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static void Internet(bool reachable)
		{
			Application.internetReachability = reachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		}

		/// <summary>Registers the engine asset Resources.Load(path) gives for a prefab (prefabs are not written).</summary>
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			prefabs[path] = prefab;
		}

		internal static GameObject Prefab(string path)
		{
			GameObject go;
			return prefabs.TryGetValue(path, out go) ? go : null;
		}

		/// <summary>A new object holding a RectTransform (UI) instead of a Transform.</summary>
		public static GameObject CreateUI(string name)
		{
			return new GameObject(name, new RectTransform());
		}

		/// <summary>The phone sends the game to the background (true) or brings it back (false): every live behaviour
		/// gets OnApplicationPause, as the engine sends it.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Zive())
			{
				if (Zivo(mb))
				{
					Pozovi(mb, "OnApplicationPause", paused, true, false);
				}
			}
		}

		// ---- frames ----

		public static void Frames(int count, float deltaTime)
		{
			for (int i = 0; i < count; i++)
			{
				Frame(deltaTime);
			}
		}

		public static void Frame(float deltaTime)
		{
			frejm++;
			uFrejmu = true;
			Time.Napreduj(deltaTime);
			foreach (MonoBehaviour mb in Zive())
			{
				if (!mb.startovan && Zivo(mb))
				{
					mb.startovan = true;
					IEnumerator e = Pozovi(mb, "Start", null, false, false) as IEnumerator;
					if (e != null)
					{
						Pokreni(mb, e, null);
					}
				}
			}
			// Each Frame calls FixedUpdate exactly once, whatever deltaTime or timeScale; Unity
			// runs it per fixed timestep, zero or several times a frame, and not at all at
			// timeScale 0.
			Posalji("FixedUpdate");
			Posalji("Update");
			foreach (Poziv p in invokes.OrderBy(x => x.vreme).ToList())
			{
				if (p.vreme > Time.time || !invokes.Contains(p))
				{
					continue;
				}
				if (p.ponavljanje >= 0f)
				{
					p.vreme = Time.time + Math.Max(p.ponavljanje, 0.0001f);
				}
				else
				{
					invokes.Remove(p);
				}
				if (p.vlasnik.unisten)
				{
					invokes.Remove(p);
					continue;
				}
				Pozovi(p.vlasnik, p.ime, null, false, true);
			}
			foreach (Korutina k in korutine.ToList())
			{
				if (!k.krajFrejma && Spremna(k))
				{
					Korak(k);
				}
			}
			Posalji("LateUpdate");
			foreach (Korutina k in korutine.ToList())
			{
				if (k.krajFrejma && Spremna(k))
				{
					Korak(k);
				}
			}
			foreach (Object o in zaUnistenje.ToList())
			{
				UnistiOdmah(o);
			}
			zaUnistenje.Clear();
			foreach (Ucitavanje u in ucitavanja.ToList())
			{
				if (u.frejmDo <= frejm)
				{
					ucitavanja.Remove(u);
					Ucitaj(u.scena);
					u.op.isDone = true;
					u.op.progress = 1f;
				}
			}
			Input.PosleFrejma();
			uFrejmu = false;
		}

		static void Posalji(string poruka)
		{
			foreach (MonoBehaviour mb in Zive())
			{
				if (Zivo(mb))
				{
					Pozovi(mb, poruka, null, false, false);
				}
			}
		}

		static bool Zivo(MonoBehaviour mb)
		{
			return !mb.unisten && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Zive()
		{
			List<MonoBehaviour> lista = new List<MonoBehaviour>();
			foreach (GameObject go in objekti.ToList())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.komponente.ToList())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && mb.enabled)
						{
							lista.Add(mb);
						}
					}
				}
			}
			return lista;
		}

		// ---- scenes ----

		internal static AsyncOperation Zakazi(int scena, bool async)
		{
			AsyncOperation op = new AsyncOperation();
			ucitavanja.Add(new Ucitavanje { scena = scena, op = op, frejmDo = frejm + (async || !uFrejmu ? 1 : 0) });
			return op;
		}

		static void Ucitaj(int scena)
		{
			Application.loadedLevel = scena;
			foreach (GameObject go in objekti.ToList())
			{
				if (!go.unisten && go.transform.parent == null && !go.trajan)
				{
					UnistiOdmah(go);
				}
			}
			if (OnSceneLoad != null)
			{
				OnSceneLoad(scena);
			}
			foreach (MonoBehaviour mb in Zive())
			{
				Pozovi(mb, "OnLevelWasLoaded", scena, true, false);
			}
		}

		// ---- lifecycle ----

		internal static void Probudi(Component c)
		{
			Promeni(c.gameObject, null, c);
		}

		internal static void Promeni(GameObject go, Action promena)
		{
			Promeni(go, promena, null);
		}

		// Runs a change to activity, enabled state or parenting, then sends Awake/OnEnable/OnDisable
		// to the behaviours of the subtree whose state it changed, as Unity does.
		static void Promeni(GameObject go, Action promena, Component novi)
		{
			List<MonoBehaviour> sve = new List<MonoBehaviour>();
			SkupiPodstablo(go.transform, sve);
			HashSet<MonoBehaviour> pre = new HashSet<MonoBehaviour>(sve.Where(m => m != novi && Zivo(m)));
			HashSet<GameObject> aktivniPre = new HashSet<GameObject>(sve.Where(m => m.gameObject.activeInHierarchy).Select(m => m.gameObject));
			if (promena != null)
			{
				promena();
			}
			foreach (MonoBehaviour mb in sve)
			{
				if (pre.Contains(mb) && !Zivo(mb))
				{
					Pozovi(mb, "OnDisable", null, false, false);
				}
				if (aktivniPre.Contains(mb.gameObject) && !mb.gameObject.activeInHierarchy)
				{
					Zaustavi(k => k.vlasnik == mb);
				}
			}
			foreach (MonoBehaviour mb in sve)
			{
				if (mb.unisten || !mb.gameObject.activeInHierarchy)
				{
					continue;
				}
				if (!mb.probudjen)
				{
					mb.probudjen = true;
					Pozovi(mb, "Awake", null, false, false);
				}
				if (!pre.Contains(mb) && Zivo(mb))
				{
					Pozovi(mb, "OnEnable", null, false, false);
				}
			}
		}

		static void SkupiPodstablo(Transform t, List<MonoBehaviour> lista)
		{
			foreach (Component c in t.gameObject.komponente.ToList())
			{
				if (c is MonoBehaviour && !c.unisten)
				{
					lista.Add((MonoBehaviour)c);
				}
			}
			foreach (Transform dete in t.deca.ToList())
			{
				SkupiPodstablo(dete, lista);
			}
		}

		internal static void Unisti(Object o)
		{
			if (!ReferenceEquals(o, null) && !zaUnistenje.Contains(o))
			{
				zaUnistenje.Add(o);
			}
		}

		static void UnistiOdmah(Object o)
		{
			if (o.unisten)
			{
				return;
			}
			GameObject go = o as GameObject;
			Component komponenta = o as Component;
			if (komponenta is Transform)
			{
				go = komponenta.gameObject;
			}
			if (go != null)
			{
				List<MonoBehaviour> sve = new List<MonoBehaviour>();
				SkupiPodstablo(go.transform, sve);
				foreach (MonoBehaviour mb in sve)
				{
					if (Zivo(mb))
					{
						Pozovi(mb, "OnDisable", null, false, false);
					}
				}
				foreach (MonoBehaviour mb in sve)
				{
					if (mb.probudjen)
					{
						Pozovi(mb, "OnDestroy", null, false, false);
					}
				}
				if (go.transform.parent != null)
				{
					go.transform.parent.deca.Remove(go.transform);
				}
				OznaciUnisten(go.transform);
				return;
			}
			MonoBehaviour m = o as MonoBehaviour;
			if (m != null)
			{
				if (Zivo(m))
				{
					Pozovi(m, "OnDisable", null, false, false);
				}
				if (m.probudjen)
				{
					Pozovi(m, "OnDestroy", null, false, false);
				}
				Ocisti(m);
			}
			if (komponenta != null)
			{
				komponenta.gameObject.komponente.Remove(komponenta);
			}
			o.unisten = true;
		}

		static void OznaciUnisten(Transform t)
		{
			foreach (Transform dete in t.deca)
			{
				OznaciUnisten(dete);
			}
			t.gameObject.unisten = true;
			foreach (Component c in t.gameObject.komponente)
			{
				c.unisten = true;
				if (c is MonoBehaviour)
				{
					Ocisti((MonoBehaviour)c);
				}
			}
			objekti.Remove(t.gameObject);
		}

		static void Ocisti(MonoBehaviour mb)
		{
			invokes.RemoveAll(p => p.vlasnik == (object)mb);
			Zaustavi(k => k.vlasnik == mb);
		}

		// ---- Instantiate: a copy of the object, its children and its components' fields ----

		internal static Object Kopiraj(Object original)
		{
			GameObject go = original as GameObject;
			Component komponenta = original as Component;
			if (go == null && komponenta == null)
			{
				return original.Klon();
			}
			GameObject izvor = go ?? komponenta.gameObject;
			Dictionary<Object, Object> mapa = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject kopija = KopirajObjekat(izvor, mapa);
			kopija.name = izvor.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> par in mapa.ToList())
			{
				if (par.Value is Component && !(par.Value is Transform))
				{
					Preslikaj(par.Value, mapa);
				}
			}
			Promeni(kopija, null, null);
			return go != null ? kopija : mapa[komponenta];
		}

		static GameObject KopirajObjekat(GameObject izvor, Dictionary<Object, Object> mapa)
		{
			GameObject kopija = izvor.transform is RectTransform ? CreateUI(izvor.name) : new GameObject(izvor.name);
			kopija.aktivan = izvor.aktivan;
			kopija.tag = izvor.tag;
			kopija.layer = izvor.layer;
			kopija.transform.localPosition = izvor.transform.localPosition;
			kopija.transform.localRotation = izvor.transform.localRotation;
			kopija.transform.localScale = izvor.transform.localScale;
			mapa[izvor] = kopija;
			mapa[izvor.transform] = kopija.transform;
			foreach (Component c in izvor.komponente)
			{
				if (c is Transform || c.unisten)
				{
					continue;
				}
				Component k = (Component)c.Klon();
				k.gameObject = kopija;
				MonoBehaviour mb = k as MonoBehaviour;
				if (mb != null)
				{
					mb.probudjen = false;
					mb.startovan = false;
				}
				kopija.komponente.Add(k);
				mapa[c] = k;
			}
			foreach (Transform dete in izvor.transform.deca)
			{
				GameObject d = KopirajObjekat(dete.gameObject, mapa);
				d.transform.PostaviRoditelja(kopija.transform);
			}
			return kopija;
		}

		static void Preslikaj(Object kopija, Dictionary<Object, Object> mapa)
		{
			for (Type t = kopija.GetType(); t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(kopija);
					Object o = v as Object;
					Array niz = v as Array;
					if (o != null && mapa.ContainsKey(o))
					{
						f.SetValue(kopija, mapa[o]);
					}
					else if (niz != null)
					{
						Array novi = (Array)niz.Clone();
						for (int i = 0; i < novi.Length; i++)
						{
							Object e = novi.GetValue(i) as Object;
							if (e != null && mapa.ContainsKey(e))
							{
								novi.SetValue(mapa[e], i);
							}
						}
						f.SetValue(kopija, novi);
					}
				}
			}
		}

		// ---- messages by name ----

		internal static void Posalji(GameObject go, string ime, object vrednost, bool saVrednoscu, bool obavezno)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			bool primljeno = false;
			foreach (Component c in go.komponente.ToList())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.unisten && Metod(mb.GetType(), ime, saVrednoscu) != null)
				{
					primljeno = true;
					Pozovi(mb, ime, vrednost, saVrednoscu, false);
				}
			}
			if (!primljeno && obavezno)
			{
				Debug.LogError("SendMessage " + ime + " has no receiver!");
			}
		}

		static MethodInfo Metod(Type tip, string ime, bool saVrednoscu)
		{
			MethodInfo nula = null;
			for (Type t = tip; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != ime)
					{
						continue;
					}
					int n = m.GetParameters().Length;
					if (n == 1 && saVrednoscu)
					{
						return m;
					}
					if (n == 0 && nula == null)
					{
						nula = m;
					}
				}
			}
			return nula;
		}

		// Calls a script method by name with 0 or 1 argument; an exception is logged and recorded, as the engine does.
		internal static object Pozovi(MonoBehaviour mb, string ime, object vrednost, bool saVrednoscu, bool obavezno)
		{
			MethodInfo m = Metod(mb.GetType(), ime, saVrednoscu);
			if (m == null)
			{
				if (obavezno)
				{
					Debug.LogError("Trying to call method " + mb.GetType().Name + "." + ime + " which does not exist.");
				}
				return null;
			}
			object[] args = new object[0];
			if (m.GetParameters().Length == 1)
			{
				Type pt = m.GetParameters()[0].ParameterType;
				args = new object[] { vrednost == null || pt.IsInstanceOfType(vrednost) ? vrednost : Convert.ChangeType(vrednost, pt) };
			}
			try
			{
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Greska(e.InnerException);
				return null;
			}
		}

		static void Greska(Exception e)
		{
			Errors.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- coroutines ----

		internal static Coroutine Pokreni(MonoBehaviour mb, IEnumerator rutina, string ime)
		{
			if (rutina == null)
			{
				return null;
			}
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.gameObject.name + "' is inactive!");
				return null;
			}
			Korutina k = new Korutina { vlasnik = mb, ime = ime };
			k.stek.Push(rutina);
			korutine.Add(k);
			Korak(k);
			return k.handle;
		}

		internal static void Zaustavi(Predicate<Korutina> uslov)
		{
			foreach (Korutina k in korutine.Where(x => uslov(x)).ToList())
			{
				korutine.Remove(k);
			}
		}

		static bool Spremna(Korutina k)
		{
			if (frejm < k.frejmDo || Time.time < k.vremeDo)
			{
				return false;
			}
			Coroutine c = k.ceka as Coroutine;
			AsyncOperation op = k.ceka as AsyncOperation;
			return (c == null || c.gotova) && (op == null || op.isDone);
		}

		static void Korak(Korutina k)
		{
			k.ceka = null;
			k.krajFrejma = false;
			k.vremeDo = 0f;
			while (korutine.Contains(k))
			{
				IEnumerator vrh = k.stek.Peek();
				bool dalje;
				try
				{
					dalje = vrh.MoveNext();
				}
				catch (Exception e)
				{
					Greska(e);
					dalje = false;
					k.stek.Clear();
					k.stek.Push(vrh);
				}
				if (!dalje)
				{
					k.stek.Pop();
					if (k.stek.Count == 0)
					{
						korutine.Remove(k);
						k.handle.gotova = true;
					}
					continue;
				}
				object y = vrh.Current;
				if (y is IEnumerator)
				{
					k.stek.Push((IEnumerator)y);
					continue;
				}
				// Anything else yielded, WaitForFixedUpdate included, resumes in the next frame's
				// pass after Update and the invokes; Unity resumes WaitForFixedUpdate right after
				// the next FixedUpdate step.
				k.frejmDo = frejm + 1;
				if (y is WaitForSeconds)
				{
					k.vremeDo = Time.time + ((WaitForSeconds)y).sekunde;
				}
				else if (y is WaitForEndOfFrame)
				{
					// Resumes after LateUpdate with no rendering in between; if yielded between
					// frames, it waits for the next frame.
					k.krajFrejma = true;
					k.frejmDo = uFrejmu ? frejm : frejm + 1;
				}
				else if (y is Coroutine || y is AsyncOperation)
				{
					k.ceka = y;
					k.frejmDo = frejm;
				}
				return;
			}
		}
	}
}
