/*
 * Moves a 2D platform back and forth along a chain of waypoint objects and carries the player by
 * parenting them to it while they touch. Each physics tick, FixedUpdate steps the Rigidbody2D
 * toward the next waypoint and snaps onto it once within 0.1 units. The index walks forward to the
 * last point, then back to the first, reversing at each end.
 */
using UnityEngine;

namespace Gimmik
{
    public class Floor : MonoBehaviour
    {
        [Header("中継地点")]
        public GameObject[] movePoint;
        [Header("移動速度")]
        public float speed = 1f;
        private Rigidbody2D rb;
        /// <summary>
        /// Index of the waypoint last reached; the target is nowPoint + 1 going forward, or
        /// nowPoint - 1 while returnPoint is true.
        /// </summary>
        private int nowPoint;
        private bool returnPoint;

        // Start is called before the first frame update
        void Start()
        {
            rb = GetComponent<Rigidbody2D>();
            if (movePoint != null && movePoint.Length > 0 && rb != null)
            {
                rb.position = movePoint[0].transform.position;
            }
        }

        public void OnCollisionEnter2D(Collision2D collision)
        {
            Debug.Log("接触");
            if (collision.gameObject.tag != "Player")
            {
                return;
            }
            // Parenting makes the player follow the platform's movement; the exit handler clears
            // the parent of whatever object leaves.
            collision.gameObject.transform.parent = gameObject.transform;
        }

        public void OnCollisionExit2D(Collision2D collision)
        {
            collision.gameObject.transform.parent = null;
        }

        void FixedUpdate()
        {
            // At least two waypoints are needed, since a single point has no next index to move
            // toward.
            if (movePoint != null && movePoint.Length > 1 && rb != null)
            {
                if (!returnPoint)
                {
                    int nextPoint_forword = nowPoint + 1;
                    if (Vector2.Distance(transform.position, movePoint[nextPoint_forword].transform.position) > 0.1f)
                    {
                        // The step is speed times the tick length, so speed 1 with 0.02-second
                        // ticks moves 0.02 units per tick.
                        Vector2 moveSpeed = Vector2.MoveTowards(transform.position, movePoint[nextPoint_forword].transform.position, speed * Time.deltaTime);
                        rb.MovePosition(moveSpeed);
                    }
                    else
                    {
                        rb.MovePosition(movePoint[nextPoint_forword].transform.position);
                        nowPoint++;
                        // With three points, arriving at index 2 makes 3 >= 3, so direction
                        // reverses.
                        if (nowPoint + 1 >= movePoint.Length)
                        {
                            returnPoint = true;
                        }
                    }
                }
                else
                {
                    int nextPoint_return = nowPoint - 1;
                    if (Vector2.Distance(transform.position, movePoint[nextPoint_return].transform.position) > 0.1f)
                    {
                        Vector2 moveSpeed = Vector2.MoveTowards(transform.position, movePoint[nextPoint_return].transform.position, speed * Time.deltaTime);
                        rb.MovePosition(moveSpeed);
                    }
                    else
                    {
                        rb.MovePosition(movePoint[nextPoint_return].transform.position);
                        nowPoint--;
                        if (nowPoint <= 0)
                        {
                            returnPoint = false;
                        }
                    }
                }
            }
        }
    }
}
