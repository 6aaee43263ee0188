/*
 * Plays sounds[index]; a null array, a bad index or an empty slot does nothing.
 */
using UnityEngine;

public class SoundControlChicken : MonoBehaviour
{
	public AudioSource[] sounds;

	public void PustiZvuk(int index)
	{
		if (sounds != null && index >= 0 && index < sounds.Length && sounds[index] != null)
		{
			sounds[index].Play();
		}
	}
}
