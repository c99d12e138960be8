using UnityEngine;


/// <summary>
/// Spawns a Box loaded from Resources about once per second at a random spot in a 10-unit cube.
/// </summary>
public class BoxController : MonoBehaviour
{
    private GameObject m_Box;

    private float m_Timer = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Loaded once at start; the prefab must be named Box and sit under a Resources folder.
        m_Box = Resources.Load("Box") as GameObject;

        m_Timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        m_Timer += Time.deltaTime;

        if (m_Timer > 1.0f)
        {
            Instantiate(m_Box, new Vector3(Random.Range(-5f, 5f), Random.Range(-5f, 5f),
            Random.Range(-5f, 5f)), Quaternion.identity);

            // Setting the timer to zero drops any overshoot, so intervals run slightly longer than
            // one second.
            m_Timer = 0;
        }
    }
}
