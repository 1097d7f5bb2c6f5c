/*
 * Restarts the dance animation on every object tagged CheerGirls, looking them up again on each
 * call so newly tagged ones are included.
 */
using UnityEngine;

public class CheerGirls : MonoBehaviour {

	private static CheerGirls _instance = null;

	// Use this for initialization
	void Start () {
	
	}
	 
    public static CheerGirls SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(CheerGirls)) as CheerGirls;
            }
            return _instance;
        }
    }

	public GameObject[] cheerGirls;

    //Start cheering girls
	public  void StartCheerGirls(){
		cheerGirls = GameObject.FindGameObjectsWithTag("CheerGirls"); 
		
		for(int i=0;i<cheerGirls.Length;i++){
			// Stop before Play makes each clip restart from its beginning.
			cheerGirls[i].transform.GetComponent<Animation>().Stop();
			cheerGirls[i].transform.GetComponent<Animation>().Play();
		}
	}
	
}
