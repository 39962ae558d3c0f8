using UnityEngine;

namespace com.brirevio.ad{
/// <summary>
/// Thin bridge from Unity to the native SuperADManager singleton. Each call looks up the current
/// Android activity and passes it to the plugin.
/// </summary>
public class BrireVioAds : MonoBehaviour {

	private static BrireVioAds instance;

	/// <summary>
	/// Creates a persistent host object on first use. The `!instance` check relies on Unity's
	/// destroyed-object equality, so a destroyed instance is created again.
	/// </summary>
	public static BrireVioAds getInstance(){
		if (!instance) {


		GameObject obj = new GameObject ("SuperADManager");
			DontDestroyOnLoad (obj);
			instance = obj.AddComponent<BrireVioAds> ();
		
		}

		return instance;

	}


		/// <summary>
		/// Passes the app leaving and coming back on to the plugin's onPause and onResume.
		/// </summary>
		void OnApplicationPause(bool pauseStatus) {
			if (pauseStatus) onPause(); else onResume();
		}

		void onPause(){
			Debug.Log ("onpause");
			
			// These lookups lack the Android platform guard and the using blocks that the methods
			// below have, so they would throw off Android and leave the Java references
			// undisposed.
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
				
			AndroidJavaObject ajoPlugin = new AndroidJavaClass("com.brirevio.superad.SuperADManager").CallStatic<AndroidJavaObject>("getInstance");
			ajoPlugin.Call("onPause",activity);
						

		}

		void onResume(){
			Debug.Log ("onresume");

			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			AndroidJavaObject ajoPlugin = new AndroidJavaClass("com.brirevio.superad.SuperADManager").CallStatic<AndroidJavaObject>("getInstance");
			ajoPlugin.Call("onResume",activity);
			
		}




		public void init(){
		
		// Every call is skipped off Android, so in the editor and on other platforms these methods
		// do nothing and no ad callbacks arrive.
		if(Application.platform == RuntimePlatform.Android){
				// The using blocks release the JNI references to the class, the activity and the
				// plugin as soon as the call returns.
				using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using(AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						using(AndroidJavaObject ajoPlugin = new AndroidJavaClass("com.brirevio.superad.SuperADManager").CallStatic<AndroidJavaObject>("getInstance"))
						{
							Debug.Log("Init");
							ajoPlugin.Call("init",activity);
						}
					}
				}
			}
		
		}

		/// <summary>
		/// Takes the name of the GameObject that receives callbacks from the native side. That
		/// object's methods must keep the names the plugin sends.
		/// </summary>
		public void setListener(string gameObject){

			if(Application.platform == RuntimePlatform.Android){
				using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using(AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						using(AndroidJavaObject ajoPlugin = new AndroidJavaClass("com.brirevio.superad.SuperADManager").CallStatic<AndroidJavaObject>("getInstance"))
						{
							Debug.Log("setListener");
							ajoPlugin.Call("setListener",activity,gameObject);
						}
					}
				}
			}


		}


		public void login(){

			if(Application.platform == RuntimePlatform.Android){
				using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using(AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						using(AndroidJavaObject ajoPlugin = new AndroidJavaClass("com.brirevio.superad.SuperADManager").CallStatic<AndroidJavaObject>("getInstance"))
						{
							Debug.Log("login");
							ajoPlugin.Call("login",activity);
						}
					}
				}
			}

		}

		public void exit(){
		if(Application.platform == RuntimePlatform.Android){
				using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using(AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						using(AndroidJavaObject ajoPlugin = new AndroidJavaClass("com.brirevio.superad.SuperADManager").CallStatic<AndroidJavaObject>("getInstance"))
						{
						    Debug.Log("exit");
							ajoPlugin.Call("exit",activity);
						}
					}
				}
			}
		}

		/// <summary>
		/// The placement ID is passed through unchanged; its meaning is defined by the native
		/// plugin.
		/// </summary>
		public void loadVideoAds (int placementID){
			if(Application.platform == RuntimePlatform.Android){
				using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using(AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						using(AndroidJavaObject ajoPlugin = new AndroidJavaClass("com.brirevio.superad.SuperADManager").CallStatic<AndroidJavaObject>("getInstance"))
						{
							Debug.Log("load video");
							ajoPlugin.Call("loadVideo",activity,placementID);
						}
					}
				}
			}

		}

		/// <summary>
		/// Shows a video that was loaded earlier. The outcome is reported back through the listener
		/// object.
		/// </summary>
		public void videoAds(){
			if(Application.platform == RuntimePlatform.Android){
				using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using(AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						using(AndroidJavaObject ajoPlugin = new AndroidJavaClass("com.brirevio.superad.SuperADManager").CallStatic<AndroidJavaObject>("getInstance"))
						{

							Debug.Log("video  start");
							ajoPlugin.Call("video",activity);
						}
					}
				}
			}
		}


		/// <summary>
		/// Starts loading an interstitial. Loading may finish after the call returns.
		/// </summary>
		public void loadInterstitialAds (){
		if(Application.platform == RuntimePlatform.Android){
				using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using(AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						using(AndroidJavaObject ajoPlugin = new AndroidJavaClass("com.brirevio.superad.SuperADManager").CallStatic<AndroidJavaObject>("getInstance"))
						{
							Debug.Log("load Ins");
							ajoPlugin.Call("loadIns",activity);
						}
					}
				}
			}

		}

		public void interstitialAds(){

			if(Application.platform == RuntimePlatform.Android){
				using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using(AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						using(AndroidJavaObject ajoPlugin = new AndroidJavaClass("com.brirevio.superad.SuperADManager").CallStatic<AndroidJavaObject>("getInstance"))
						{
							Debug.Log("Ins  start");
							ajoPlugin.Call("Ins",activity);
						}
					}
				}
			}


		}



}
}
