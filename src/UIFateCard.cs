/*
 * A MonoBehaviour whose Start and Update callbacks contain no statements.
 */
using UnityEngine;

public class UIFateCard : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
