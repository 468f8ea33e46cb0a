/*
 * Loads level 1 once five seconds have passed and it has fully streamed.
 */
using UnityEngine;

public class Splash : MonoBehaviour {
	
	void Awake () {
	}
	

	void Start () {
	}
	

	void Update () {
        
        if (Time.time > 5 && Application.GetStreamProgressForLevel(1) == 1)
            Application.LoadLevel(1);
	}
}
