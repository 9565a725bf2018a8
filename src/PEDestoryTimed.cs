/*
 * MonoBehaviour whose empty Start and Update give it no behavior.
 */
using UnityEngine;

public class PEDestoryTimed : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	}
}
