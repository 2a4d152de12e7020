/*
 * Tests the settings menu's resolution dropdown, its resolution, full-screen and quality handlers,
 * and a post-processing contrast effect driven by time.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

public class SettingsTests : LevelTest
{
    [Fact]
    public void SettingsMenuListsAndChangesResolutions()
    {
        Screen.SetResolution(1920, 1080, true, 144);
        Frames(1);
        var dropdown = Get<TMP_Dropdown>("Settings Menu");
        Assert.Equal(new List<string> { "1280 x 720 60Hz", "1920 x 1080 60Hz", "1920 x 1080 144Hz", "2560 x 1440 144Hz" }, dropdown.options);
        // Index 2 is "1920 x 1080 144Hz", the entry matching the resolution set above.
        Assert.Equal(2, dropdown.value);

        var menu = Get<SettingsMenu>("Settings Menu");
        // Option 0 is expected to apply 1280 x 720 at 60Hz.
        menu.ResChange(0);
        Assert.Equal(new Resolution { width = 1280, height = 720, refreshRate = 60 }, Screen.currentResolution);
        // Full screen is still on from the earlier SetResolution call.
        Assert.True(Screen.fullScreen);
        menu.SetFullScreen(false);
        Assert.False(Screen.fullScreen);
        menu.QualityChange(3);
        Assert.Equal(3, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void SettingsMenuWithNoMatchingResolutionShowsTheFirst()
    {
        Screen.SetResolution(1920, 1080, true, 75);
        Frames(1);

        // A 75Hz refresh rate matches no listed option, so the dropdown is expected to show index
        // 0.
        Assert.Equal(0, Get<TMP_Dropdown>("Settings Menu").value);
    }

    [Fact]
    public void ContrastFollowsTheSineOfTimeUntilDestroyed()
    {
        Frames(5);
        var grading = (ColorGrading)Object.FindObjectOfType<PostProcessVolume>().settings[0];
        Assert.Equal(Mathf.Sin(Time.realtimeSinceStartup), grading.contrast.value);
        Assert.True(grading.enabled.value && grading.enabled.overrideState);

        Object.Destroy(Find("Contrast"));
        // Destroying the "Contrast" object is expected to leave no PostProcessVolume in the scene.
        Assert.Null(Object.FindObjectOfType<PostProcessVolume>());
    }
}
