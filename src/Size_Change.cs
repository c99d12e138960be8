using UnityEngine;

public class Size_Change : MonoBehaviour
{

    int n = 1;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Left button grows by one, right shrinks by one, never below a scale of 1.
    /// </summary>
    public void Pushed()
    {
        if (Input.GetMouseButton(0))
        {
            n = n + 1;
            // The z scale is kept at 0 for this 2D sprite.
            transform.localScale = new Vector3(n, n, 0);
        }

        if(Input.GetMouseButton(1) && 2 <= n)
        {
            n = n - 1;
            transform.localScale = new Vector3(n, n, 0);
        }
    }
}
