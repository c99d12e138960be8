using UnityEngine;
namespace VALRAVEL
{
    /// <summary>
    /// Holds an inspector-set number and has no behaviour of its own.
    /// </summary>
    public class NT_TEST : MonoBehaviour
    {

        public int NTNum;
        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

    }


}
