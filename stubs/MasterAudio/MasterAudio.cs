// Stand-in for the Master Audio package: an audio device stand-in that prints what it plays.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        public static void PlaySound(string sType)
        {
            // Only logs the name; Master Audio itself would play the named sound.
            Debug.Log("sound: " + sType);
        }

        public static void StartPlaylist(string playlistControllerName, string playlistName)
        {
            Debug.Log("playlist: " + playlistName);
            PlaylistController.InstanceByName(playlistControllerName, true).startPlaylistName = playlistName;
        }

        public static class PersistentAudioSettings
        {
            public static float MusicVolume { get { return PlayerPrefs.GetFloat("MusicVolume", 1f); } }

            public static float MixerVolume { get { return PlayerPrefs.GetFloat("MixerVolume", 1f); } }
        }
    }
}
