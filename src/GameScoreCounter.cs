/*
 * Keeps the score, invasion count and crash count for one game. It draws them along the bottom of
 * the GUI, and after the end it also draws the total and a perfect-clear line. EnemyDestroyd
 * updates the counters for each enemy, and GameStarted and GameEnded pass events to the
 * record-manager object. CheckResult plays the clear sound and two salute prefabs, but only when
 * nothing invaded or crashed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameScoreCounter : MonoBehaviour {
	
	public AudioClip itsClearSoundClip;
	public float itsClearSoundVolume;
	public GameObject itsSaluteFire1;
	public GameObject itsSaluteFire2;
	
	public GUIStyle itsInfoStyle;
	public GUIStyle itsAlartStyle;
	public GUIStyle itsResultStyle;
	public GUIStyle itsStatusStyle;
	
	private GameObject itsRecordManager;
	
	private int itsGameScore;
	private int itsInvasionCount;
	private int itsCrashCount;
	private bool isGameEnded;
	private bool isPerfect;
	
	private Matrix4x4 itsGuiMatrix;
	
	public GameScoreCounter()
	{
	}

	public virtual void Awake ()
	{
		itsRecordManager = GameObject.FindWithTag("RecordManager");
		itsGameScore = 0;
		itsInvasionCount = 0;
		itsCrashCount = 0;
		isGameEnded = false;
		isPerfect = false;
	}
	
	public virtual void Start ()
	{
		itsGuiMatrix = ScreenManager.GetGuiMatrix(Vector2.zero, 1, 0);
	}
	
	public virtual void OnGUI () 
	{
		GUI.matrix = itsGuiMatrix;
		
		GUI.Label(new Rect(10,567+9,140,22), "得点："+itsGameScore, itsInfoStyle);
		GUI.Label(new Rect(150,567+9,110,22), "侵入："+itsInvasionCount, ((0>=itsInvasionCount) ? itsInfoStyle : itsAlartStyle));
		GUI.Label(new Rect(260,567+9,100,22), "衝突："+itsCrashCount, ((0>=itsCrashCount) ? itsInfoStyle : itsAlartStyle));

		if ( isGameEnded ) {
			GUI.Label(new Rect(200,150,400,140), "総得点："+itsGameScore, itsResultStyle);
			if ( isPerfect ) {
				GUI.Label(new Rect(200,310,400,140), "完全駆除成功！",  itsStatusStyle);
			}
		}
	}

	public virtual void EnemyDestroyd(int enemyLevel, float enemyDistance, int enemyStatus)
	{
		switch ( enemyStatus ) {
			case 2:
				// Status 2 adds level × distance × 10, rounded down. For example, level 3 at
				// distance 2.5 adds 75.
				itsGameScore = (int)(itsGameScore + Mathf.Floor(enemyLevel * enemyDistance * 10));
				break;
			case 1:
				// Status 1 takes off 100 per level but never goes below zero, so 150 − 2·100 gives
				// 0. Any other status counts as an invasion and leaves the score as it is.
				itsGameScore = Mathf.Max(itsGameScore - enemyLevel * 100, 0);
				++itsCrashCount;
				break;
			default:
				++itsInvasionCount;
				break;
		}
	}
	
	public virtual void GameStarted()
	{
		itsRecordManager.SendMessage("GameStart");
	}
	
	public virtual void GameEnded()
	{
		// A run with no invasions and no crashes earns 10000 extra. The bonus is added before the
		// total goes to the record manager.
		if ( 1 > (itsInvasionCount+itsCrashCount) ) {
			itsGameScore += 10000;
		}
		isGameEnded = true;
		itsRecordManager.SendMessage("GameEnd", itsGameScore);
	}
	
	public virtual void CheckResult()
	{
		if ( 0 >= itsInvasionCount && 0 >= itsCrashCount ) {
			isPerfect = true;
			audio.PlayOneShot(itsClearSoundClip, itsClearSoundVolume);
			StartCoroutine(StartSaluteFire());	
		}
	}
	
	private IEnumerator StartSaluteFire()
	{
		Instantiate(itsSaluteFire1);
		yield return new WaitForSeconds(0.2f);
		Instantiate(itsSaluteFire2);
	}
	
	public virtual void ChangeGuiMatrix(Matrix4x4 theGuiMatrix)
	{
		itsGuiMatrix = theGuiMatrix;
	}
}
