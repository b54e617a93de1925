using UnityEngine;

public class CollisionScript : MonoBehaviour {

    private bool isColliding = false;
    private Vector3 lastPosition;
	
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
            // While touching a wall the object is pinned 2 units back on x and z from that point,
            // every frame until the contact ends.
            transform.position = new Vector3(lastPosition.x - 2, lastPosition.y, lastPosition.z - 2);
        }
	}

    void OnCollisionEnter(Collision collision)
    {
        if (!isColliding)
        {
            // Set the flag
            if(collision.gameObject.tag == "Wall")
                isColliding = true;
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
