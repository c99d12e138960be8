/*
 * Shows a loading panel and loads PlayScene asynchronously. Each frame until the load is done, the
 * progress is mirrored into a slider and a percent label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour
{
    AsyncOperation async;
    public GameObject loadingObject;
    public Slider slider;
    public Text _text;

    public void LoadNextScene()
    {
        loadingObject.SetActive(true);

        StartCoroutine(LoadScene());
    }

    /// <summary>
    /// Loads the play scene asynchronously and shows its progress.
    /// </summary>
    IEnumerator LoadScene()
    {
        async = SceneManager.LoadSceneAsync("PlayScene");

        while (!async.isDone)
        {
            slider.value = async.progress;

            Debug.Log(async.progress);
            // Progress runs from 0 to 1, so 0.456 shows as "45 %".
            _text.text = Mathf.Floor(slider.value * 100f) + " " + '%';

            yield return null;
        }
    }
}
