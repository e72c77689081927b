/*
 * When a click is released over this object, tells the parent's HelpScreenAction to jump to the
 * final page.
 */
using UnityEngine;

[System.Serializable]
public class HelpLastAction : MonoBehaviour {

	public HelpLastAction()
	{
	}

	public virtual void OnMouseUpAsButton () 
	{
		HelpScreenAction itsScreen = (HelpScreenAction)transform.parent.GetComponent(typeof(HelpScreenAction));
		itsScreen.HelpLast();
	}
}
