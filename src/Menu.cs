/*
 * Runs the main menu. Once the intro fade sets Fade.cont to 2, it shows the menu. Its buttons
 * switch panels, load Level1, quit, and set resolution, fullscreen mode and quality.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public GameObject frontTela;
    public GameObject logo;
    public GameObject mandala1;
    public GameObject mandala2;
    public GameObject mandala3;
    public GameObject optionMenuHolder;
    public GameObject mainMenuHolder;
    public GameObject credits;
    public Slider[] volumeSliders;
    public Toggle[] resolutionToggles;
    public Dropdown quality;
    public int[] screenwidths;

    private int activeScreenResIndex;
    void Start(){
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    void Update(){
        print(Fade.fadeIn);
        // Setting cont to 3 makes this block run once, and it also stops Fade's own updates, which
        // only run below 3.
        if(Fade.cont == 2){
            logo.SetActive(true);
            mainMenuHolder.SetActive(true);
            optionMenuHolder.SetActive(false);
            mandala1.SetActive(true);
            mandala2.SetActive(true);
            mandala3.SetActive(true);
            Fade.cont = 3;
        }
    }

    public void Credits(){
        credits.SetActive(true);
        mainMenuHolder.SetActive(false);
        logo.SetActive(true);
        mandala3.SetActive(false);
    }

    public void Play(){
        frontTela.SetActive(true);
        // cont 4 keeps the menu setup in Update from running again.
        Fade.cont = 4;
        SceneManager.LoadScene("Level1");
        StartCoroutine("tempo");
    }

    public void Quit(){
        Application.Quit();
    }

    public void OptionsMenu(){
        logo.SetActive(false);
        mainMenuHolder.SetActive(false);
        optionMenuHolder.SetActive(true);
    }

    public void MainMenu(){
        mandala3.SetActive(true);
        logo.SetActive(true);
        mainMenuHolder.SetActive(true);
        optionMenuHolder.SetActive(false);
        credits.SetActive(false);
    }
    public void SetScreenResolution(int i){
        // Only acts when toggle i is on, so switching a toggle off changes nothing.
        if(resolutionToggles[i].isOn){
            activeScreenResIndex = i;
            // Height is the width divided by 16:9 and then truncated, so 1920 gives 1080 and 1366
            // gives 768.
            float aspectRatio = 16/9f;
            Screen.SetResolution(screenwidths[i], (int)(screenwidths[i]/aspectRatio), false);
        }
    }
    public void SetFullScreen(bool isFullscreen){
        for(int i = 0; i<resolutionToggles.Length;i++){
            resolutionToggles[i].interactable = !isFullscreen;
        }
        if(isFullscreen){
            Resolution[] allResolutions = Screen.resolutions;
            // The last entry of Screen.resolutions is taken as the fullscreen size.
            Resolution maxResolution = allResolutions[allResolutions.Length - 1];
            Screen.SetResolution(maxResolution.width, maxResolution.height, true);
        }else{
            // Going back to windowed mode reapplies the last chosen toggle, or index 0 if none was
            // picked.
            SetScreenResolution(activeScreenResIndex);
        }
    }
    public void SetQuality(){
        // Dropdown order runs from highest to lowest quality: 0 maps to level 5, 1 to 4, 2 to 2
        // and 3 to 0. Any other value changes nothing.
        switch(quality.value){
            case 0: 
                QualitySettings.SetQualityLevel(5, true);
                break;
            case 1: 
                QualitySettings.SetQualityLevel(4, true);
                break;
            case 2: 
                QualitySettings.SetQualityLevel(2, true);
                break;  
            case 3: 
                QualitySettings.SetQualityLevel(0, true);
                break;      
        }
    }

    public void SetMasterVolume(float value){

    }
    public void SetMusicVolume(float value){

    }
    public void SetSfxVolume(float value){

    }

    /// <summary>
    /// Loads Level1 after three seconds of scaled time.
    /// </summary>
    IEnumerator tempo(){
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("Level1");
    }
}
