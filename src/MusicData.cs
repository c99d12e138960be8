/*
 * Pairs a track's display name with its clip, and is serializable so arrays of it can be edited in
 * the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class MusicData
{
    public string MusicName;
    public AudioClip MusicClip;
}
