/*
 * Exercises the two audio managers through Engine: each test builds a manager, steps frames, then
 * checks slider and text values, source volumes and clips, track bounds and pausing. J14_Music
 * also has SetVolume write Configuration.json under Application.dataPath, so it reads the shipped
 * text first and writes it back in a finally block, whether or not the asserts pass.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AudioTests : Host
{
    [Fact]
    public void J14_Music()
    {
        AudioManager_Logic audio = Audio();
        audio.BGMSource.volume = 0.5f;
        audio.SESource.volume = 0.8f;
        Engine.Frame(0.1f);
        SettingUI ui = audio.SettingUI;
        Assert.Equal((50f, 50f), (ui.BGM_Slider.value, ui.SE_Slider.value));
        Assert.Equal(("50", "50"), (ui.BGM_Volume_Text.text, ui.SE_Volume_Text.text));
        // The volumes match each source's starting volume times the slider value over 100: 0.5 ×
        // 50 / 100 = 0.25 and 0.8 × 50 / 100 = 0.4.
        Assert.Equal((0.25f, 0.4f), (audio.BGMSource.volume, audio.SESource.volume));
        Assert.InRange(audio.TrackNum, 0, 1);
        Assert.Same(audio.BGMInfos[audio.TrackNum].Clip, audio.BGMSource.clip);
        Assert.True(audio.BGMSource.isPlaying);
        audio.TrackNum = 0;
        Engine.Frame(0.1f);
        Assert.Equal("#1 - A - X", ui.CurrentMusicText.text);
        Assert.NotEqual(0f, ui.CDImage.rotation.z);
        audio.PauseBGM();
        // A second PauseBGM is not expected to resume play: the disc image must not turn during
        // the next frame.
        audio.PauseBGM();
        float turned = ui.CDImage.rotation.z;
        Engine.Frame(0.1f);
        Assert.Equal(turned, ui.CDImage.rotation.z);
        audio.PlayBGM();
        Assert.True(audio.BGMSource.isPlaying);
        string path = Application.dataPath + "/StreamingAssets/SaveDate/Configuration.json";
        string shipped = File.ReadAllText(path);
        try
        {
            ui.BGM_Slider.value = 20;
            audio.SetVolume();
            Assert.Equal(20f, new SaveDataManager_Logic().getConfiguration().BGMVolume);
        }
        finally
        {
            File.WriteAllText(path, shipped);
        }
    }

    [Fact]
    public void TrackChangesStopAtEndsAndOutOfRangeSoundsAreIgnored()
    {
        AudioManager_Logic audio = Audio();
        Engine.Frame(0.1f);
        audio.TrackNum = 0;
        audio.BackToBeforeBGM();
        audio.GoToNextBGM();
        audio.GoToNextBGM();
        // TrackNum is expected to stay within 0 and 1: stepping back from 0 and forward from 1
        // change nothing.
        Assert.Equal(1, audio.TrackNum);
        Assert.Same(audio.BGMInfos[1].Clip, audio.BGMSource.clip);
        audio.BackToBeforeBGM();
        audio.PlaySE(6, 1);
        audio.PlaySE(-1, 1);
        Assert.Equal(0, audio.TrackNum);
        // Only two SE1 entries are expected, so neither PlaySE call with an index of 6 or -1 adds
        // a sound.
        Assert.Equal(new[] { "SE1", "SE1" }, Sounds);
    }

    [Fact]
    public void J15_SoundVolumeManager()
    {
        SoundVolumeManager_Logic sound = Add<SoundVolumeManager_Logic>("Sound");
        AudioClip[] clips = { new AudioClip(), new AudioClip() };
        sound.MusicDatas = new[] { new MusicData { MusicName = "A", MusicClip = clips[0] }, new MusicData { MusicName = "B", MusicClip = clips[1] } };
        AudioSource bgm = Add<AudioSource>("BGM");
        bgm.volume = 0.5f;
        Engine.Set(sound, "BGMSource", bgm);
        sound.SESource = Add<AudioSource>("SE");
        sound.SESource.volume = 0.8f;
        sound.BGM_Slider = Add<Slider>("BGMSlider");
        sound.BGM_Slider.value = 40;
        sound.SE_Slider = Add<Slider>("SESlider");
        sound.SE_Slider.value = 50;
        sound.BGM_Volume_Text = Add<Text>("BGMText");
        sound.SE_Volume_Text = Add<Text>("SEText");
        sound.CurrentMusicText = Add<Text>("Track");
        Engine.Frame(0.1f);
        Assert.Equal((clips[0], true), (bgm.clip, bgm.isPlaying));
        // 0.2 and 0.4 are the starting volumes 0.5 and 0.8 scaled by the sliders' 40 and 50 over
        // 100.
        Assert.Equal((0.2f, 0.4f), (bgm.volume, sound.SESource.volume));
        Assert.Equal("40 50 #1 - A", sound.BGM_Volume_Text.text + " " + sound.SE_Volume_Text.text + " " + sound.CurrentMusicText.text);
        sound.BackToBeforeMusic();
        sound.GoToNextMusic();
        sound.GoToNextMusic();
        Assert.Equal((1, clips[1]), (sound.TrackNum, bgm.clip));
        sound.PauseMusic();
        Assert.False(bgm.isPlaying);
        // Pausing the music is expected to leave the sound-effect source playing.
        Assert.True(sound.SESource.isPlaying);
        Engine.Frame(0.1f);
        Assert.Equal("#2 - B", sound.CurrentMusicText.text);
    }
}
