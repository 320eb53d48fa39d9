/*
 * Pulses this renderer's _RimPower between 0 and 4, one cycle every 4/3 s.
 */
using UnityEngine;

public class Twinkle : MonoBehaviour {
	
	void Update() {
        float Intensity = Mathf.PingPong(Time.time * 6, 4);
        transform.GetComponent<Renderer>().material.SetFloat("_RimPower", Intensity);
	}
}
