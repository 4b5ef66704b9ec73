/*
 * Destroys its game object once deathtimer seconds of scaled game time have passed.
 */
using UnityEngine;


public class destroyMe : MonoBehaviour {

    public float deathtimer = 10;
    private float timer;

    void Start () {
		
	}
	
	void Update ()
    {
        timer += Time.deltaTime;

        if (timer >= deathtimer)
            Destroy(gameObject);
		
	}
}
