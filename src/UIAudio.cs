/*
 * Plays TapAudio at the world origin with GlobalPersistanceData's SFXVolume whenever this object's
 * Button is clicked or its Toggle changes, on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAudio : MonoBehaviour
{
    
    public Button BTN;
    public Toggle TOG;
	public AudioClip TapAudio;

	// Use this for initialization	
	public void Start ()
	{
	    BTN=GetComponent<Button>();
		TOG=GetComponent<Toggle>();
        if (BTN)
        {
            BTN.onClick.AddListener(PlayAudio);
        }

        if (TOG)
        {
            TOG.onValueChanged.AddListener((bool va) => { PlayAudio(); });
        }
    }
	
	void PlayAudio ()
	{
		AudioSource.PlayClipAtPoint (TapAudio, Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
	}
}
