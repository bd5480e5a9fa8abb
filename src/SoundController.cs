using UnityEngine;

public class SoundController
{
    public enum TIPO_BUS { EFX }

    //Un AudioSource con ese clip en el objeto, que no suena al despertar
    public static AudioSource CrearAudioSourceEFXDesdeCLip(GameObject go, AudioClip clip, TIPO_BUS bus)
    {
        AudioSource audioSource = go.AddComponent<AudioSource>();
        audioSource.clip = clip;
        audioSource.playOnAwake = false;
        return audioSource;
    }
}
