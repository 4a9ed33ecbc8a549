/*
 * Splash scene: clears the SplashAd and AlterAd flags, then loads the main menu after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LoadingScene : MonoBehaviour {



    private void Start()
    {
        PlayerPrefs.SetInt("SplashAd", 0);
        PlayerPrefs.SetInt("AlterAd", 0);
        Invoke("LoadingUp", 1.5f);
    }

    private void LoadingUp()
    {
        SceneManager.LoadScene("MainMenuScene");
    }
    
}
