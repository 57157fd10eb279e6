using System;
using UnityEngine;

/// <summary>
/// Gives each Sound its own AudioSource and plays them by name.
/// </summary>
public class TankSoundManager : MonoBehaviour
{
    public static TankSoundManager _tankSoundManager;
    public Sound[] sounds;

    void Awake()
    {
        _tankSoundManager = this;
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    public void play(string name)
    {
        Array.Find(sounds, s => s.name == name)?.source.Play();
    }
}
