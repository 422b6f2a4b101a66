/*
 * Tints the assigned materials with one of seven preset colors. Start gathers the non-null mat0 to
 * mat9 fields into lstCores in field order and applies preset 0. After that, changeColor sets the
 * _Color property on each gathered material, and Update calls it every frame with testColor, so
 * setting testColor in the inspector switches the tint.
 */
using UnityEngine;
using System.Collections;
public class A340Color : MonoBehaviour {
	private int corAtual = 0;
	public Material mat0;
	public Material mat1;
	public Material mat2;
	public Material mat3;
	public Material mat4;
	public Material mat5;
	public Material mat6;
	public Material mat7;
	public Material mat8;
	public Material mat9;
	/// <summary>
	/// Holds the assigned materials in field order. It is built in Start, so changeColor must not
	/// run before Start.
	/// </summary>
	ArrayList lstCores;
	
	public int testColor=0;
	
	// Use this for initialization
	void Start () {
	
		lstCores = new ArrayList();
		if(mat0 != null){
			lstCores.Add(mat0);
		}
		
		if(mat1 != null){
			lstCores.Add(mat1);
		}
		
		if(mat2 != null){
			lstCores.Add(mat2);
		}
		
		if(mat3 != null){
			lstCores.Add(mat3);
		}
		
		if(mat4 != null){
			lstCores.Add(mat4);
		}
		
		if(mat5 != null){
			lstCores.Add(mat5);
		}
		
		if(mat6 != null){
			lstCores.Add(mat6);
		}
		
		if(mat7 != null){
			lstCores.Add(mat7);
		}
		
		if(mat8 != null){
			lstCores.Add(mat8);
		}
		
		if(mat9 != null){
			lstCores.Add(mat9);
		}
		changeColor(0);
	}
	
	// Update is called once per frame
	void Update () {
		if(testColor != corAtual){
			changeColor(testColor);
			testColor = corAtual;
		}
		
		changeColor(testColor);
	}
	
	public void changeColor(int cor){
		corAtual = cor;
		// Any cor outside 0 to 6 keeps this starting value, which is red with zero alpha.
		Color novaCor = new Color (1,0,0,0);
		switch(cor){
			case 0:
				novaCor = new Color (1,1,1,1);
				break;
			case 1:
				novaCor = new Color (0.9f,0.21f,0.17f,1);
				break;
			case 2:
				novaCor = new Color (0.6f,0.6f,0.6f,1);
				break;
			case 3:
				novaCor = new Color (0.8f,0.55f,1,1);
				break;
			case 4:
				novaCor = new Color (0,0.21f,0.17f,1);
				break;
			case 5:
				novaCor = new Color (0.2f,0.2f,0.2f,1);
				break;
			case 6:
				novaCor = new Color (1,0.73f,0.33f,1);
				break;
			
		}
		
		for(int i = 0;i < lstCores.Count;i++){
			Material mat = (Material) lstCores[i];
			mat.SetColor("_Color",novaCor);
		}
	}

}
