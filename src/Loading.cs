/*
 * Loads scene 2 at normal time scale once it has fully streamed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Loading : MonoBehaviour {

	void Update () {
		
		if(Application.GetStreamProgressForLevel(2) == 1) {
			
			Time.timeScale = 1;
			SceneManager.LoadScene(2);
			
		}
		
	}
}
