/*
 * Moves the pin up by Y on its first left click and destroys it destroytime seconds later; oneup
 * blocks any further clicks.
 */
using UnityEngine;

namespace Gimmik
{
    public class Pin : MonoBehaviour
    {
        [SerializeField] private bool oneup;
        [SerializeField] private float Y;
        [SerializeField] private float destroytime;

        // Start is called before the first frame update
        void Start()
        {
            // This overrides the serialized value, so every pin begins clickable.
            oneup = true;
        }

        void OnMouseOver()
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (oneup)
                {
                    oneup = false;

                    transform.Translate(0f, Y, 0f);
                    Destroy(gameObject, destroytime);
                }
            }
        }
    }
}
