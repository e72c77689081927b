/*
 * When a click is released over this object, tells the parent's HelpScreenAction to advance one
 * page.
 */
using UnityEngine;

[System.Serializable]
public class HelpNextAction : MonoBehaviour {

	public HelpNextAction()
	{
	}

	public virtual void OnMouseUpAsButton () 
	{
		HelpScreenAction itsScreen = (HelpScreenAction)transform.parent.GetComponent(typeof(HelpScreenAction));
		itsScreen.HelpNext();
	}
}
