/*
 * Drives the game's side screens through the Play harness. Run takes scripted taps, clicks, drags
 * and waits, Show renders the current screen as text, and Out collects what platform calls and
 * sounds log. The tests cover lucky-wheel unlocking and spins, tutorial paging, settings toggles
 * and links, effect-source pooling, Android bridge calls, score digits and image removal. Most
 * tests start from Play.Started and then read state through the ManagerController and
 * SoundController singletons, so each assertion relies on the commands before it having run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SideScreenTests
{
    /// <summary>
    /// Evaluated on each access, so after Restart it reads the instance of the restarted play
    /// rather than a stale one.
    /// </summary>
    static ManagerController M => ManagerController.Ins;

    [Fact]
    public void LuckyWheelOpensAtLevelTenAndEachSpinGivesOnePrize()
    {
        // At the starting level the wheel stays locked: tapping it only raises the level-10
        // message and SpinBoard never appears.
        var play = Play.Started().Run("tap VongQuay");
        Assert.Contains("message: Require level 10 to unlock! ", play.Show());
        Assert.DoesNotContain("SpinBoard", play.Show());
        // Restarting with the saved Level preference set to 10 unlocks the wheel; the free spin is
        // taken and the board closed, yet SpinBoard is still listed until the wait finishes.
        play = play.Restart(() => PlayerPrefs.SetInt("Level", 10));
        play.Run("tap VongQuay", "click ButtonFreeSpin", "wait 2", "click ButtonCloseSpin");
        Assert.Contains("SpinBoard", play.Show());
        play.Run("wait 9");
        // After the free spin resolves, one Cua is added while gold 3000 and gems 15 keep their
        // starting values, so the free spin costs nothing.
        Assert.Contains("SpinResultText: +1", play.Show());
        Assert.Equal(1, M.BoardKhoThuPham.GetVatPham(VatDungs.Cua).SoLuong);
        Assert.Equal(3000, M.DiemVang);
        Assert.Equal(15, M.DiemKimCuong);
        // A gem spin takes one gem (15 to 14); this one lands on +300 gold (3000 to 3300), and the
        // Cua count from the free spin is untouched.
        play.Run("click ButtonGemSpin", "wait 11");
        Assert.Contains("SpinResultText: +300", play.Show());
        Assert.Equal(3300, M.DiemVang);
        Assert.Equal(14, M.DiemKimCuong);
        Assert.Equal(1, M.BoardKhoThuPham.GetVatPham(VatDungs.Cua).SoLuong);
        // With the gem count set to 1, the gem spin is refused and nothing is deducted.
        M.DiemKimCuong = 1;
        play.Run("click ButtonGemSpin", "wait 1");
        Assert.Contains("message: You are not enought Gems!", play.Show());
        Assert.Equal(1, M.DiemKimCuong);
        play.Run("click ButtonCloseSpin");
        Assert.DoesNotContain("SpinBoard", play.Show());
    }

    [Fact]
    public void TutorialPagesForwardAndBackAndIsSeenOnce()
    {
        // A fresh play opens the three-page tutorial on page 1. Next disappears on the last page,
        // and after Done a restart no longer shows it, so the seen state outlives the play.
        var play = Play.Started();
        Assert.Contains("HuongDanText1: Tutorial 1/3", play.Show());
        play.Run("click ButtonNext", "click ButtonNext");
        Assert.Contains("HuongDanText3: Tutorial 3/3", play.Show());
        Assert.Null(FarmHost.Find("ButtonNext"));
        play.Run("click ButtonPrevious");
        Assert.Contains("HuongDanText2: Tutorial 2/3", play.Show());
        play.Run("click ButtonDone");
        Assert.DoesNotContain("HuongDan", play.Show());
        play = play.Restart();
        Assert.DoesNotContain("HuongDan", play.Show());
    }

    [Fact]
    public void SettingsOpenAndHideAndReachMusicPolicyRateShareAndQuit()
    {
        // ButtonSetting toggles the group open and closed, and a tap at 20, -8 also hides it.
        var play = Play.Started().Run("click ButtonSetting", "wait 0.5");
        Assert.Contains("SettingGroup", play.Show());
        play.Run("click ButtonSetting", "wait 0.5");
        Assert.DoesNotContain("SettingGroup", play.Show());
        play.Run("click ButtonSetting", "wait 0.5", "tap 20 -8", "wait 0.5");
        Assert.DoesNotContain("SettingGroup", play.Show());
        var sound = SoundController.Ins;
        // The music button stops only the background source and swaps its sprite to SoundOff;
        // OnSound, which gates effects, stays true.
        play.Run("click ButtonSetting", "click ButtonMusic");
        Assert.False(sound.BackgroundSource.isPlaying);
        Assert.Equal(sound.SoundOff, FarmHost.Find("ButtonMusic").GetComponent<Image>().sprite);
        Assert.True(sound.OnSound, "music alone is muted");
        play.Run("click ButtonMusic");
        Assert.True(sound.BackgroundSource.isPlaying);
        // In this layout ButtonSound brings up PolicyBoard, and ButtonPolicy closes it again.
        play.Run("click ButtonSound");
        Assert.Contains("PolicyBoard", play.Show());
        play.Run("click ButtonPolicy", "wait 0.5");
        Assert.DoesNotContain("PolicyBoard", play.Show());
        play.Run("click ButtonRateApp", "click ButtonShareApp", "click ButtonQuit");
        // Rate and share reach the Android side, Quit moves to MoreGameScene, and chuong.game is
        // written into the save folder.
        var log = play.Out.ToString();
        Assert.Contains("OpenURL http", log);
        Assert.Contains("MainActivity.RateApp()", log);
        Assert.Contains("MainActivity.ShareText()", log);
        Assert.Contains("scene: MoreGameScene", play.Show());
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(play.Save, "chuong.game")));
    }

    [Fact]
    public void EffectsTakeAFreeSourceOrANewOneAndStayQuietWithSoundOff()
    {
        var play = Play.Started();
        var sound = SoundController.Ins;
        int sources = sound.ListAudioSource.Count;
        // The loop plays one effect more than there are sources, so every source is busy and
        // exactly one new source is added.
        for (int i = 0; i <= sources; i++) sound.PlayerEffect(Sounds.UIClick);
        Assert.Equal(sources + 1, sound.ListAudioSource.Count);
        Assert.All(sound.ListAudioSource, a => Assert.True(a.isPlaying));
        // Once the clips end, the next effect reuses a free source and the count stays at sources
        // + 1.
        play.Run("wait 0.6");
        sound.PlayerEffect(Sounds.ThuHoach);
        Assert.Equal(sources + 1, sound.ListAudioSource.Count);
        // With OnSound off, no Sound line is logged for the effect.
        sound.OnSound = false;
        sound.PlayerEffect(Sounds.LevelUp);
        Assert.DoesNotContain("Sound LevelUp", play.Out.ToString());
    }

    [Fact]
    public void AndroidBridgeCallsReachTheAndroidSideWithTheirArguments()
    {
        var play = Play.Started();
        var plugin = UnityAndroidPlugin.Instance;
        plugin.CallShareImage();
        plugin.CallShareImageAndText();
        plugin.ShowVideo();
        AdsController.Instance.HideBanner();
        AdsController.Instance.ShowBanner();
        AdsController.Instance.ShowFull();
        var log = play.Out.ToString();
        // ShareImage receives the path of Screenshot.png in the save folder; the other calls log
        // their fixed text arguments.
        Assert.Contains("MainActivity.ShareImage(" + System.IO.Path.Combine(play.Save, "Screenshot.png") + ")", log);
        Assert.Contains("MainActivity.ShareImageAndText(Game hay!, Let's play now", log);
        Assert.Contains("MainActivity.ShowVideoAds()", log);
        Assert.Contains("MainActivity.HideBannerAds()", log);
        // The count covers the whole log, including lines written during startup, not only the
        // explicit ShowBanner call.
        Assert.Equal(2, log.Split('\n').Count(l => l.Contains("MainActivity.ShowBannerAds()")));
        Assert.Equal("AlrinexPlugin", plugin.name);
    }

    [Fact]
    public void ScoreShowsDigitSpritesAndRemoveImageRemovesEachChildsFirstChild()
    {
        // This test bypasses Play and builds its own scene through SceneLoader: ten sprites named
        // 0 to 9, five digit renderers, and two slots that each hold an Image and then a Frame
        // child.
        Engine.Reset();
        ScoreScript score = null;
        GameObject holder = null;
        Engine.SceneLoader = name =>
        {
            score = new GameObject("Score").AddComponent<ScoreScript>();
            for (int i = 0; i < 10; i++) score.Sprites.Add(new Sprite(i.ToString(), new Vector2(1, 1)));
            for (int i = 0; i < 5; i++) score.Number.Add(new GameObject("Digit" + i).AddComponent<SpriteRenderer>());
            holder = new GameObject("Images");
            holder.AddComponent<RemoveImage>();
            for (int i = 0; i < 2; i++)
            {
                var child = new GameObject("Slot" + i);
                child.transform.SetParent(holder.transform);
                new GameObject("Image").transform.SetParent(child.transform);
                new GameObject("Frame").transform.SetParent(child.transform);
            }
        };
        Engine.LoadScene("Parts");
        // One frame lets RemoveImage act on the slots before the checks run.
        Engine.Frame(0.05f);
        score.SetNumber(98765);
        // 98765 maps one digit per renderer from left to right, so the sprite names read "98765".
        Assert.Equal("98765", string.Concat(score.Number.Select(n => n.sprite.name)));
        foreach (Transform child in holder.transform)
        {
            Assert.Equal(1, child.childCount);
            Assert.Equal("Frame", child.GetChild(0).name);
        }
    }
}
