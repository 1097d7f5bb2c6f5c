/*
 * Shows a frame rate on this object's GUIText, averaged over each updateInterval and coloured red
 * below 10, yellow below 30 and green otherwise; Start disables the component when no GUIText
 * exists.
 */
using System;
using UnityEngine;

public class FPSHUD : MonoBehaviour {
  public float updateInterval = 0.5f; 
  private float accum = 0;
  private int frames = 0;    
  private float timeleft; 
  void  Awake (){
    useGUILayout = false;
  }
  void  Start (){
    if(!GetComponent<GUIText>()) {        
      enabled = false;
      return; 
    }
    timeleft = updateInterval;  
  }
  void  Update (){
    timeleft -= Time.deltaTime;
    // Sums per-frame rates scaled by timeScale; e.g. 30 frames of 1/60 s each give accum 1800 and
    // fps 60.
    accum += Time.timeScale/Time.deltaTime;
    ++frames;    
    if( timeleft <= 0.0 ) {
      float fps = accum/frames;
      string fpsUI = System.String.Format("{0:F2} FPS",fps);
      GetComponent<GUIText>().text = fpsUI;
      if(fps < 10) {
        GetComponent<GUIText>().material.color = Color.red;
      }
      else if(fps < 30) {
        GetComponent<GUIText>().material.color = Color.yellow;
      }
      else {
        GetComponent<GUIText>().material.color = Color.green;   
      }    
      timeleft = updateInterval;
      accum = 0.0f;
      frames = 0;
    } 
  }
}
