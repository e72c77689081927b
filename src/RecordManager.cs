using UnityEngine;

/// <summary>
/// The record keeper: counts the games played and keeps the best total score in PlayerPrefs, shows
/// both while the menu is open, and at its start sets the backdrop intensity and the volume that
/// the menu's sliders saved.
/// </summary>
[System.Serializable]
public class RecordManager : MonoBehaviour {

	public GUIStyle itsRecordStyle;

	private int itsPlayCount;
	private int itsBestScore;
	private bool isMenuOpen;

	public RecordManager()
	{
	}

	public virtual void Start ()
	{
		itsPlayCount = PlayerPrefs.GetInt("PlayCount", 0);
		itsBestScore = PlayerPrefs.GetInt("BestScore", 0);

		GameObject theBackdropPlane = GameObject.Find("BackdropPlane");
		Color theColor = theBackdropPlane.renderer.material.color;
		theColor.a = PlayerPrefs.GetFloat("BackdropIntensity", theColor.a);
		theBackdropPlane.renderer.material.color = theColor;
		AudioListener.volume = PlayerPrefs.GetFloat("AudioVolumeLevel", AudioListener.volume);
	}

	public virtual void GameStart ()
	{
		++itsPlayCount;
		PlayerPrefs.SetInt("PlayCount", itsPlayCount);
	}

	public virtual void GameEnd (int theScore)
	{
		if ( itsBestScore < theScore ) {
			itsBestScore = theScore;
			PlayerPrefs.SetInt("BestScore", itsBestScore);
		}
	}

	public virtual void MenuOpen ()
	{
		isMenuOpen = true;
	}

	public virtual void MenuClose ()
	{
		isMenuOpen = false;
	}

	public virtual void OnGUI ()
	{
		if ( isMenuOpen ) {
			GUI.matrix = ScreenManager.GetGuiMatrix(Vector2.zero, 1, 0);
			GUI.Label(new Rect(20,240,200,20), "プレイ回数："+itsPlayCount, itsRecordStyle);
			GUI.Label(new Rect(20,262,200,20), "最高得点："+itsBestScore, itsRecordStyle);
		}
	}
}
