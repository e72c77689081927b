/*
 * Runs the main menu as one timed coroutine. After a short delay it plays its sound, spawns three
 * sphere prefabs, then waits for one of them to be destroyed. Update turns the missing sphere into
 * a result code. The coroutine then tells the record-manager object the menu closed and removes
 * the other spheres. It spawns the bye screen, the game world controller or the help screen, then
 * destroys itself. While the menu is up, OnGUI draws a signboard with two sliders that set the
 * backdrop plane's alpha and the global audio volume. Both values are saved to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameMenuControllerAction : MonoBehaviour {
	
	public GameObject itsQuitSphere;
	public GameObject itsStartSphere;
	public GameObject itsHelpSphere;
	public GameObject itsByeScreen;
	public GameObject itsGameWorldController;
	public GameObject itsHelpScreen;
	public Texture itsSignBoardPicture;
	public Texture itsBackdropOffPicture;
	public Texture itsBackdropOnPicture;
	public Texture itsVolumeOffPicture;
	public Texture itsVolumeOnPicture;
	public TextAsset itsVersionText;
	public GUIStyle itsVersionStyle;
    public GUIStyle itsSliderAreaStyle;
    public GUIStyle itsSliderThumbStyle;
	
	private GameObject itsQuitSphereInstance;
	private GameObject itsStartSphereInstance;
	private GameObject itsHelpSphereInstance;
	
	private GameObject itsRecordManager;
	
	private GameObject itsBackdropPlane;

	/// <summary>
	/// 0 while waiting, 1 quit, 2 start, 3 help. Update sets it and the switch in Start reads it.
	/// </summary>
	private int itsMenuResult;
	
	/// <summary>
	/// Keeps the signboard visible only from just after the spheres appear until the menu closes.
	/// </summary>
	private bool isMenuPresent;
	private Matrix4x4 itsGuiMatrix;
	
	public GameMenuControllerAction()
	{
	}

	public virtual void Awake () {
		isMenuPresent = false;
	}
	
	public virtual IEnumerator Start () 
	{
		itsRecordManager = GameObject.FindWithTag("RecordManager");
		itsBackdropPlane = GameObject.Find("BackdropPlane");
		itsGuiMatrix = ScreenManager.GetGuiMatrix(Vector2.zero, 1, 0);
		
		yield return new WaitForSeconds(0.5f);
		
		audio.Play();
		
		itsQuitSphereInstance = (GameObject)Instantiate(itsQuitSphere);
		itsStartSphereInstance = (GameObject)Instantiate(itsStartSphere);
		itsHelpSphereInstance = (GameObject)Instantiate(itsHelpSphere);
		
		yield return new WaitForSeconds(0.1f);
		
		isMenuPresent = true;
		
		itsRecordManager.SendMessage("MenuOpen");
		
		yield return null;
		
		// During the opening waits the sphere fields are still null, so Update has already set 2.
		// This reset clears that before polling begins.
		itsMenuResult = 0;
		
		while (itsMenuResult < 1) {
			yield return null;
		}
		
		yield return new WaitForSeconds(0.1f);
		
		itsRecordManager.SendMessage("MenuClose");
		
		isMenuPresent = false;
		
		yield return new WaitForSeconds(0.1f);
		
		// Removes the spheres the player left alone. The checks skip the one that is already gone.
		if ( itsQuitSphereInstance ) {
			Destroy(itsQuitSphereInstance);
		}
		if ( itsStartSphereInstance ) {
			Destroy(itsStartSphereInstance);
		}
		if ( itsHelpSphereInstance ) {
			Destroy(itsHelpSphereInstance);
		}
		
		yield return new WaitForSeconds(0.1f);
		
		switch (itsMenuResult) {
			case 1:		
				Instantiate(itsByeScreen);
				break;
			case 2:
				Instantiate(itsGameWorldController);
				break;
			case 3:
				Instantiate(itsHelpScreen);
				break;
		}
		
		Destroy(gameObject);
	}
	
	public virtual void Update () 
	{
		if ( itsMenuResult < 1 ) {
			// The order matters: if several spheres vanish in the same frame, start wins over help
			// and help wins over quit.
			if ( !itsStartSphereInstance ) {
				itsMenuResult = 2;
			} else if ( !itsHelpSphereInstance ) {
 				itsMenuResult = 3;
			} else if ( !itsQuitSphereInstance) {
				itsMenuResult = 1;
			}
		}
	}

	public virtual void OnGUI ()
	{
		Texture itsLevelImage = null;
		float itsPreviousLevel, itsLevel;
		Texture itsVolumeImage = null;
		float itsPreviousVolume, itsVolume;
		
		if ( isMenuPresent ) {
			GUI.matrix = itsGuiMatrix;
			
			GUI.BeginGroup(new Rect(20,20,120,210),itsSignBoardPicture);
			GUI.Label(new Rect(10,38,100,20), itsVersionText.text, itsVersionStyle);
			
			// The slider reads the material's alpha every frame, so the plane's colour is where
			// this setting lives while the menu runs.
			itsPreviousLevel = itsBackdropPlane.renderer.material.color.a;
			itsLevel = GUI.HorizontalSlider(new Rect(27,150,80,20), itsPreviousLevel, 0, 1, itsSliderAreaStyle, itsSliderThumbStyle);
			if ( itsLevel != itsPreviousLevel ) {
				Color itsWork = itsBackdropPlane.renderer.material.color;
				itsWork.a = itsLevel;
				itsBackdropPlane.renderer.material.color = itsWork;
				PlayerPrefs.SetFloat("BackdropIntensity", itsLevel);
			}
			// 0.01 and below shows the off icon. For example, 0.005 counts as off even though it
			// is not zero.
			if ( 0.01f < itsLevel ) {
				itsLevelImage = itsBackdropOnPicture;
			} else {
				itsLevelImage = itsBackdropOffPicture;
			}
			GUI.DrawTexture(new Rect(5,146,20,20), itsLevelImage);
			
			itsPreviousVolume = AudioListener.volume;
			itsVolume = GUI.HorizontalSlider(new Rect(27,180,80,20), itsPreviousVolume, 0, 1, itsSliderAreaStyle, itsSliderThumbStyle);
			if ( itsVolume != itsPreviousVolume ) {
				AudioListener.volume = itsVolume;
				PlayerPrefs.SetFloat("AudioVolumeLevel", itsVolume);
			}
			if ( 0.01f < itsVolume ) {
				itsVolumeImage = itsVolumeOnPicture;
			} else {
				itsVolumeImage = itsVolumeOffPicture;
			}
			GUI.DrawTexture(new Rect(5,176,20,20), itsVolumeImage);
			
			GUI.EndGroup();
		}
	}
	
	/// <summary>
	/// Replaces the GUI transform that Start computed. OnGUI uses the new one from the next frame
	/// on.
	/// </summary>
	public virtual void ChangeGuiMatrix(Matrix4x4 theGuiMatrix)
	{
		itsGuiMatrix = theGuiMatrix;
	}
}
