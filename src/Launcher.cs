/*
 * On wake, loads the phone or tablet scene named in these Inspector fields, chosen by the isTablet
 * check.
 */
using UnityEngine;

public class Launcher : MonoBehaviour {

	public string tabletSceneName;
	public string phoneSceneName;
	
	void Awake() {
		if(isTablet()) {
            Debug.Log("loading " + tabletSceneName);
            Application.LoadLevel(tabletSceneName);
		} else {
			Application.LoadLevel(phoneSceneName);
            Debug.Log("loading " + phoneSceneName);
        }
	}	
	
	private static bool isTablet() {		
		return false;
	}
}
