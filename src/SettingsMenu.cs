/*
 * Fills a resolution dropdown from Screen.resolutions and applies quality, fullscreen and
 * resolution choices from UI callbacks. Options are added in the same order as res, so a dropdown
 * index passed to ResChange indexes res directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class SettingsMenu : MonoBehaviour
{
    Resolution[] res;
    public TMP_Dropdown RESDropdown;

    // Start is called before the first frame update
    void Start()
    {
        res = Screen.resolutions;

        RESDropdown.ClearOptions();

        var resD = new List<string>();

        int currentResIndex = 0;
        for (int i = 0; i < res.Length; i++)
        {
            // Labels read like "1920 x 1080 60Hz".
            string option = res[i].width + " x " + res[i].height + " " + res[i].refreshRate + "Hz";
            resD.Add(option);

            if (res[i].width == Screen.width && res[i].height == Screen.height)
            {
                if (res[i].refreshRate == Screen.currentResolution.refreshRate)
                {
                    // A later entry with the same size and refresh rate replaces an earlier one;
                    // with no match, the dropdown shows index 0.
                    currentResIndex = i;
                }
            }
        }
        RESDropdown.AddOptions(resD);
        RESDropdown.value = currentResIndex;
        RESDropdown.RefreshShownValue();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void QualityChange(int qualityInd)
    {
        QualitySettings.SetQualityLevel(qualityInd);
    }

    public void SetFullScreen(bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;
    }

    public void ResChange(int resolutionInd)
    {
        Resolution resolution = res[resolutionInd];
        // Keeps the current fullscreen state and applies the chosen entry's refresh rate.
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen, resolution.refreshRate);
    }
}
