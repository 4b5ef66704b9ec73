/*
 * Holds a string key and an integer key that are set in the inspector.
 */
using UnityEngine;

public class UIOptionUtil : MonoBehaviour {
	public string StrKey;
	public int IntKey;
}
