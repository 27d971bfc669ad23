/*
 * Moves any object tagged "pull" that enters this trigger forward along x by a fixed span.
 */
using UnityEngine;

public class detect2 : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other){
        if(other.tag=="pull"){
            print("pull");
            float k=27.572f;
            Vector3 pos = other.transform.position;

            print(k);
            // k*4 is 110.288, so an object at x=-120 lands at x=-9.712.
            pos.x=pos.x+k*4;
            other.transform.position = pos;
        }
        
    }
}
