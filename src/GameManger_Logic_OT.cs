/*
 * Shows the game-over menu once player life hits zero or the GameManager timer runs out. Start
 * finds both objects by name, and Update checks both conditions every frame.
 */
using UnityEngine;

public class GameManger_Logic_OT : MonoBehaviour
{
    public bool IsGameOver;
    public GameObject GAMEOVERMENU_OBJ;
    private GameObject Player;
    private GameObject GameManager;
    private Player_Logic Life;
    private GameManager_Logic Time;

    // Start is called before the first frame update
    void Start()
    {
        GAMEOVERMENU_OBJ.SetActive(IsGameOver);

        Player = GameObject.Find("Player_Square");
        Life = Player.GetComponent<Player_Logic>();

        GameManager = GameObject.Find("GameManager");
        Time = GameManager.GetComponent<GameManager_Logic>();
    }

    // Update is called once per frame
    void Update()
    {
        // Life must equal exactly 0, while the timer triggers at or below 0.
        if (Life.PlayerLife == 0 || Time.TimerNum <= 0f)
        {
            IsGameOver = true;
            GAMEOVERMENU_OBJ.SetActive(IsGameOver);
        }
    }
}
