/*
 * Shows paged help text from itsHelpText in a child TextMesh. Five child buttons are kept active
 * only where they apply. The buttons' own scripts call the paging methods, and each page change
 * plays the sound and swaps the text. Closing hides the buttons, shifts the screen, spawns the
 * menu controller and then destroys the screen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HelpScreenAction : MonoBehaviour {
	
	public TextAsset[] itsHelpText;
	public GameObject itsMenuController;
	
	private TextMesh itsTextMesh;
	
	/// <summary>
	/// This field is static, so reopening help starts on the page last viewed.
	/// </summary>
	private static  int itsPageIndex;
	
	private GameObject[] itsHelpButton;
	
	public HelpScreenAction()
	{
	}

	public virtual IEnumerator Start () 
	{
		itsTextMesh = (TextMesh)transform.Find("HelpText").GetComponent(typeof(TextMesh));
		itsTextMesh.renderer.material.color = Color.black;
		itsTextMesh.text = itsHelpText[itsPageIndex].text;
		// Slots: 0 close, 1 next, 2 previous, 3 last, 4 top.
		itsHelpButton = new GameObject[5];
		itsHelpButton[0] = transform.Find("CloseButton").gameObject;
		itsHelpButton[1] = transform.Find("NextButton").gameObject;
		itsHelpButton[2] = transform.Find("PrevButton").gameObject;
		itsHelpButton[3] = transform.Find("LastButton").gameObject;
		itsHelpButton[4] = transform.Find("TopButton").gameObject;
		itsHelpButton[0].active = false;
		itsHelpButton[1].active = false;
		itsHelpButton[2].active = false;
		itsHelpButton[3].active = false;
		itsHelpButton[4].active = false;

		// Every button stays hidden for one second. Then next and last show unless this is the
		// final page, and previous and top show unless this is the first.
		yield return new WaitForSeconds(1);
		
		itsHelpButton[0].active = true;
		if ( itsPageIndex < (itsHelpText.Length-1) ) {
			itsHelpButton[1].active = true;
			itsHelpButton[3].active = true;
		}
		if ( 0 < itsPageIndex ) {
			itsHelpButton[2].active = true;
			itsHelpButton[4].active = true;
		}
	}
	
	public virtual IEnumerator HelpClose()
	{
		audio.Play();
		
		itsHelpButton[0].active = false;
		itsHelpButton[1].active = false;
		itsHelpButton[2].active = false;
		itsHelpButton[3].active = false;
		itsHelpButton[4].active = false;

		yield return new WaitForSeconds(0.1f);
		
		// Moves the screen 30 units along its local y before the delayed Destroy removes it.
		transform.Translate(0,30,0);
		
		yield return new WaitForSeconds(0.05f);
		
		Instantiate(itsMenuController);
		
		Destroy(gameObject, 0.2f);
	}
	
	public virtual void HelpNext()
	{
		if ( itsPageIndex < (itsHelpText.Length - 1) ) {
			audio.Play();
		
			++itsPageIndex;
			itsTextMesh.text = itsHelpText[itsPageIndex].text;

			// Only the step from 0 to 1 shows previous and top, and only reaching the final index
			// hides next and last. For example, with 3 pages, going from 1 to 2 hides them.
			if ( itsPageIndex == 1 ) {
				itsHelpButton[2].active = true;
				itsHelpButton[4].active = true;
			}
			if ( itsPageIndex == (itsHelpText.Length-1) ) {
				itsHelpButton[1].active = false;
				itsHelpButton[3].active = false;
			}
		}
	}
	
	public virtual void HelpLast()
	{
		if ( itsPageIndex < (itsHelpText.Length - 1) ) {
			audio.Play();
			
			itsPageIndex = (itsHelpText.Length - 1);
			itsTextMesh.text = itsHelpText[itsPageIndex].text;

			itsHelpButton[2].active = true;
			itsHelpButton[4].active = true;
			itsHelpButton[1].active = false;
			itsHelpButton[3].active = false;
		}
	}
	
	public virtual void HelpPrev()
	{
		if ( 0 < itsPageIndex ) {
			audio.Play();
		
			--itsPageIndex;
			itsTextMesh.text = itsHelpText[itsPageIndex].text;

			// Mirrors HelpNext: leaving the final index brings back next and last.
			if ( itsPageIndex == (itsHelpText.Length - 2) ) {
				itsHelpButton[1].active = true;
				itsHelpButton[3].active = true;
			}
			if ( itsPageIndex == 0 ) {
				itsHelpButton[2].active = false;
				itsHelpButton[4].active = false;
			}
		}
	}
	
	public virtual void HelpTop()
	{
		if ( 0 < itsPageIndex ) {
			audio.Play();
			
			itsPageIndex = 0;
			itsTextMesh.text = itsHelpText[itsPageIndex].text;

			itsHelpButton[1].active = true;
			itsHelpButton[3].active = true;
			itsHelpButton[2].active = false;
			itsHelpButton[4].active = false;
		}
	}
}
