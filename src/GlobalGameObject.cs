/*
 * Keeps a single object alive across scene loads and, on a first run, seeds PlayerPrefs with
 * starting mission data. Awake registers the first instance in a static field and destroys any
 * later copy. Start writes the defaults only when the marker key is missing. OnDestroy clears the
 * field so that a new instance can register.
 */
using UnityEngine;

public class GlobalGameObject : MonoBehaviour {
	
	private static GlobalGameObject instance;
	
	// Use this for initialization
	void Awake () 
	{
		// A later copy, such as one placed again in a reloaded scene, is destroyed at once, so
		// only the first copy stays.
		if(instance)
		DestroyImmediate(gameObject);
		else
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}
	
	private void Start()
	{
		// Only the key's presence is checked; deleting it resets every mission value below.
		if(PlayerPrefs.HasKey("settingsDone80"))
		{
		} else
		{
			//for global level setup "settingsDone80" can be int/string value or not present at all
			PlayerPrefs.SetInt("settingsDone80", 2000);
			
			//Missions
			//mission locked/unlocked
			PlayerPrefs.SetInt("mission1Locked", 0);
			PlayerPrefs.SetInt("mission2Locked", 1);
			PlayerPrefs.SetInt("mission3Locked", 1);
			PlayerPrefs.SetInt("mission4Locked", 1);
			PlayerPrefs.SetInt("mission5Locked", 1);
			PlayerPrefs.SetInt("mission6Locked", 1);
			PlayerPrefs.SetInt("mission7Locked", 1);
			PlayerPrefs.SetInt("mission8Locked", 1);
			PlayerPrefs.SetInt("mission9Locked", 1);
			PlayerPrefs.SetInt("mission10Locked", 1);
			
			//missions checkpoints numbers
			PlayerPrefs.SetInt("mission1Checkpoints", 1);
			PlayerPrefs.SetInt("mission2Checkpoints", 2);
			PlayerPrefs.SetInt("mission3Checkpoints", 3);
			PlayerPrefs.SetInt("mission4Checkpoints", 4);
			PlayerPrefs.SetInt("mission5Checkpoints", 4);
			PlayerPrefs.SetInt("mission6Checkpoints", 5);
			PlayerPrefs.SetInt("mission7Checkpoints", 5);
			PlayerPrefs.SetInt("mission8Checkpoints", 6);
			PlayerPrefs.SetInt("mission9Checkpoints", 6);
			PlayerPrefs.SetInt("mission10Checkpoints", 7);

			//Missions Times
			PlayerPrefs.SetFloat("mission1Time", 100f);
			PlayerPrefs.SetFloat("mission2Time", 100f);
			PlayerPrefs.SetFloat("mission3Time", 100f);
			PlayerPrefs.SetFloat("mission4Time", 100f);
			PlayerPrefs.SetFloat("mission5Time", 100f);
			PlayerPrefs.SetFloat("mission6Time", 100f);
			PlayerPrefs.SetFloat("mission7Time", 100f);
			PlayerPrefs.SetFloat("mission8Time", 100f);
			PlayerPrefs.SetFloat("mission9Time", 100f);
			PlayerPrefs.SetFloat("mission10Time", 100f);
			
			// Save writes the defaults to storage without waiting for a normal quit.
			PlayerPrefs.Save();
		}
	DontDestroyOnLoad(gameObject);
	
	}
	
	private void OnDestroy()
	{
		// Destroying a duplicate leaves the registered instance in place.
		if(instance == this)
		instance = null;
	}
		
}
