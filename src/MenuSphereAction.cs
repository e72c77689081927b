using UnityEngine;

/// <summary>
/// A menu sphere: the beam's hit destroys it, and the menu takes that as the choice.
/// </summary>
[System.Serializable]
public class MenuSphereAction : MonoBehaviour {

	public MenuSphereAction()
	{
	}

	public virtual void OnParticleCollision (GameObject other)
	{
		Destroy(gameObject);
	}
}
