/*
 * Logs each frame the main camera rendered this object: OnWillRenderObject sets the flag, and the
 * next Update logs it and clears it.
 */
using UnityEngine;

public class IsRendered : MonoBehaviour
{

 private const string MAIN_CAMERA_TAG_NAME = "MainCamera";

    private bool _isRendered;
    void Update()
    {
        if (_isRendered)
        {
            //描画されているのでログを表示する
            Debug.Log("カメラに映ってるよ！");
        }

        _isRendered = false;
    }

    private void OnWillRenderObject()
    {
        if (Camera.current.tag == MAIN_CAMERA_TAG_NAME)
        {
            //描画フラグをオン
            _isRendered = true;
        }
    }
}
