/*
 * Resets time scale, then spawns ffox every 240 seconds and bfox every 240 offset by 120, each
 * spawn destroying that prefab's previous copy.
 */
using UnityEngine;

public class controller : MonoBehaviour {

	public GameObject ffox, bfox;
	private GameObject pffox, pbfox;



	void Start () {

		Time.timeScale=1;
		InvokeRepeating("agli_lumri",0,240);
		InvokeRepeating("pichli_lumri",120,240);
	
	}

	public void agli_lumri () {

		if(pffox != null) Destroy(pffox);
		pffox = Instantiate(ffox) as GameObject;
		 

	}
	public void pichli_lumri () {

		if(pbfox != null) Destroy(pbfox);
		pbfox = Instantiate(bfox) as GameObject;
		
	}
	
}
