// Stands in for Dark Tonic's Master Audio: MasterAudio and PlaylistController (plain stand-in: the audio device;
// keeps volumes, mute and the playlist, and logs what it would play).
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        static bool muted;

        public static float MasterVolumeLevel { get; set; } = 1f;
        public static float PlaylistMasterVolume { get; set; } = 1f;

        public static bool PlaySound3DAtVector3AndForget(string sType, Vector3 sourcePosition, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            if (muted) return false;
            Debug.Log("MasterAudio: sound " + sType + " at " + sourcePosition + " volume " + volumePercentage * MasterVolumeLevel);
            return true;
        }

        public static void MuteEverything()
        {
            muted = true;
            Debug.Log("MasterAudio: mute");
        }

        public static void UnmuteEverything()
        {
            muted = false;
            Debug.Log("MasterAudio: unmute");
        }
    }

    public class PlaylistController : MonoBehaviour
    {
        public float PlaylistVolume { get; set; } = 1f;

        public void StartPlaylist(string playlistName)
        {
            Debug.Log("MasterAudio: playlist " + playlistName + " volume " + PlaylistVolume * MasterAudio.PlaylistMasterVolume);
        }
    }
}
