/*
 * Base for frame animations: resource path, frame count, current index and firing flag.
 */
using UnityEngine;

namespace spacebattle
{
public class Flare : MonoBehaviour {
	
	public Material FlareMaterial;

	public string path;
	public string fileBase;

	public bool isFire;

	public int numOfFile;
		
	public int idx;
	
	/// <summary>
	/// Pads num with leading zeros to size digits, so 42 with size 4 gives 0042. Wider numbers are
	/// left unpadded.
	/// </summary>
	public string GetNumString( int num, int size )
	{
		string str = string.Empty;
		
		int count = 1;
		
		int tmp = num;
		
		while( ( num /= 10 ) != 0 ) count++;
		
		for( int i = 0; i < size - count; i++ ) str += "0";
		
		str += tmp + string.Empty;
		
		return str;
	}
	
}
}
