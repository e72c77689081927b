/*
 * Plays one round as a coroutine. It hides the cursor, sends GameStarted and spawns
 * itsEnemyMother. It then waits until that instance is gone and no object tagged Enemies remains.
 * Next it plays the end sound and sends GameEnded and CheckResult to components on this object.
 * Last, it spawns the menu controller, shows the cursor and destroys itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameWorldControllerAction : MonoBehaviour {

	public GameObject itsMenuController;
	public GameObject itsEnemyMother;
	public AudioClip itsEndSoundClip;
	public float itsEndSoundVolune;
	
	public GameWorldControllerAction()
	{
	}
	
	public virtual IEnumerator Start () 
	{
		GameObject theEnemyMotherInstance = null;
		
		Screen.showCursor = false;

		SendMessage("GameStarted");
		
		theEnemyMotherInstance = (GameObject)Instantiate(itsEnemyMother);
		
		yield return new WaitForSeconds(10);
		
		while ( theEnemyMotherInstance ) {
			yield return new WaitForSeconds(5);
		}
		
		while ( GameObject.FindWithTag("Enemies") ) {
			yield return new WaitForSeconds(0.5f);
		}
		
		yield return new WaitForSeconds(1);
		
		audio.PlayOneShot(itsEndSoundClip, itsEndSoundVolune);

		SendMessage("GameEnded");
		
		// 0.64 s plus 3.36 s gives four seconds between the end message and the menu.
		yield return new WaitForSeconds(0.64f);
		
		SendMessage("CheckResult");
		
		yield return new WaitForSeconds(3.36f);
	
		Instantiate(itsMenuController);
		
		Screen.showCursor = true;
		
		Destroy(gameObject);
	}
}
