/*
 * Keeps one music controller across scenes: the first instance persists, creates the MasterAudio
 * and playlist objects, starts the main-menu playlist and keeps master and playlist volume
 * following the stored SFX volume. Static helpers play playlists by name and mute or unmute all
 * audio.
 */
using DarkTonic.MasterAudio;
using System.Collections;
using UnityEngine;

public class MusicCtrl : MonoBehaviour {

    public static MusicCtrl Instance;
    public GameObject masterAudio;
    public GameObject playListCtrl;

    public static PlaylistController playlistController;

    /// <summary>
    /// A later copy destroys itself. The first waits one frame after creating the playlist
    /// controller before starting playback, since PlaylistPlay needs playlistController set.
    /// </summary>
    IEnumerator Start()
    {
        if (Instance)
        {
            UnityEngine.Object.Destroy(this.gameObject);
            yield break;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);

        UnityEngine.Object.Instantiate(masterAudio);
        GameObject g = UnityEngine.Object.Instantiate(playListCtrl);
        playlistController = g.GetComponent<PlaylistController>();
        playlistController.PlaylistVolume = 0.3f;
        g.transform.parent = this.transform;
        yield return null;
        MusicCtrl.PlaylistPlay("mainmenu");
        GlobalPersistanceData.SFXVolumeEvent.AddListener((val) =>
         {
             MasterAudio.MasterVolumeLevel = val;
             MasterAudio.PlaylistMasterVolume = val;
         });
        MasterAudio.MasterVolumeLevel = GlobalPersistanceData.Instance.SFXVolume;
        MasterAudio.PlaylistMasterVolume = GlobalPersistanceData.Instance.SFXVolume;
    }

    public static void PlaylistPlay(string name)
    {
        playlistController.StartPlaylist(name);
    }

    public static void Mute()
    {
        MasterAudio.MuteEverything();
    }

    public static void UnMute()
    {
        MasterAudio.UnmuteEverything();
    }
    void Update () {
		
	}
}
