/*
 * Relays a pressed key's content to listener as a KeypadPressed message; a listener without that
 * handler raises no error.
 */
using UnityEngine;

public class KeyPad : MonoBehaviour {

    public GameObject listener;

	void Awake ()
    {
	}
	
	void Start () 
    {
	}

    void Update() { }

	public void KeyPressed ( string content ) {
        listener.SendMessage("KeypadPressed", content, SendMessageOptions.DontRequireReceiver);
	}
}
