/*
 * Adds a runtime color-grading volume on this object's layer at priority 100, drives its contrast
 * from real time each frame, and removes the volume when destroyed.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class Test : MonoBehaviour
{
    PostProcessVolume m_Volume;


    ColorGrading m_ColorGrading;
    void Start()
    {
        m_ColorGrading = ScriptableObject.CreateInstance<ColorGrading>();
        m_ColorGrading.enabled.Override(true);
        m_ColorGrading.contrast.Override(-100);

        m_Volume = PostProcessManager.instance.QuickVolume(gameObject.layer, 100f, m_ColorGrading);
    }

    private void Update()
    {
        // Contrast follows the sine of real time, so it swings between -1 and 1, replacing the
        // -100 set in Start.
        m_ColorGrading.contrast.value = Mathf.Sin(Time.realtimeSinceStartup);
    }

    private void OnDestroy()
    {
        RuntimeUtilities.DestroyVolume(m_Volume, true, true);
    }
}
