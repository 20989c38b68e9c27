/*
 * Moves a platform back and forth at a constant speed between its starting position and the
 * target's starting position.
 */
using UnityEngine;

public class PlatformMovil : MonoBehaviour
{
   
   public Transform target;
   public float speed;
   private Vector3 start, end;
    // Start is called before the first frame update
    void Start()
    {
        if(target != null){
            // Detaching the target keeps it fixed in the world while the platform moves.
            target.parent = null;
            start = transform.position;
            end = target.position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate(){
        if(target != null){
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);

        }
        // When the platform arrives, the target jumps to the other endpoint, so the platform
        // reverses.
        if(target != null && transform.position == target.position)
        target.position = (target.position == start) ? end : start;
    }
}
