// Stand-in for Unity's animation, sound, rendering and UI components, written for this project:
// Unity is not here. Nothing is played or drawn: each keeps the values set and the state asked for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's animation, sound, rendering and UI components by only storing the values
	/// and flags set on them.
	/// </summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parametri = new Dictionary<string, object>();
		public string playedState;
		public bool playback;

		public void SetBool(string name, bool value) { parametri[name] = value; }
		public void SetFloat(string name, float value) { parametri[name] = value; }
		public void SetInteger(string name, int value) { parametri[name] = value; }
		public void SetTrigger(string name) { parametri[name] = true; }
		public bool GetBool(string name) { object v; return parametri.TryGetValue(name, out v) && v is bool && (bool)v; }
		public float GetFloat(string name) { object v; return parametri.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public int GetInteger(string name) { object v; return parametri.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		public void Play(string stateName) { playedState = stateName; }
		public void StartPlayback() { playback = true; }
		public void StopPlayback() { playback = false; }
	}

	public sealed class AnimationState
	{
		public string name;
		public float time { get; set; }
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> stanja = new Dictionary<string, AnimationState>();
		public string played;

		/// <summary>
		/// An unknown name creates and keeps a new state here, whereas Unity returns null for a
		/// clip the Animation does not have.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				if (!stanja.ContainsKey(name))
				{
					stanja[name] = new AnimationState { name = name };
				}
				return stanja[name];
			}
		}

		/// <summary>
		/// Always returns true here, whereas Unity returns false when there is no clip of that
		/// name.
		/// </summary>
		public bool Play(string animation)
		{
			played = animation;
			return true;
		}

		public IEnumerator GetEnumerator()
		{
			return stanja.Values.GetEnumerator();
		}
	}

	public class AudioBehaviour : Behaviour
	{
	}

	public sealed class AudioListener : AudioBehaviour
	{
		public static float volume { get; set; } = 1f;
	}

	public sealed class AudioSource : AudioBehaviour
	{
		public bool loop;
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
		public Color startColor { get; set; } = Color.white;
		public bool isPlaying { get; private set; }
		public int emitted;

		public void Play(bool withChildren) { isPlaying = true; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Emit(int count) { emitted += count; }
		public bool IsAlive(bool withChildren) { return isPlaying; }
	}

	public sealed class Font : Object
	{
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		Material materijal;
		public bool enabled { get; set; } = true;
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }

		public Material material
		{
			get { return materijal ?? (materijal = new Material()); }
			set { materijal = value; }
		}
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
		public Sprite sprite { get; set; }
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public void BakeMesh(Mesh mesh) { }
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; }
		public Font font { get; set; }
	}

	public class GUIElement : Behaviour
	{
	}

	public sealed class GUIText : GUIElement
	{
		public string text { get; set; }
	}

	namespace Audio
	{
		public class AudioMixer : Object
		{
			public readonly Dictionary<string, float> values = new Dictionary<string, float>();

			/// <summary>
			/// Always returns true here, whereas Unity returns false when the mixer exposes no
			/// parameter of that name.
			/// </summary>
			public bool SetFloat(string name, float value)
			{
				values[name] = value;
				return true;
			}
		}
	}

	namespace EventSystems
	{
		public abstract class UIBehaviour : MonoBehaviour
		{
		}
	}

	namespace UI
	{
		public abstract class Graphic : EventSystems.UIBehaviour
		{
		}

		public abstract class MaskableGraphic : Graphic
		{
		}

		public class Image : MaskableGraphic
		{
			public Sprite sprite { get; set; }
		}

		public class Text : MaskableGraphic
		{
			public string text { get; set; }
		}

		public class ScrollRect : EventSystems.UIBehaviour
		{
			public RectTransform content { get; set; }
			public bool horizontal { get; set; } = true;
			public Vector2 velocity { get; set; }
		}
	}
}
