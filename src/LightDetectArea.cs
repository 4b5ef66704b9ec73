/*
 * A component that adds no behaviour, because both its Unity callbacks are empty.
 */
using UnityEngine;
using DynamicLight2D;

public class LightDetectArea : MonoBehaviour {
  
	void Start () {	
	}	
	void Update () {		
  }
}
