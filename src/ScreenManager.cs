using UnityEngine;

/// <summary>
/// Lays the 800 x 600 GUI over the window, and gives every GUI its new matrix through
/// ChangeGuiMatrix when the window's size changes.
/// </summary>
[System.Serializable]
public class ScreenManager : MonoBehaviour {

	private int itsScreenWidth;
	private int itsScreenHeight;

	public ScreenManager()
	{
	}

	/// <summary>
	/// Moves by the offset, turns by the angle about z and scales 800 x 600 to the window times
	/// theScale.
	/// </summary>
	public static Matrix4x4 GetGuiMatrix(Vector2 theOffset, float theScale, float theAngle)
	{
		Vector3 theGuiScale = new Vector3(Screen.width / 800.0f * theScale, Screen.height / 600.0f * theScale, 1);
		return Matrix4x4.TRS(theOffset, Quaternion.Euler(0, 0, theAngle), theGuiScale);
	}

	public virtual void Start ()
	{
		itsScreenWidth = Screen.width;
		itsScreenHeight = Screen.height;
	}

	public virtual void Update ()
	{
		if ( itsScreenWidth != Screen.width || itsScreenHeight != Screen.height ) {
			itsScreenWidth = Screen.width;
			itsScreenHeight = Screen.height;
			Matrix4x4 theGuiMatrix = GetGuiMatrix(Vector2.zero, 1, 0);
			foreach (GameObject theObject in FindObjectsOfType(typeof(GameObject))) {
				theObject.SendMessage("ChangeGuiMatrix", theGuiMatrix, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
