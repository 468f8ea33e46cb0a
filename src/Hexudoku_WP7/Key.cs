/*
 * Start shows Content on the child label; OnClick passes Content to the assigned keypad, or logs
 * when none is set.
 */
using UnityEngine;

public class Key : MonoBehaviour {

    public KeyPad keypad;
    public string Content;
	private void Awake () {

	}
	
	
	void Start () {
        GetComponentInChildren<UILabel>().text = Content;
	}
	
	
	void Update () {
	
	}

    private void OnClick() {
        if (keypad != null)
            keypad.KeyPressed(Content);
        else
            Debug.Log("Key not attacked to keypad",this);

    }
}
