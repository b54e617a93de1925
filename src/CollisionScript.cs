using UnityEngine;

public class CollisionScript : MonoBehaviour {

    private bool isColliding = false;
    private Vector3 lastPosition;
    private Vector3 pushBack;
	
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Remembers the last position from frames without wall contact so the pushback has a point
        // to return to.
        if (!isColliding)
        {
            lastPosition = transform.position;
            
        }
        else
        {
            // While touching a wall the object is pinned 2 units away from the wall on x and z from
            // that point, every frame until the contact ends.
            transform.position = new Vector3(lastPosition.x + pushBack.x, lastPosition.y, lastPosition.z + pushBack.z);
        }
	}

    void OnCollisionEnter(Collision collision)
    {
        if (!isColliding)
        {
            // Set the flag
            if(collision.gameObject.tag == "Wall")
            {
                isColliding = true;
                Vector3 wall = collision.gameObject.transform.position;
                pushBack = new Vector3(lastPosition.x > wall.x ? 2 : -2, 0, lastPosition.z > wall.z ? 2 : -2);
            }
        }
    }

    void OnCollisionExit(Collision collisionInfo)
    {
        if (isColliding)
        {
            // Set the flag off.
            isColliding = false;
        }
    }
}
