/*
 * Receives rewarded-video ad callbacks from native code by method name and forwards each one as a
 * message to the active scene object named NorvezoManager, dropping the string argument.
 */
using UnityEngine;

public class FromNative : MonoBehaviour {

	public void videoAdLoaded(string str){
		Debug.Log("videoAdLoaded <Call From Native.>");
		// Find runs again on each callback. If no active object has that name, it returns null and
		// the call throws.
		GameObject.Find("NorvezoManager").SendMessage("rvAdLoaded");
	}
	public void videoAdFailedToLoad(string str){
		Debug.Log("videoAdFailedToLoad <Call From Native.>");
		GameObject.Find("NorvezoManager").SendMessage("rvAdFailedToLoad");		
	}
	public void videoAdPlayed(string str){
		Debug.Log("videoAdPlayed <Call From Native.>");
		GameObject.Find("NorvezoManager").SendMessage("rvAdPlayed");		
	}
	public void videoAdFailedToPlay(string str){
		Debug.Log("videoAdFailedToPlay <Call From Native.>");
		GameObject.Find("NorvezoManager").SendMessage("rvAdFailedToPlay");				
	}	
}
