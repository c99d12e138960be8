/*
 * Plays background music from a list of tracks and scales music and effect volumes by two UI
 * sliders. Start records each source's starting volume as its full level and begins the current
 * track. Each frame, the slider values are shown as text and applied as percentages of those
 * levels, and the current track number and name are shown. The public methods pause, step to the
 * next or previous track, and play the effect source as a click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundVolumeManager_Logic : MonoBehaviour
{
    public MusicData[] MusicDatas = new MusicData[3];
    public int TrackNum;

    public Slider BGM_Slider;
    public Text BGM_Volume_Text;
    /// <summary>
    /// Replaced in Start by the source's own volume.
    /// </summary>
    private float DefaultBGMSourceVolume = 0.5f;
    [SerializeField]
    private AudioSource BGMSource;

    public Slider SE_Slider;
    public Text SE_Volume_Text;
    private float DefaultSESourceVolume = 0.5f;
    public AudioSource SESource;

    public Text CurrentMusicText;

    private void Start()
    {
        DefaultSESourceVolume = SESource.volume;
        DefaultBGMSourceVolume = BGMSource.volume;
        PlayMusic();
    }

    private void Update()
    {
        BGM_Volume_Text.text = BGM_Slider.value.ToString();
        SE_Volume_Text.text = SE_Slider.value.ToString();
        UpdateAudioVolume();
        ChangeCurrentMusicText();
    }

    private void UpdateAudioVolume()
    {
        // The slider value is read as a percentage: a starting volume of 0.8 with the slider at 50
        // gives 0.4.
        BGMSource.volume = DefaultBGMSourceVolume * (BGM_Slider.value / 100);
        SESource.volume = DefaultSESourceVolume * (SE_Slider.value / 100);
    }

    public void PlaySE()
    {
        SESource.Play();
    }

    public void PlayMusic()
    {
        // If the source is already playing, nothing changes, so repeated calls do not restart the
        // track.
        if (BGMSource.isPlaying)
        {
            return;
        }

        BGMSource.clip = MusicDatas[TrackNum].MusicClip;
        BGMSource.Play();
    }

    public void PauseMusic()
    {
        BGMSource.Pause();
        PlaySE();
    }

    public void GoToNextMusic()
    {
        // Stepping stops at the ends rather than wrapping: on the last track nothing happens, and
        // BackToBeforeMusic likewise stops at track 0.
        if (TrackNum + 1 >= MusicDatas.Length)
        {
            return;
        }
        BGMSource.Pause();
        TrackNum += 1;
        BGMSource.clip = MusicDatas[TrackNum].MusicClip;
        BGMSource.Play();
        PlaySE();
    }

    public void BackToBeforeMusic()
    {
        if (TrackNum < 1)
        {
            return;
        }
        BGMSource.Pause();
        TrackNum -= 1;
        BGMSource.clip = MusicDatas[TrackNum].MusicClip;
        BGMSource.Play();
        PlaySE();
    }

    public void ChangeCurrentMusicText()
    {
        // Example: TrackNum 0 with the name "Theme" shows "#1 - Theme".
        CurrentMusicText.text = "#" + (TrackNum + 1).ToString() + " - " + MusicDatas[TrackNum].MusicName;
    }
}
