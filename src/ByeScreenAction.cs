/*
 * Runs a timed exit sequence when the component starts. It stops the meteors, makes the backdrop
 * transparent, then hides this object. Finally it reloads RestartScene in the web player or
 * editor, or quits the application otherwise.
 */
using System;

[Serializable]
public class ByeScreenAction : UnityEngine.MonoBehaviour
{
    public ByeScreenAction() {
    }

    virtual public System.Collections.IEnumerator Start()
    {
        UnityEngine.GameObject.Find("MeteorGenerator").GetComponent<MeteorController>().StopMeteor();

        yield return new UnityEngine.WaitForSeconds(0.8f);

        // Color is a struct, so the copy is edited and then assigned back to the material.
        var theColor = UnityEngine.GameObject.Find("BackdropPlane").renderer.material.color;
        theColor.a = 0;
        UnityEngine.GameObject.Find("BackdropPlane").renderer.material.color = theColor;

        yield return new UnityEngine.WaitForSeconds(0.1f);

        this.renderer.enabled = false;

        yield return new UnityEngine.WaitForSeconds(0.1f);

        if (UnityEngine.Application.isWebPlayer || UnityEngine.Application.isEditor)
            UnityEngine.Application.LoadLevel("RestartScene");
        else
            UnityEngine.Application.Quit();
    }

    virtual public void Main() {
    }

}
