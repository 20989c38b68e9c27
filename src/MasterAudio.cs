using UnityEngine;

/// <summary>
/// Global volume kept between 0 and 1 in the inspector.
/// </summary>
public class MasterAudio : MonoBehaviour
{

	[SerializeField, Range(0f, 1f)]
	private float masterVolume = 1f;

	void Update()
	{
		AudioListener.volume = masterVolume;
	}
	//actualiza constantemente el valor del sonido

	public void SetVolume(float vol)
	{
		// Takes the value as given; the Range attribute only bounds inspector edits.
		masterVolume = vol;
	}
	//asigna el valor del volumen que tienes
}
