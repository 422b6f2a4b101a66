/*
 * Copies the texture of one of up to ten source materials onto the applied material. Start
 * collects the non-null mat0 to mat9 in field order and shows entry 0. Update reapplies testColor
 * every frame, so setting testColor picks the texture.
 */
using UnityEngine;
using System.Collections;
public class Boeing747Color : MonoBehaviour {
	int corAtual=0;
	
	public Material applied;
	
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
	
	ArrayList lstCores;
	
	public int testColor=0;
	
	public float r = 0,g,b = 0;
	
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
		// The index is into the compacted list, so if mat1 is null, cor 1 picks mat2. A cor at or
		// past the list count throws.
		Material mat = (Material) lstCores[cor];		
		applied.mainTexture = mat.mainTexture;
	}

}
