using UnityEngine;

/// <summary>
/// The background meteors: the particle emitter of "MeteorGenerator" emits until StopMeteor.
/// </summary>
[System.Serializable]
public class MeteorController : MonoBehaviour {

	public MeteorController()
	{
	}

	public virtual void StopMeteor ()
	{
		particleEmitter.emit = false;
	}
}
