/*
 * Plays one-shot clips through one shared AudioSource, made on first use and remade once
 * destroyed.
 */
using UnityEngine;

public static class AudioPlayerHelper
{
    static AudioSource _source;

    public static void Play(AudioClip clip)
    {
        if (!_source)
        {
            _source = new GameObject("AudioPlayer").AddComponent<AudioSource>();
        }
        _source.PlayOneShot(clip);
    }
}
