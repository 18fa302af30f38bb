// Stand-in for Realistic Car Controller's audio helper: makes a child AudioSource with the given settings.
using UnityEngine;

public static class RCCCreateAudioSource
{
    // destroyAfterFinished is not used by any caller and is not modelled.
    public static AudioSource NewAudioSource(GameObject go, string audioName, float minDistance, float maxDistance, float volume, AudioClip audioClip, bool loop, bool playNow, bool destroyAfterFinished)
    {
        GameObject audioObject = new GameObject(audioName);
        audioObject.transform.SetParent(go.transform, false);
        AudioSource source = audioObject.AddComponent<AudioSource>();
        source.volume = volume;
        source.clip = audioClip;
        source.loop = loop;
        if (playNow)
            source.Play();
        return source;
    }
}
