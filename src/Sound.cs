using System;
using UnityEngine;

/// A single "sound" in our list of sounds.
/// This class is a serializable container.
[Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    /// <summary>
    /// Volume and pitch are kept between 0 and 1 in the inspector.
    /// </summary>
    [Range(0f, 1f)] public float volume;
    [Range(0f, 1f)] public float pitch;

    /// <summary>
    /// Hidden because the source is assigned at runtime, not in the inspector.
    /// </summary>
    [HideInInspector]
    public AudioSource source;
    public bool loop;
}
