/*
 * Keeps a sound setting in the PlayerPrefs key "ch": the bar object is hidden when it is 1 (the
 * default) and shown when it is 0. A separate open/close animation runs on this object, and its
 * Button is enabled only while the panel is open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using DG.Tweening;


public class SoundMenu : MonoBehaviour
{
    public GameObject bar;
    bool isOpen;
    void Start()
    {
        print("start "+  PlayerPrefs.GetInt("ch",1));
        isOpen=false;
        gameObject.GetComponent<Button>().enabled=false;
        // A missing key reads as 1, so on first run the bar starts hidden.
        if(PlayerPrefs.GetInt("ch",1)==1){
            bar.gameObject.SetActive(false);   
        }else{
             bar.gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Sound(){
        if(bar.gameObject.active){
            bar.gameObject.SetActive(false);
            
            // Hiding the bar stores 1 and showing it stores 0, so Start restores the same
            // visibility on the next launch.
            PlayerPrefs.SetInt("ch",1);
            print("start "+  PlayerPrefs.GetInt("ch",1));
        }else{
            bar.gameObject.SetActive(true);
            
             PlayerPrefs.SetInt("ch",0);
             print("start "+ PlayerPrefs.GetInt("ch",1));
        }
        // Save writes the value to disk right away rather than waiting for the app to quit.
        PlayerPrefs.Save();
        
        
    }
    public void OnButtonClick(){
        if(isOpen==false){
            gameObject.GetComponent<Button>().enabled=true;
            gameObject.GetComponent<Animator>().SetTrigger("c");
            isOpen=true;
        }
        else if(isOpen==true){
            gameObject.GetComponent<Animator>().SetTrigger("b");
            // isOpen stays true until the coroutine finishes, so the Button stays enabled through
            // the 0.24 second close animation.
            StartCoroutine(WaitAndClose(0.24f));
        }
        

    }
    IEnumerator WaitAndClose(float seconds){

        yield return new WaitForSeconds(seconds);
         gameObject.GetComponent<Button>().enabled=false;
         isOpen=false;

    }

}
