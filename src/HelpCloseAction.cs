/*
 * When a click is released over this object, starts the close coroutine of the HelpScreenAction on
 * its parent.
 */
using UnityEngine;

[System.Serializable]
public class HelpCloseAction : MonoBehaviour {

	public HelpCloseAction()
	{
	}

	public virtual void OnMouseUpAsButton () 
	{
		HelpScreenAction itsScreen = (HelpScreenAction)transform.parent.GetComponent(typeof(HelpScreenAction));
		itsScreen.StartCoroutine(itsScreen.HelpClose());
	}
}
