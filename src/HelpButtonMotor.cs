using UnityEngine;

[System.Serializable]
public class HelpButtonMotor : MonoBehaviour {

	public HelpButtonMotor()
	{
	}

	/// <summary>
	/// Pressing sinks the button (y -0.25, z 4.30) and shrinks it to 0.45 × 0.90. OnMouseUp
	/// restores the rest pose: y -0.21, z 4.25, scale 0.50 × 1.
	/// </summary>
	public virtual void OnMouseDown () 
	{
		float itsPosY = -0.25f;
		Vector3 itsPosition = transform.localPosition;
		itsPosition.y = itsPosY;
		transform.localPosition = itsPosition;
		
		float itsPosZ = 4.30f;
		itsPosition = transform.localPosition;
		itsPosition.z = itsPosZ;
		transform.localPosition = itsPosition;

		float theScaleX = 0.45f;
		Vector3 itsScale = transform.localScale;
		itsScale.x = theScaleX;
		transform.localScale = itsScale;
		
		float theScaleZ = 0.90f;
		itsScale = transform.localScale;
		itsScale.z = theScaleZ;
		transform.localScale = itsScale;
	}
	
	public virtual void OnMouseUp () 
	{
		float itsPosY = -0.21f;
		Vector3 itsPosition = transform.localPosition;
		itsPosition.y = itsPosY;
		transform.localPosition = itsPosition;
		
		float itsPosZ = 4.25f;
		itsPosition = transform.localPosition;
		itsPosition.z = itsPosZ;
		transform.localPosition = itsPosition;
		
		float theScaleX = 0.50f;
		Vector3 itsScale = transform.localScale;
		itsScale.x = theScaleX;
		transform.localScale = itsScale;
		
		int theScaleZ = 1;
		itsScale = transform.localScale;
		itsScale.z = theScaleZ;
		transform.localScale = itsScale;
	}

	/// <summary>
	/// This sets the rest pose on every enable, so a button deactivated while pressed comes back
	/// unpressed.
	/// </summary>
	public virtual void OnEnable () 
	{
		float itsPosY = -0.21f;
		Vector3 itsPosition = transform.localPosition;
		itsPosition.y = itsPosY;
		transform.localPosition = itsPosition;
		
		float itsPosZ = 4.25f;
		itsPosition = transform.localPosition;
		itsPosition.z = itsPosZ;
		transform.localPosition = itsPosition;
		
		float theScaleX = 0.50f;
		Vector3 itsScale = transform.localScale;
		itsScale.x = theScaleX;
		transform.localScale = itsScale;
		
		int theScaleZ = 1;
		itsScale = transform.localScale;
		itsScale.z = theScaleZ;
		transform.localScale = itsScale;
	}
}
