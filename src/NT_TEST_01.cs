using UnityEngine;

public class NT_TEST_01 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("資料作成のためのテスト");

        Debug.Log("a + b = " + (a + b));
        Debug.Log("a - b = " + (a - b));
        Debug.Log("a * b = " + (a * b));
        // Integer division: with 10 and 20 this logs 0, while the other lines log 30, -10 and 200.
        Debug.Log("a / b = " + (a / b));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public int a = 10;
    public int b = 20;
}
