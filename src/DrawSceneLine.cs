/*
 * Draws a cyan editor line between two assigned transforms while the object is selected.
 */
using UnityEngine;

public class DrawSceneLine : MonoBehaviour
{
    public Transform from;
    public Transform to;

    void OnDrawGizmosSelected()
    {
        if (from != null && to != null)
        {
            Gizmos.color = Color.cyan;
            Gizmos.DrawLine(from.position, to.position);
        }
    }
}
