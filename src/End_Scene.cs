/*
 * Blinks its text mesh with a frame counter: white once the count passes 100, then clear and reset
 * after 200, about 200 frames per cycle. The Exit button quits.
 */
using UnityEngine;

namespace spacebattle
{		
	public class End_Scene : MonoBehaviour 
	{
		
		private int counter_;
		private int counter_num_;

		private void Start()
		{}

		private void Update()
		{
			//text_flash
			counter_ ++;
			counter_num_ = 0;
			
			while(counter_num_ <= 20)
			{
				if(counter_ > 100){
					GetComponent<TextMesh>().renderer.material.color  = Color.white; //text on
				}
				if(counter_ > 200){
					GetComponent<TextMesh>().renderer.material.color  = Color.clear; //text off
					counter_ = 0;
				}
				counter_num_ ++;				
			}
			
			if (Input.GetButtonDown ("Exit")) 
			{
				Application.Quit();
			}
		}
	}
}
