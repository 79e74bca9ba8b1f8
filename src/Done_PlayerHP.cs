/*
 * Shows 100 at start, then each frame mirrors the static player HP into the text mesh.
 */
using UnityEngine;


namespace spacebattle
{	
public class Done_PlayerHP : MonoBehaviour {
	
	public TextMesh PlayerHP_number;	
	
	private void Start()
	{
		PlayerHP_number.text = 100.ToString ("N0");
	}
	
	private void Update()
	{
	
		PlayerHP_number.text = Done_PlayerController.PlayerHP.ToString ("N0");
	
	}
}
	

}
