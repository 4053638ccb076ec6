/*
 * The first instance to wake keeps its objects across scene loads, and a static flag makes any
 * later instance destroy its own copies.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {
	public GameObject[]  DontDestroyObjects;  
	private static bool isExist = false;  

	void Awake()  
	{  
		if (!isExist) {  
			for (int i = 0; i < DontDestroyObjects.Length; i++) {  
				DontDestroyOnLoad (DontDestroyObjects [i]);  
			}  
			isExist = true;  
		}else{  
			for (int i = 0; i < DontDestroyObjects.Length; i++){  
				Destroy(DontDestroyObjects[i]);  
			}  
		}
	}  
}
