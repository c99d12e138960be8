/*
 * On start, places GrassNum grass prefabs, each picked at random, at random whole-unit offsets
 * around this object and parented to it.
 */
using UnityEngine;

public class GrassGenerater : MonoBehaviour
{
    [SerializeField]
    private int GrassNum = 5;

    private Transform GrassParent;

    [SerializeField]
    private GameObject[] Grass;

    [SerializeField]
    private int roomXSize = 4;
    [SerializeField]
    private int roomYSize = 5;

    // Start is called before the first frame update
    void Start()
    {
        GrassParent = this.transform;
        for(int cnt = 0; cnt < GrassNum; cnt++)
        {
            int num = Random.Range(0, Grass.Length);
            
            // The int overload of Random.Range excludes its max, hence the +1: with roomXSize 4, X
            // falls in -4..4. Picks can repeat, so two tufts may share a spot.
            int X = Random.Range(-roomXSize, roomXSize + 1);
            int Y = Random.Range(-roomYSize, roomYSize + 1);

            Instantiate(Grass[num], new Vector3(this.transform.position.x + X, this.transform.position.y + Y, 0), Quaternion.identity, GrassParent);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
