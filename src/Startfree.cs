/*
 * Waits three seconds after starting, then loads the next scene by build index.
 */
using UnityEngine;

public class Startfree : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("Load", 3);
    }

    void Load() {
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
