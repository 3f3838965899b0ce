/*
 * Checks the main menu's sound toggle and store buttons through label text, audio volume and
 * printed output. Start(prefs) resets every static and reloads from one temp file, so a toggle
 * only lasts if it was saved there.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests : Game
{
    [Fact]
    public void SoundToggleIsSavedAndAppliedByLaterScenes()
    {
        string prefs = Path.GetTempFileName();
        Do("press Sound");
        Assert.Equal("ON", Text("SoundTxt"));
        Assert.Equal(0, AudioListener.volume);

        Start(prefs);
        Do("press Sound", "press Sound");
        Start(prefs);
        Assert.Equal("OFF", Text("SoundTxt"));
        Do("press Sound");
        Start(prefs);
        Assert.Equal("ON", Text("SoundTxt"));
        Assert.Equal(0, AudioListener.volume);
        // Volume is set back to 1 here so the last assertion shows that loading the next scene
        // applies the saved setting again.
        AudioListener.volume = 1;
        Do("press Play");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(0, AudioListener.volume);
        File.Delete(prefs);
    }

    [Fact]
    public void StoreLinksOpenTheirAddresses()
    {
        Do("press RateUs", "press MoreGames");
        Assert.Contains("Opened https://play.google.com/store/apps/details?id=com.example.bikeracer", Output.ToString());
        Assert.Contains("Opened https://play.google.com/store/apps/developer?id=Sample+Studio", Output.ToString());
    }
}
