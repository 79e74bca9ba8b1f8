/*
 * Shows 0 at start, then each frame mirrors the static score into the text mesh.
 */
using UnityEngine;


namespace spacebattle
{	
public class Done_Score : MonoBehaviour {
	
	public TextMesh Score_number;	
	
	private void Start()
	{
	Score_number.text = 0.ToString ("N0");
	}
	
	private void Update()
	{
	
		Score_number.text = Done_PlayerController.Score.ToString ("N0");
		   
	}
}

}
