using UnityEngine;

/// <summary>
/// Aims the cannon: moves it along x by the Horizontal axis, kept within the field.
/// </summary>
[System.Serializable]
public class CannonBodyMotor : MonoBehaviour {

	public float itsSpeed;
	public float itsLimit;

	public CannonBodyMotor()
	{
	}

	public virtual void Update ()
	{
		Vector3 itsPosition = transform.position;
		itsPosition.x = Mathf.Clamp(itsPosition.x + Input.GetAxis("Horizontal") * itsSpeed * Time.deltaTime, -itsLimit, itsLimit);
		transform.position = itsPosition;
	}
}
