/*
 * End-to-end xUnit tests that drive the game through its menu and game scenes with the Play
 * helpers. Each test resets the in-memory PlayerPrefs, launches a scene, taps objects by name,
 * advances frames or seconds with Host, and then checks the objects that are shown, label texts,
 * static instances and the lines the game printed. Play.Load gives each launch a fresh console
 * writer and a fresh Host but keeps the static PlayerPrefs, so a second Launch inside one test
 * acts as the next start of the game. Tests that read the prefs file or the console rely on test
 * parallelization being turned off in Play.cs.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

// One test a job of shared/JOBS.md, through the start's scenes.
public class Jobs
{
    /// <summary>
    /// xUnit builds a new instance for every fact, so each test starts with empty prefs. Only
    /// memory is cleared, not the file, and the stub reads its file only at first use.
    /// </summary>
    public Jobs()
    {
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void LaunchOpensTheMenuAndCarriesItsChoicesIntoTheGame()
    {
        // Marks the car at index 1 as owned, so the shop shows Play for it and StartGame can tap
        // Play after one Next.
        PlayerPrefs.SetInt("shopitem_1", 1);
        Launch();
        Assert.Equal("menu", Application.loadedLevelName);
        // These are captured in the menu so that, after the load, the test can check they are the
        // same objects and are not destroyed, which Unity's bool conversion of an Object checks.
        GameSettings settings = GameSettings.Instance;
        MusicPlayer music = MusicPlayer.Instance;
        Tap("Shop");
        Tap("Next");
        StartGame();

        Assert.Equal("game", Application.loadedLevelName);
        Assert.True(settings == GameSettings.Instance && settings);
        Assert.True(music == MusicPlayer.Instance && music);
        Assert.Single(Object.FindObjectsOfType(typeof(GameSettings)));
        // One Next sets selectedCar to 1, and the game's car takes that car's top speed of 90.
        Assert.Equal(90, GameController.Instance.carController.MaxSpeed);
    }

    [Fact]
    public void MusicPlaysThePlaylistInOrderAndWraps()
    {
        Launch();
        // This run is long enough for four track starts, so the fourth start is the first track
        // again.
        Host.Run(12.1f);
        Assert.Equal(new[] { "track1", "track2", "track3", "track1" }, Printed("sound:"));

        // Load replaces the console writer, so Printed sees only lines written after this point.
        Load("menu");
        MusicPlayer.Instance.playlist = new AudioClip[0];
        Host.Run(1);
        Assert.Empty(Printed("sound:"));
    }

    [Fact]
    public void SoundToggleMutesAndIsKeptForTheNextLaunch()
    {
        Launch();
        Tap("Sound");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("sound_off", Get<UIButton>("Sound").normalSprite);
        // The default of 1 makes the check fail if the toggle stored nothing.
        Assert.Equal(0, PlayerPrefs.GetInt("AudioMute", 1));

        // A relaunch keeps the in-memory prefs, so the mute setting and the sound_off sprite come
        // back.
        Launch();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("sound_off", Get<UIButton>("Sound").normalSprite);
        Tap("Sound");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("sound_on", Get<UIButton>("Sound").normalSprite);
    }

    [Fact]
    public void ShopShowsEachCarWithAdsAndGoesBack()
    {
        Launch();
        Tap("Shop");
        Assert.False(Shown("MainMenu"));
        Assert.Single(Printed("ad: interstitial"));
        Assert.True(Shown("Coupe") && Shown("Play") && !Shown("Buy") && !Shown("Prev"));

        Tap("Next");
        Assert.True(Shown("Sport") && !Shown("Coupe") && Shown("Buy") && !Shown("Play"));
        Assert.Equal("100", Text("PriceLabel"));
        Assert.Equal(1, GameSettings.Instance.selectedCar);
        Tap("Next");
        Assert.True(Shown("Racer") && !Shown("Next"));
        Assert.Equal("300", Text("PriceLabel"));
        Tap("Prev");
        Tap("Prev");
        Assert.True(Shown("Coupe") && !Shown("Prev") && Shown("Next") && Shown("Play"));
        Assert.Equal(0, GameSettings.Instance.selectedCar);
        // Output is not reset between taps, so this counts banner shows across all four Next and
        // Prev taps.
        Assert.Equal(4, Printed("ad: banner 320x50 at Bottom banner-unit shown").Length);

        Tap("Close");
        Assert.True(Shown("MainMenu") && !Shown("ShopContainer"));
    }

    [Fact]
    public void BuyingTakesThePriceAndKeepsTheCar()
    {
        // CurrentDistance serves as the cash. With 100 in cash, buying the Racer at 300 fails, so
        // Cash stays 100 and Buy stays shown. Buying the Sport at 100 then leaves 0, and the prefs
        // keep 0.
        PlayerPrefs.SetInt("CurrentDistance", 100);
        Launch();
        Tap("Shop");
        Tap("Next");
        Tap("Next");
        Tap("Buy");
        Assert.Equal("100", Text("Cash"));
        Assert.True(Shown("Buy"));

        Tap("Prev");
        Tap("Buy");
        Assert.Equal("0", Text("Cash"));
        Assert.True(Shown("Play") && !Shown("Buy") && !Shown("Price"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentDistance"));

        // After the relaunch the Sport shows Play, so the purchase was kept in prefs.
        Launch();
        Tap("Shop");
        Tap("Next");
        Assert.True(Shown("Play") && !Shown("Buy"));
    }

    [Fact]
    public void ControlsChooserStartsTheGameWithTheChosenControls()
    {
        Launch();
        Tap("Shop");
        Tap("Play");
        // Closing the chooser hides its buttons, and tapping Play again reopens it.
        Tap("CloseControls");
        Assert.False(Shown("Simple"));
        Tap("Play");
        Tap("Accelerometer");
        // One more frame lets the requested level load finish before the scene is checked.
        Host.Frame();

        Assert.Equal("game", Application.loadedLevelName);
        Assert.True(Shown("AccelerometerControls") && !Shown("SimpleControls"));
        // Tilting fully to the right for one second has to bring the speed above 5.
        Input.acceleration = new Vector3(1, 0, 0);
        Host.Run(1);
        Assert.True(GameController.Instance.carController.CurrentSpeed > 5);
    }

    [Fact]
    public void GasDrivesTheCarAndTheHudFollows()
    {
        Launch();
        Tap("Shop");
        StartGame();
        CarController car = GameController.Instance.carController;
        Assert.Same(Find("CarContainer").transform, car.transform.parent);
        Assert.Equal("P", Text("Gear"));
        // At rest the needle points to 132 degrees, and at top speed to -132.
        Assert.Equal(132, Find("Needle").transform.localRotation.eulerAngles.z);

        // The value is sent as the string "true" along with the OnPress message.
        Tap("Gas", "OnPress", "true");
        Host.Run(1);
        Assert.True(car.transform.position.x > 1);
        Assert.Equal("1", Text("Gear"));
        Assert.True(int.Parse(Text("Distance")) > 1);
        Assert.InRange(Find("Needle").transform.localRotation.eulerAngles.z, -131f, 131f);
        // Eight seconds of gas in total reach fifth gear and the far end of the needle.
        Host.Run(7);
        Assert.Equal("5", Text("Gear"));
        Assert.Equal(-132, Find("Needle").transform.localRotation.eulerAngles.z);

        Tap("Gas", "OnPress", "false");
        Tap("Brake", "OnPress", "true");
        // Braking for seven seconds goes past zero into reverse.
        Host.Run(7);
        Assert.True(car.CurrentSpeed < 0);
        Assert.Equal("R", Text("Gear"));
    }

    [Fact]
    public void RecordsAreSavedAndTheNextLaunchGoesOnFromThem()
    {
        Launch();
        Tap("Shop");
        StartGame();
        Tap("Gas", "OnPress", "true");
        Host.Run(2);
        // The prefs start empty, so after one save TotalDistance and CurrentDistance both equal
        // the truncated distance driven.
        GameController.Instance.SaveRecords();
        int saved = (int)GameController.Instance.currentDistance;
        Assert.True(saved > 0);
        Assert.Equal(saved, PlayerPrefs.GetInt("TotalDistance"));
        Assert.Equal(saved, PlayerPrefs.GetInt("CurrentDistance"));

        Launch();
        Tap("Shop");
        // After the relaunch, the shop's cash shows the CurrentDistance that was saved.
        Assert.Equal(saved.ToString(), Text("Cash"));
        StartGame();
        Assert.Equal(saved, (int)GameController.Instance.totalDistance);
    }

    [Fact]
    public void LeaderboardGetsTheSavedTotalDistance()
    {
        PlayerPrefs.SetInt("TotalDistance", 321);
        Launch();
        GameSettings.Instance.SaveToLeaderBoard();
        Assert.Equal(new[] { "total-distance: reported 321, best 321" }, Printed("leaderboard"));
    }

    [Fact]
    public void PauseFreezesTheGameAndDucksTheVolume()
    {
        // The test starts directly in the game scene, without the menu.
        Launch("game");
        Tap("Gas", "OnPress", "true");
        Host.Run(1);
        Tap("Pause");
        string distance = Text("Distance");
        Host.Run(1);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(distance, Text("Distance"));
        Assert.True(Shown("GameMenu") && !Shown("Pause"));
        // While paused, the volume is lowered to 0.3 rather than muted.
        Assert.Equal(0.3f, AudioListener.volume);

        Tap("Sound");
        // This frame lets the mute take effect while the game is paused. Toggling again and
        // resuming brings the volume back to 1.
        Host.Frame();
        Assert.Equal(0, AudioListener.volume);
        Tap("Sound");
        Tap("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("Pause") && !Shown("GameMenu"));
    }

    [Fact]
    public void WinAndLoseShowTheirMenusAndMuteTheCar()
    {
        Launch("game");
        // Sends the Win message to the object named Menu. Winning keeps the time scale at 1, while
        // GameOver sets it to 0.
        Tap("Menu", "Win");
        Assert.True(Shown("WinMenu") && !Shown("Pause"));
        Assert.True(Get<AudioSource>("EngineSound").mute && Get<AudioSource>("ThrottleSound").mute);
        Assert.Equal(1, Time.timeScale);

        Launch("game");
        Tap("Menu", "GameOver");
        Assert.True(Shown("LooseMenu") && !Shown("Pause"));
        Assert.True(Get<AudioSource>("EngineSound").mute);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void QuitEndsTheGameWithItsRecordsSaved()
    {
        // Deleting the file means the Contains check sees only what Quit wrote. The in-memory
        // prefs are not changed by this.
        File.Delete(PrefsFile);
        Launch();
        Tap("Shop");
        StartGame();
        Tap("Gas", "OnPress", "true");
        Host.Run(2);
        Tap("Pause");
        Tap("Quit");
        Assert.True(Host.quit);
        Assert.Contains("TotalDistance\t" + (int)GameController.Instance.totalDistance, File.ReadAllText(PrefsFile));
        Assert.Single(Printed("leaderboard"));
    }

    [Fact]
    public void SoundEffectsPlayOneAtATime()
    {
        Launch("game");
        Tap("Audio", "PlaySound", "click");
        // A sound asked for while another is playing is dropped. After 0.3 s the same request is
        // played.
        AudioController.Instance.PlaySound("horn");
        Assert.Equal(new[] { "click" }, Printed("sound:"));
        Host.Run(0.3f);
        AudioController.Instance.PlaySound("horn");
        Assert.Equal(new[] { "click", "horn" }, Printed("sound:"));
        Host.Run(1);
        // A name with no clip gives KeyNotFoundException.
        Assert.Throws<KeyNotFoundException>(() => AudioController.Instance.PlaySound("bell"));

        AudioController.Instance.MuteSounds(true);
        Assert.True(Get<AudioSource>("EngineSound").mute && Get<AudioSource>("ThrottleSound").mute);
    }

    [Fact]
    public void DayTurnsToNightAndBack()
    {
        Launch("game");
        DayNightSystem cycle = DayNightSystem.Instance;
        UISprite lamp = Get<UISprite>("NightLamp");
        // The lamp's alpha at 6, 8, 11 and 16 seconds is 0.2, 0.6, 0.8 and 0, each compared to one
        // decimal. Night falls between 6 and 8 seconds, and day returns between 11 and 13.
        Host.Run(6);
        Assert.Equal(0.2f, lamp.alpha, 1);
        Assert.Equal(0.1f, Get<UITexture>("NightFader").alpha, 1);
        Assert.True(cycle.isDay);
        Host.Run(2);
        Assert.Equal(0.6f, lamp.alpha, 1);
        Assert.False(cycle.isDay);
        Host.Run(3);
        Assert.Equal(0.8f, lamp.alpha, 1);
        Host.Run(2);
        Assert.True(cycle.isDay);
        Host.Run(3);
        Assert.Equal(0, lamp.alpha);
    }

    [Fact]
    public void CameraFollowsTheCarAndSuitsTheScreen()
    {
        Launch("game");
        Assert.True(Shown("CameraHD") && !Shown("CameraTablet"));
        Transform car = GameController.Instance.carController.transform;
        car.Translate(new Vector3(10, 0, 0));
        Get<CameraFollow2D>("CameraHD").lookAtTarget = true;
        Host.Frame();
        Vector3 offset = Find("CameraHD").transform.position - car.position;
        // The car is moved 10 units along x. One frame later the camera sits at (-2, 1, -3) from
        // it, compared as strings to avoid exact float equality.
        Assert.Equal(new Vector3(-2, 1, -3).ToString(), offset.ToString());
        Assert.True(Find("CameraHD").transform.localRotation.eulerAngles.y > 0);

        Load("game");
        // At 1024 by 768, the next frame switches to the tablet camera.
        Screen.width = 1024;
        Screen.height = 768;
        Host.Frame();
        Assert.True(Shown("CameraTablet") && !Shown("CameraHD"));
    }

    [Fact]
    public void PedalsMoveTheAxisAndReturnItToTheCentre()
    {
        Launch("game");
        Tap("Gas", "OnPress", "true");
        Host.Run(0.18f);
        // About 0.18 s of gas brings the axis to 0.6. After release it moves back toward 0,
        // reaching 0.3 after 0.08 s. Both values are compared to three decimals.
        Assert.Equal(0.6f, CrossPlatformInput.GetAxis("Horizontal"), 3);
        Tap("Gas", "OnPress", "false");
        Host.Run(0.08f);
        Assert.Equal(0.3f, CrossPlatformInput.GetAxis("Horizontal"), 3);

        // Disabling the pedals removes the Horizontal axis, so the reference is null.
        Find("SimpleControls").SetActive(false);
        Assert.Null(CrossPlatformInput.VirtualAxisReference("Horizontal"));
    }

    [Fact]
    public void FloatingTextAndTimedObjectsGoInScaledTime()
    {
        Launch("game");
        Transform text = Find("ScoreText").transform;
        Host.Run(0.5f);
        // After 0.5 s the text has risen and its alpha is halfway. During a 5 s pause it does not
        // move and the hint stays, because both run on scaled time.
        Assert.InRange(text.position.y, 0.04f, 0.21f);
        Assert.Equal(0.5f, Get<UILabel>("ScoreText").alpha, 1);
        float y = text.position.y;
        Tap("Pause");
        Host.Run(5);
        Assert.Equal(y, text.position.y);
        Assert.True(Shown("Hint"));

        Tap("Resume");
        Host.Run(0.6f);
        // 1.1 scaled seconds remove the text. Two more seconds remove the hint.
        Assert.False(Shown("ScoreText"));
        Host.Run(2);
        Assert.False(Shown("Hint"));
    }

    [Fact]
    public void RateUsOpensItsLink()
    {
        Launch();
        Tap("RateUs");
        Assert.Equal(new[] { "market://details?id=com.example.cars" }, Printed("open URL:"));
    }

    [Fact]
    public void HelperFormatsTimeAndCarriesListsThroughPrefs()
    {
        // 125.37 seconds is 2 minutes and 5.37 seconds, shown with two digits for the seconds.
        Assert.Equal("2:05.37", Helper.SecondsToTime(125.37f));

        var list = new SortedList { { "best", 42 } };
        string data = Helper.SerializeData(list);
        Assert.Equal(11, System.Convert.FromBase64String(data)[^1]);   // the formatter's end record: no unused buffer tail
        PlayerPrefs.SetString("list", data);
        Assert.Equal(42, Helper.DeserializeData("list")["best"]);
        // A key with no saved data gives an empty list, not null or an exception.
        Assert.Empty(Helper.DeserializeData("none"));
    }
}
