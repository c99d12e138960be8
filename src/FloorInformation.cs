/*
 * Holds the two marker transforms that floor generation reads to line one floor's hole up with the
 * next.
 */
using UnityEngine;

public class FloorInformation : MonoBehaviour
{
    public Transform CeilingHole;
    public Transform FloorHole;
}
