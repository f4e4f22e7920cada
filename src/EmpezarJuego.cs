using UnityEngine;
using UnityEngine.SceneManagement;

public class EmpezarJuego : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// anyKeyDown is true only in the frame a key is pressed, so holding a key loads Level1
		// once.
		if(Input.anyKeyDown)
        {
            SceneManager.LoadScene("Level1");
        }
	}
}
