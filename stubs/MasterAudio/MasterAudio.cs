// Stand-in for Master Audio (DarkTonic audio).
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio;

public class MasterAudio : MonoBehaviour
{
	public static Dictionary<string, string> playing = new();
	public static List<string> playedSounds = new();

	/// <summary>
	/// Only logs and records the name, playing no sound, unlike Master Audio.
	/// </summary>
	public static void PlaySound(string sType)
	{
		Debug.Log("MasterAudio PlaySound " + sType);
		playedSounds.Add(sType);
	}

	public static void StartPlaylist(string controller, string playlist) => playing[controller] = playlist;
	public static void StopPlaylist(string controller) => playing.Remove(controller);
	public static void StopAllPlaylists() => playing.Clear();

	public static void TriggerPlaylistClip(string controller, string clip)
	{
		if (playing.TryGetValue(controller, out var p)) playing[controller] = p.Split('/')[0] + "/" + clip;
	}
}
