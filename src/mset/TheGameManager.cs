/*
 * Holds game-wide controls: a singleton reference, a sound toggle driven by two buttons, a scene
 * reload, and an ad shown every few games. Start counts a game and may launch a coroutine that
 * waits for an ad, freezes time and silences audio while it plays, and restores both in the ad's
 * result callback, respecting the mute setting.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

namespace mset{
	public enum Corner{TopLeft, TopRight,BottomLeft,BottomRight};

}//end namespace


public class TheGameManager : MonoBehaviour {

	//singleton pattern

	private static TheGameManager _instance = null;
	public static TheGameManager instance {  get { return _instance;    }    }

    public Button muteButton, soundButton;

    
    public bool isPaused = false;

	private bool mute = false;


    public int adsAtEveryXCounts = 5;

    public bool unityAdsOn = true;
    /// <summary>
    /// Static, so the count carries over across scene reloads; it starts at 1 and grows before the
    /// check, so with the default of 5 the first ad comes on the fourth Start.
    /// </summary>
    static int gameCount = 1;

    // Use this for initialization
    void Awake()
    {       //singleton
        // Only the first manager is stored; a later one leaves instance unchanged.
        if (_instance == null)            {_instance = this; }

        //ads
        if(Advertisement.isSupported)
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }

    // Use this for initialization
    void Start () {
		
	if(unityAdsOn)	checkForShowAds();
	
	}
	
	void Update () {


    }

    public void onMuteButton()
    {
        mute = !mute;
        // The two buttons swap visibility, so only one of them shows at a time.
        if (mute == true)
        {
            AudioListener.volume = 0f;
            muteButton.gameObject.SetActive(false);
            soundButton.gameObject.SetActive(true);
        }
        else{
            AudioListener.volume = 1f;
            muteButton.gameObject.SetActive(true);
            soundButton.gameObject.SetActive(false);
        }
    }

    public void onRestartButton()
    {
        Application.LoadLevel(Application.loadedLevel);
    }


    IEnumerator ShowAdWhenReady()
    {
        // Checks once per frame until an ad is ready.
        while (!Advertisement.IsReady())
        {
            yield return null;
        }

        Time.timeScale = 0f; isPaused = true;
        AudioListener.volume = 0;
      

        var options = new ShowOptions
        {
            resultCallback = result =>
            {
                Time.timeScale = 1f; isPaused = false;
                // Volume follows the mute toggle rather than returning to full, so a muted player
                // stays silent after the ad.
                AudioListener.volume = mute ? 0 : 1;

                print("$$$ onAddsResume");
            }

        };

        Advertisement.Show(null, options);
    }


    public void checkForShowAds()
    {
        gameCount++;
        if (gameCount % adsAtEveryXCounts == 0)
        {
            print("before ShowAdWhenReady()");
            StartCoroutine(ShowAdWhenReady());
        }
    }
}
