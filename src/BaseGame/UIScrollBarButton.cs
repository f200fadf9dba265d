/*
 * Scrolls a scrollbar while pressed: OnPress starts or stops Scroll by name. Each frame, Scroll
 * adds amount times acceleration to the speed, so with amount 0.1 and acceleration 1 the speed
 * runs 0.1, 0.2, 0.3, while acceleration 0 never moves the bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BaseGame{
public class UIScrollBarButton:MonoBehaviour{
	public Scrollbar scrollBar;
	public float amount = 0.1f;
	public float acceleration = 0f;
	
	
	private float currentAmount = 0f;
	
	public void OnPress(bool pressed){
		
		if (pressed){
			StartCoroutine("Scroll");
		}else{
			StopCoroutine("Scroll");
		}
	}
	
	
	IEnumerator Scroll(){
		currentAmount = 0f;
		
		while (true){
			currentAmount += amount * acceleration;
			scrollBar.value += currentAmount*Time.deltaTime;
			
			yield return 0;
		}
	}
}
}
