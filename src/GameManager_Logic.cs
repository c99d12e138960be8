/*
 * Runs a play session. A four-second countdown comes first. After it, each frame handles the
 * Escape pause toggle, the game-over check and the player height readout, plus a timer that counts
 * down unless paused, over or counting down. Height and FloorNum are static so other code can read
 * them through getHeightScore and getFloorScore without an instance. Floor generators add to
 * FloorNum through IncrementFloorNum.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager_Logic : MonoBehaviour
{
    public static float Height = 0f;

    public bool IsPASUE;
    public GameObject PAUSEMENU_OBJ;

    public Text HeightText;

    public Text FloorNumText;
    /// <summary>
    /// Being static, this value outlives the scene and is shared by every instance. Start resets it
    /// to 0, overriding the initial 1.
    /// </summary>
    public static int FloorNum = 1;
    private GameObject Player;

    public float TimerNum = 45f;
    [SerializeField]
    private float DangerTime = 30f;
    [SerializeField]
    private Color DangerTimeColor = Color.red;
    [SerializeField]
    private Text TimerText;

    public bool IsCountDown;
    [SerializeField]
    private Text[] CountdownTexts = new Text[4];
    [SerializeField]
    private GameObject CountdownObj;

    public bool IsGameOver;
    public GameObject GAMEOVERMENU_OBJ;

    private GameObject GameManager;
    private Player_Logic Life;
    private AudioManager_Logic AudioManager;

    // Start is called before the first frame update
    void Start()
    {
        FloorNum = 0;
        IsPASUE = false;
        PAUSEMENU_OBJ.SetActive(IsPASUE);
        Player = GameObject.Find("Player_Square");
        FloorNumText.text = FloorNum.ToString() + " F";
        Height = Player.transform.position.y;
        HeightText.text = "Height : " + Height.ToString("f1") + " m";

        // Floor(x*100)/100 truncates to two decimals: 45.678 shows as 45.67.
        TimerText.text = (Mathf.Floor(TimerNum * 100) / 100).ToString();

        GAMEOVERMENU_OBJ.SetActive(IsGameOver);
        Life = Player.GetComponent<Player_Logic>();

        AudioManager = GameObject.Find("AudioManager").GetComponent<AudioManager_Logic>();

        // Because it is started by name, StopCoroutine("StartCountdown") can stop it.
        StartCoroutine("StartCountdown");
    }

    private IEnumerator StartCountdown()
    {
        // While this flag is true, Update returns early, so pausing, the game-over check and the
        // timer all wait out the four seconds.
        IsCountDown = true;

        AudioManager.PlaySE(4, 0.5f);
        CountdownObj.SetActive(IsCountDown);
        CountdownTexts[0].gameObject.SetActive(true);
        CountdownTexts[1].gameObject.SetActive(false);
        CountdownTexts[2].gameObject.SetActive(false);
        CountdownTexts[3].gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);

        AudioManager.PlaySE(4, 0.5f);
        CountdownTexts[0].gameObject.SetActive(false);
        CountdownTexts[1].gameObject.SetActive(true);
        CountdownTexts[2].gameObject.SetActive(false);
        CountdownTexts[3].gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);

        AudioManager.PlaySE(4, 0.5f);
        CountdownTexts[0].gameObject.SetActive(false);
        CountdownTexts[1].gameObject.SetActive(false);
        CountdownTexts[2].gameObject.SetActive(true);
        CountdownTexts[3].gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);

        // The last step uses sound 5, unlike the three before it, which use sound 4.
        AudioManager.PlaySE(5, 0.5f);
        CountdownTexts[0].gameObject.SetActive(false);
        CountdownTexts[1].gameObject.SetActive(false);
        CountdownTexts[2].gameObject.SetActive(false);
        CountdownTexts[3].gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);

        IsCountDown = false;
        CountdownObj.SetActive(IsCountDown);
        yield return null;
    }

    private void TimerUpdate()
    {
        if(IsPASUE || IsGameOver || IsCountDown)
        {
            return;
        }

        // The text is set before the decrement, so it shows the value from the start of this
        // frame.
        TimerText.text = (Mathf.Floor(TimerNum * 100) / 100).ToString();
        TimerNum -= Time.deltaTime;
        // With the defaults, the text turns DangerTimeColor after 15 s of play (45 down to 30) and
        // keeps that colour.
        if(TimerNum <= DangerTime)
        {
            TimerText.color = DangerTimeColor;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (IsCountDown)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            IsPASUE = !IsPASUE;
            PAUSEMENU_OBJ.SetActive(IsPASUE);
        }

        // The game ends when life is exactly 0 or time has run out. SceneManager.LoadScene
        // finishes after the current frame, so the height and timer below still update once more.
        if(Life.PlayerLife == 0 || TimerNum <= 0)
        {
            Life.enabled = false;
            IsGameOver = true;
            SceneManager.LoadScene("ResultScene");
        }

        // This is overwritten every frame, so getHeightScore gives the last position, not the
        // highest one reached.
        Height = Player.transform.position.y;
        HeightText.text = "Height : " + Height.ToString("f1") + " m";

        TimerUpdate();

    }

    /// <summary>
    /// Generators pass 0 during setup and 1 for each floor reached, and the text is refreshed in
    /// both cases.
    /// </summary>
    public void IncrementFloorNum( int i)
    {
        FloorNum += i;
        FloorNumText.text = FloorNum.ToString() + " F";
    }
    public int getFloorNum()
    {
        return FloorNum;
    }

    public static int getFloorScore()
    {

        return FloorNum;
    }

    public static float getHeightScore()
    {

        return Height;
    }
}
