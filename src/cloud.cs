using UnityEngine;

namespace spacebattle
{
	/// <summary>
	/// Has no behaviour.
	/// </summary>
	public class cloud : MonoBehaviour 
		{

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
	
		}
	}
}
