using System;
using UnityEngine;

/// <summary>
/// Plays the sound effects, found by clip name, through its AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    [Tooltip("The clips that PlaySfx finds by name")]
    public AudioClip[] sfxClips;

    static SoundManager instance;

    AudioSource audioSource;

    void Awake()
    {
        instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public static void PlaySfx(string clipName)
    {
        instance.audioSource.PlayOneShot(Array.Find(instance.sfxClips, clip => clip.name == clipName));
    }
}
