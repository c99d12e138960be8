/*
 * Scrolls this object upward at textScrollSpeed units per second until its local y passes
 * limitPosition. It then waits three seconds and loads TitleScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndRollScript : MonoBehaviour
{
    [SerializeField]
    private float textScrollSpeed = 100;
    [SerializeField]
    private float limitPosition = 2000;
    bool canGoToNextScene = true;



    // Update is called once per frame
    void Update()
    {
        Debug.Log(transform.localPosition.y);
        if (transform.localPosition.y <= limitPosition)
        {
            // Scaled by deltaTime, so the speed is per second. At 100 units per second from y 0,
            // the limit of 2000 is passed after about 20 seconds.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + textScrollSpeed * Time.deltaTime, transform.localPosition.z);
        }
        else
        {
            if (canGoToNextScene)
            {
                // canGoToNextScene makes sure the scene change is started only once.
                canGoToNextScene = false;
                StartCoroutine(GoToNextScene());
            }
        }
    }

    IEnumerator GoToNextScene()
    {
        // WaitForSeconds counts in scaled time, so a time scale of 0 would hold this wait.
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("TitleScene");
        yield return null;
    }
}
