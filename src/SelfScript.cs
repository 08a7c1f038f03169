/*
 * Lets UI events hide or destroy the object this component is attached to.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class SelfScript : MonoBehaviour {
	public void SelfClose(){
		this.gameObject.SetActive( false );
	}

	public void SelfDestroy(){
		Destroy ( this.gameObject );
	}
}
