/*
 * Blinks this object's material when the player's HP rises. Each frame compares
 * Done_PlayerController.PlayerHP with the value seen on the previous frame; a rise starts a loop
 * that toggles between oriColor and clear every 0.2 seconds.
 */
using UnityEngine;

namespace spacebattle{
public class HPBouns : MonoBehaviour {
	

	int loopNum;
	bool loopOn;
	float charge;
	
	public int preHp = 100;
	Color oriColor;
	
	bool colorOn;
	
	// Use this for initialization
	void Start () {
		preHp = Done_PlayerController.PlayerHP;
		loopOn = false;
		oriColor = new Color(0,255,255,255);
		colorOn = false;
		renderer.material.color = Color.clear;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(preHp < Done_PlayerController.PlayerHP)
		{
			loopOn = true;
			renderer.material.color = oriColor;
			colorOn = true;
		}
		
		if(loopOn)
		{
			charge += Time.deltaTime;
			
			if(charge > 0.2f)
			{
				if(colorOn)
				{
					colorOn = false;
					renderer.material.color = Color.clear;
				}
				else
				{
					colorOn = true;
					renderer.material.color = oriColor;
				}
				
				loopNum++;
				charge = 0;
			}
			
			// Starting from on, five toggles give off, on, off, on, off, so the blink ends clear
			// after about one second.
			if(loopNum == 5)
			{
				loopOn = false;
				loopNum = 0;
				charge = 0;
			}
		}
		preHp = Done_PlayerController.PlayerHP;
	}
}
}
