/*
 * Drives a particle beam from input and a power meter. Holding Fire turns the beam and its sound
 * on, and holding Void as well turns them off. Power drains while the beam fires and recovers
 * otherwise, and the emitter's particle energy follows the current power. OnGUI draws the power
 * value with a style chosen by level, through a GUI matrix that Start builds and ChangeGuiMatrix
 * can replace.
 */
using System;

[Serializable]
public class CannonEmitterControl : UnityEngine.MonoBehaviour
{
    public float itsMaximumPower;
    public int itsEmission;
    public UnityEngine.GUIStyle itsInfoStyle;
    public UnityEngine.GUIStyle itsInfoMdStyle;
    public UnityEngine.GUIStyle itsInfoLoStyle;

    private UnityEngine.ParticleEmitter itsEmitter;
    private UnityEngine.AudioSource itsAudio;
    /// <summary>
    /// Kept between 1 and itsMaximumPower; Awake starts it full.
    /// </summary>
    private float itsCurrentPower;
    private bool isBeamActive;

    private UnityEngine.Matrix4x4 itsGuiMatrix;

    public CannonEmitterControl() {
    }

    virtual public void Awake()
    {
        itsEmitter = this.particleEmitter;
        itsAudio = this.audio;
        itsCurrentPower = itsMaximumPower;
    }

    virtual public System.Collections.IEnumerator Start()
    {
        itsGuiMatrix = ScreenManager.GetGuiMatrix(UnityEngine.Vector2.zero, 1, 0);

        // web sound play testing for Start.
        if (UnityEngine.Application.isWebPlayer) {
            itsAudio.mute = true;
            itsAudio.Play();
            yield return new UnityEngine.WaitForSeconds(0.1f);
            itsAudio.Stop();
            itsAudio.mute = false;
        }
    }

    virtual public void Update()
    {
        // The sound is started or stopped only when the state changes, so Play is not restarted on
        // every frame the buttons stay held.
        if (UnityEngine.Input.GetButton("Fire")) {
            if (UnityEngine.Input.GetButton("Void")) {
                if (isBeamActive) {
                    isBeamActive = false;
                    itsAudio.Stop();
                }
            }
            else if (!isBeamActive) {
                isBeamActive = true;
                itsAudio.Play();
            }
        }
        else if (isBeamActive) {
            isBeamActive = false;
            itsAudio.Stop();
        }

        if (isBeamActive)
            itsCurrentPower -= 5 * UnityEngine.Time.deltaTime;
        else
            itsCurrentPower += 10 * UnityEngine.Time.deltaTime;
        // Power drains 5 per second while firing and refills 10 per second otherwise; with a lower
        // bound of 1 it never runs fully out.
        itsCurrentPower = UnityEngine.Mathf.Clamp(itsCurrentPower, 1.0f, itsMaximumPower);

        if (isBeamActive) {
            // Particle energy scales with power; for example, power 100 gives a range of 0.796 to
            // 0.804.
            itsEmitter.maxEnergy = (itsCurrentPower + 0.5f) * 0.008f;
            itsEmitter.minEnergy = (itsCurrentPower - 0.5f) * 0.008f;
            // Particles per frame; for example, an emission of 300 over a 0.016 second frame gives
            // 4.8, which rounds to 5.
            itsEmitter.Emit(UnityEngine.Mathf.RoundToInt(itsEmission * UnityEngine.Time.deltaTime));
        }
    }

    virtual public void OnGUI()
    {
		UnityEngine.GUIStyle currentInfoStyle = null;
        if (100 < itsCurrentPower)
            currentInfoStyle = itsInfoStyle;
        else if (50 < itsCurrentPower)
            currentInfoStyle = itsInfoMdStyle;
        else
            currentInfoStyle = itsInfoLoStyle;

        UnityEngine.GUI.matrix = itsGuiMatrix;
        UnityEngine.GUI.Label(new UnityEngine.Rect(639, 576, 120, 22), "ビーム出力：", currentInfoStyle);
        UnityEngine.GUI.Label(new UnityEngine.Rect(760, 576, 30, 22), UnityEngine.Mathf.Floor(itsCurrentPower).ToString(), currentInfoStyle);
    }

    virtual public void ChangeGuiMatrix(UnityEngine.Matrix4x4 theGuiMatrix)
    {
        itsGuiMatrix = theGuiMatrix;
    }

    virtual public void Main() {
    }

}
