using UnityEngine;

/// <summary>
/// Carries no behaviour, because Start and Update are both empty.
/// </summary>
public class AudioCtrl : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
