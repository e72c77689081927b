/*
 * Bobs the object up and down about the local height it had at Start, but only while it has a
 * parent. An offset swings back and forth between roughly -1 and 1, and itsAmp scales it.
 */
using UnityEngine;

[System.Serializable]
public class EnemyTentacleSwing : MonoBehaviour {
	public float itsAmp;
	
	private Transform itsTransform;
	private float itsPosY;
	private float itsOffsetY;
	private float itsSpeedY;

	public EnemyTentacleSwing()
	{
	}

	public virtual void Start () 
	{
		itsTransform = transform;
		itsPosY = itsTransform.localPosition.y;
		itsOffsetY = 0;
		// The first rise runs at 7 per second until the offset passes 1. After that the speed
		// flips between -2 and 2.
		itsSpeedY = 7;
	}

	public virtual void Update () 
	{
		if (itsTransform.parent) {
			if (itsOffsetY < -1) {
				itsSpeedY = 2;
			}
			if (itsOffsetY > 1) {
				itsSpeedY = -2;
			}
			itsOffsetY += itsSpeedY * Time.deltaTime;
			Vector3 itsPosition = itsTransform.localPosition;
			itsPosition.y = itsPosY + (itsOffsetY * itsAmp);
			itsTransform.localPosition = itsPosition;
		}
	}
}
