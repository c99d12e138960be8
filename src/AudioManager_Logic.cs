/*
 * Plays background music and sound effects through two AudioSources and ties their volumes to two
 * settings sliders. Start reads the saved volumes from the scene object named SaveDataManager and
 * keeps each source's own volume as its default. It then sets the sliders and starts a random
 * track. Each frame, Update copies the slider values into their labels, rescales both sources from
 * the sliders and rewrites the title of track TrackNum. Next and back step TrackNum within the
 * array, and SetVolume writes the slider values back to the save data.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class BGMInfo
{
    public AudioClip Clip;
    public string Name = "";
    public string AuthorName = "";
}

[System.Serializable]
public class SEInfo
{
    public AudioClip Clip;
    public string Name = "";
}

[System.Serializable]
public class SettingUI
{
    public Slider BGM_Slider;
    public Text BGM_Volume_Text;
    public Slider SE_Slider;
    public Text SE_Volume_Text;
    public Text CurrentMusicText;
    public RectTransform CDImage;
}

public class AudioManager_Logic : MonoBehaviour
{
    public AudioSource BGMSource;
    public BGMInfo[] BGMInfos;

    public AudioSource SESource;
    public SEInfo[] SEInfos;

    public SettingUI SettingUI = new SettingUI();
    /// <summary>
    /// Assigned only in Start, so SetVolume works only after Start has run.
    /// </summary>
    private SaveDataManager_Logic SaveDataManager;
    /// <summary>
    /// Start overwrites both defaults with the sources' own volumes, so these values last only
    /// until then.
    /// </summary>
    private float DefaultBGMSourceVolume = 0.5f;
    private float DefaultSESourceVolume = 0.5f;

    /// <summary>
    /// Index of the current track in BGMInfos. ChangeCurrentBGMText indexes the array with it every
    /// frame, so it has to stay inside the array's bounds.
    /// </summary>
    public int TrackNum;

    // Start is called before the first frame update
    void Start()
    {
        SaveDataManager = GameObject.Find("SaveDataManager").GetComponent<SaveDataManager_Logic>();
        Configuration conf = SaveDataManager.getConfiguration();
        Debug.Log(conf.BGMVolume.ToString() + " | " + conf.SEVolume.ToString());
        // These are read before any Update has rescaled the sources, so the defaults hold their
        // own volumes rather than slider-scaled ones.
        this.DefaultBGMSourceVolume = this.BGMSource.volume;
        this.DefaultSESourceVolume = this.SESource.volume;

        this.SettingUI.BGM_Slider.value = conf.BGMVolume;
        this.SettingUI.SE_Slider.value = conf.SEVolume;
        // The integer Random.Range leaves out its upper bound, so with four tracks this picks 0 to
        // 3.
        this.TrackNum = Random.Range(0, this.BGMInfos.Length);
        this.PlayBGM(this.TrackNum, 0.25f);
    }

    public void PlaySE(int i, float vol)
    {
        // Indices out of range are ignored without error, and a negative volume becomes 0.
        if (i < 0 || this.SEInfos.Length <= i) return;
        if (vol < 0) vol = 0;
        Debug.Log("SE | i -> " + i.ToString() + " | vol -> " + vol.ToString() + " | Dvol * vol -> " + (this.DefaultSESourceVolume * vol).ToString());
        this.SESource.PlayOneShot(this.SEInfos[i].Clip, vol);
    }

    public void PlayBGM(int i, float vol)
    {
        if (i < 0 || this.BGMInfos.Length <= i) return;
        if (vol < 0) vol = 0;
        Debug.Log("BGM | i -> " + i.ToString() + " | vol -> " + vol.ToString() + " | Dvol * vol -> " + (this.DefaultBGMSourceVolume * vol).ToString());
        // The volume actually heard comes from UpdateAudioVolume, which runs every frame.
        this.BGMSource.clip = BGMInfos[i].Clip;
        this.BGMSource.Play();
    }

    public void PlayBGM()
    {
        // This overload only resumes a paused clip. If music is already playing it does nothing.
        if (this.BGMSource.isPlaying) return;
        this.BGMSource.UnPause();
    }

    // Update is called once per frame
    void Update()
    {
        this.SettingUI.BGM_Volume_Text.text = this.SettingUI.BGM_Slider.value.ToString();
        this.SettingUI.SE_Volume_Text.text = this.SettingUI.SE_Slider.value.ToString();
        this.UpdateAudioVolume();
        this.ChangeCurrentBGMText();
    }

    void FixedUpdate()
    {
        if (BGMSource.isPlaying)
        {
            this.SettingUI.CDImage.Rotate(0, 0, 5);
        }

    }

    private void UpdateAudioVolume()
    {
        // Sliders run from 0 to 100. Each source is scaled by its default. Example: a default of
        // 0.5 at slider 50 gives 0.25.
        this.BGMSource.volume = this.DefaultBGMSourceVolume * (this.SettingUI.BGM_Slider.value / 100);
        this.SESource.volume = this.DefaultSESourceVolume * (this.SettingUI.SE_Slider.value / 100);
    }

    public void PauseBGM()
    {
        // Sound effect 1 is the click used for pause, next and back.
        this.PlaySE(1, 0.5f);
        this.BGMSource.Pause();
    }

    public void GoToNextBGM()
    {
        // There is no wraparound. With three tracks, TrackNum 2 stays where it is.
        if (this.TrackNum + 1 >= this.BGMInfos.Length) return;
        this.StopBGM();
        this.TrackNum++;
        this.PlayBGM(this.TrackNum, 0.5f);
        this.PlaySE(1, 0.5f);
    }

    public void BackToBeforeBGM()
    {
        if (this.TrackNum < 1) return;
        this.StopBGM();
        this.TrackNum--;
        this.PlayBGM(this.TrackNum, 0.5f);
        this.PlaySE(1, 0.5f);
    }

    public void StopBGM()
    {
        this.BGMSource.Stop();
    }

    public void ChangeCurrentBGMText()
    {
        // The number shown counts from 1, so TrackNum 0 shows "#1 - Name - AuthorName".
        this.SettingUI.CurrentMusicText.text = "#" + (TrackNum + 1).ToString() + " - " + this.BGMInfos[this.TrackNum].Name + " - " + this.BGMInfos[this.TrackNum].AuthorName;
    }

    public void SetVolume()
    {
        // Saves the raw slider values, not the scaled source volumes.
        this.SaveDataManager.setConfiguration(SettingUI.BGM_Slider.value, SettingUI.SE_Slider.value);
    }
}
