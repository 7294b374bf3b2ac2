/*
 * Pause menu driven by GameControler.pause. Each frame it shows the main panel while paused, and
 * hides the panels and shows the crosshair when not. Its buttons resume, restart Level1 or quit to
 * the main menu. The options flag keeps the options panel up while paused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuPause : MonoBehaviour
{
    public GameObject mainMenuHolder;
    public GameObject Mira;
    public GameObject optionMenuHolder;
    public Slider[] volumeSliders;
    public Toggle[] resolutionToggles;
    public Dropdown quality;
    public int[] screenwidths;

    private int activeScreenResIndex;
    private bool options;

    void Update(){
        // Without the options check, MainMenu would reopen the main panel every frame and hide the
        // options panel.
        if(GameControler.pause == true && options == false){
            MainMenu();
            
        }else if(GameControler.pause == false && options == false){
            mainMenuHolder.SetActive(false);
        }

        if(GameControler.pause == false){
            Mira.SetActive(true);
            optionMenuHolder.SetActive(false);
            // Resetting options on unpause makes the next pause open on the main panel.
            options = false;
        }else{
            Mira.SetActive(false);
        }

    }

    

    public void Continuar(){
        GameControler.pause = false;
    }

    public void Restart(){
        SceneManager.LoadScene("Level1");
        // pause is static and keeps its value across the scene load, so it is cleared here.
        GameControler.pause = false;
    }

    public void Quit(){
        GameControler.pause = false;
        // Fade's statics keep their values across scenes, so resetting them makes the main menu
        // replay its intro fade.
        Fade.cont = 0;
        Fade.fadeIn = true;
        SceneManager.LoadScene("MenuPrincipal");
    }

    public void OptionsMenu(){
        options = true;
        mainMenuHolder.SetActive(false);
        optionMenuHolder.SetActive(true);
    }

    public void MainMenu(){
        options = false;
        mainMenuHolder.SetActive(true);
        optionMenuHolder.SetActive(false);
    }

    public void SetScreenResolution(int i){
        if(resolutionToggles[i].isOn){
            activeScreenResIndex = i;
            float aspectRatio = 16/9f;
            // Uses the same 16:9 rule as the main menu, so a width of 1280 gives a height of 720,
            // with fractions truncated.
            Screen.SetResolution(screenwidths[i], (int)(screenwidths[i]/aspectRatio), false);
        }
    }
    public void SetFullScreen(bool isFullscreen){
        for(int i = 0; i<resolutionToggles.Length;i++){
            resolutionToggles[i].interactable = !isFullscreen;
        }
        if(isFullscreen){
            Resolution[] allResolutions = Screen.resolutions;
            Resolution maxResolution = allResolutions[allResolutions.Length - 1];
            Screen.SetResolution(maxResolution.width, maxResolution.height, true);
        }else{
            SetScreenResolution(activeScreenResIndex);
        }
    }
    public void SetQuality(){
        // Index 0 selects the highest level, 5, and index 3 the lowest, 0.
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

    IEnumerator tempo(){
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("MenuPrincipal");
    }
    
}
