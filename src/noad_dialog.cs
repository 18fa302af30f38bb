/*
 * Hides its own GameObject on Start and again whenever Click_ok is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class noad_dialog : MonoBehaviour {
	public GameObject okbutton;
	// Use this for initialization 
	void Start () {
		this.gameObject.SetActive(false);
	}
	public void Click_ok () {
		this.gameObject.SetActive(false);
	}

}
