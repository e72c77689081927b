/*
 * When a click is released over this object, tells the parent's HelpScreenAction to return to the
 * first page.
 */
using UnityEngine;

[System.Serializable]
public class HelpTopAction : MonoBehaviour {

	public HelpTopAction()
	{
	}
	
	public virtual void OnMouseUpAsButton () 
	{
		HelpScreenAction itsScreen = (HelpScreenAction)transform.parent.GetComponent(typeof(HelpScreenAction));
		itsScreen.HelpTop();
	}
}
