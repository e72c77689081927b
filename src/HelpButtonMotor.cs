/*
 * Gives a button a pressed look. On mouse down it drops the button slightly, pushes it back in z
 * and narrows it. On mouse up, or when it is enabled, it goes back to the raised layout.
 */
using UnityEngine;

[System.Serializable]
public class HelpButtonMotor : MonoBehaviour {

	public HelpButtonMotor()
	{
	}

	public virtual void OnMouseDown () 
	{
		// Compared with the raised layout, pressed is y −0.04, z +0.05, scale x −0.05 and scale z
		// −0.10.
		Vector3 itsPosition = transform.localPosition;
		itsPosition.y = -0.25f;
		transform.localPosition = itsPosition;
		
		itsPosition = transform.localPosition;
		itsPosition.z = 4.30f;
		transform.localPosition = itsPosition;

		Vector3 itsScale = transform.localScale;
		itsScale.x = 0.45f;
		transform.localScale = itsScale;
		
		itsScale = transform.localScale;
		itsScale.z = 0.90f;
		transform.localScale = itsScale;
	}
	
	public virtual void OnMouseUp () 
	{
		Vector3 itsPosition = transform.localPosition;
		itsPosition.y = -0.21f;
		transform.localPosition = itsPosition;
		
		itsPosition = transform.localPosition;
		itsPosition.z = 4.25f;
		transform.localPosition = itsPosition;
		
		Vector3 itsScale = transform.localScale;
		itsScale.x = 0.50f;
		transform.localScale = itsScale;
		
		itsScale = transform.localScale;
		itsScale.z = 1;
		transform.localScale = itsScale;
	}

	/// <summary>
	/// The help screen switches buttons off and on. Resetting here means a button switched off
	/// while held down comes back raised.
	/// </summary>
	public virtual void OnEnable () 
	{
		Vector3 itsPosition = transform.localPosition;
		itsPosition.y = -0.21f;
		transform.localPosition = itsPosition;
		
		itsPosition = transform.localPosition;
		itsPosition.z = 4.25f;
		transform.localPosition = itsPosition;
		
		Vector3 itsScale = transform.localScale;
		itsScale.x = 0.50f;
		transform.localScale = itsScale;
		
		itsScale = transform.localScale;
		itsScale.z = 1;
		transform.localScale = itsScale;
	}
}
