using UnityEngine;

public class SFXController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        AudioSource source = GetComponent<AudioSource> ();
        source.volume = StaticData.Sound;
	}
}
