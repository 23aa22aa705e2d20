/*
 * Shows or hides the second and third bird objects according to the effects setting; the first is
 * left as it is.
 */
using UnityEngine;

public class SBirdes : MonoBehaviour
{
	/// <summary>
	/// self holds the most recently constructed instance.
	/// </summary>
	public static SBirdes self;
	public GameObject birde1;
	public GameObject birde2;
	public GameObject birde3;

	public SBirdes(){
		self = this;
	}

    public void init () {
        if(Cfg.self.showAllEffect){
            NGUITools.SetActive(birde2, true);
            NGUITools.SetActive(birde3, true);
        }else{
            NGUITools.SetActive(birde2, false);
            NGUITools.SetActive(birde3, false);
        }
	}
}
