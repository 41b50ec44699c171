/*
 * onClick loads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneChange : MonoBehaviour {//change to main

	public void onClick () {
        Application.LoadLevel(0);

    }
}
