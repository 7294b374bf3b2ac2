/*
 * Owns pause and death. Escape toggles the static pause flag, and Pause applies it to time scale
 * and cursor. RespawnPlayer shows the death screen, plays one of two sounds, then moves the player
 * to currentCheckpoint after three seconds. The static die flag blocks the rope tool during that
 * wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class GameControler : MonoBehaviour
{
    public static bool die;
    public GameObject currentCheckpoint;
    public GameObject telaDie;
    public GameObject player;
    public CanvasRenderer telaPreta;
    public static bool pause = false;
    public AudioSource somDeath;
    public AudioClip death1;
    public AudioClip death2;
    
    

    void Start(){
        telaPreta = GetComponent<CanvasRenderer>();
        pause = false;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        
        
    }

    void Update(){
        // Pause runs before the Escape check, so a toggle takes effect on the next frame.
        Pause();
        if(Input.GetKeyDown(KeyCode.Escape) && pause == false && abrirElevador.fim == false){
            pause = true;
        }else if(Input.GetKeyDown(KeyCode.Escape) && pause == true){
            pause = false;
        }
        
    }

    

    private void Pause(){

        if(pause == true){
            Time.timeScale = 0;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }else if(pause == false){
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            Time.timeScale = 1;
        }
    }

    public void RespawnPlayer(){
        die = true;
        telaDie.SetActive(true);
        // Integer Range excludes the upper bound, so i is 0 or 1 with equal odds.
        int i = UnityEngine.Random.Range(0, 2);
        if(i == 0){
            somDeath.PlayOneShot(death1);
        }else{
            somDeath.PlayOneShot(death2);
        }
        StartCoroutine("tempo");
    }

    IEnumerator tempo(){
        // WaitForSeconds uses scaled time, so this wait is frozen while paused.
        yield return new WaitForSeconds(3f);
        die = false;
        player.transform.position = currentCheckpoint.transform.position;
        telaDie.SetActive(false);
    }
}
