using UnityEngine;

namespace spacebattle{
/// <summary>
/// Loops a texture sequence on this renderer while isFire is set. Index 0 is never loaded or shown.
/// </summary>
public class SequenceView : MonoBehaviour {
	//파이어볼 재질{ 애니메이션 이미지를 적용해야 하니 텍스쳐대신 밑에 3가지가 있습니다.
	public Material FlareMaterial;
	public string path;
	public string fileBase;
	public bool isFire;
	public int numOfFile;
	public int idx;
	public Texture[] flareTexture;
	
	
	
	
	//파일명을 스트링으로 만들어주는 함수입니다.
	public string GetNumString(int num, int size)
	{
		string zero = string.Empty;
		int cnt = 1;
		//실제 숫자의 갯수
		int number = num;
		// Counts decimal digits. 123 gives 3, so size 4 yields "0123", and longer numbers get no
		// padding.
		while((num = num / 10) != 0)
		{
			cnt++;
		}
		
		//0개수
		for(int i = 0; i < size - cnt; i++)
		{
			zero += "0";
		}
		zero += number+string.Empty;
		
		return zero;
	}
	
	// Initialization
	void Awake ()
	{
		idx = 1;//초기값 1번부터
		
		if (flareTexture == null) {
			flareTexture = new Texture[numOfFile];
		}
	}
	
	// Use this for initialization
	void Start () {
		
		//이미지 파일 불러오기
		//이미지파일은 유니티 프로젝트폴더의 Asset/Resources/path/로 넣어놓으시요.
		//path 변수는 이미지가 있는 폴더명입니다.
		
		{
		for(int i = 1; i < numOfFile; i++)
        	{
				string fileName = path + "/" + fileBase + GetNumString(i, 4);
				flareTexture[i] = Resources.Load<Texture>(fileName);
				
			Debug.Log ("Load Image : "+fileName);
		}
		}
		
		MeshRenderer tempPlane = GetComponent <MeshRenderer>();
		// .material gives this renderer its own instance, so texture changes stay local.
		FlareMaterial = tempPlane.material;
	}
	
	// Update is called once per frame
	void Update () {
		if(isFire)
		{
			FlareMaterial.mainTexture = flareTexture[idx];
			// Wraps to 1, not 0. With 10 textures the loop shows 1 through 9.
			idx = ++idx == flareTexture.Length ? 1 : idx;
		}
	}
}
}
