/*
 * Pickup trigger: when Horse_Prefab enters, it increments StaticVariables.CarrotCount, plays the
 * carrot object's sound if enabled, then destroys itself.
 */
using UnityEngine;

public class CarrotBehaviour : MonoBehaviour {

    void OnTriggerEnter(Collider collide)
    {
        if (collide.gameObject.name == "Horse_Prefab")
        {
            StaticVariables.CarrotCount ++;
            print("Carrot Sound");
            if (StaticVariables.soundsEnabled)
            {
                GameObject.Find("carrot").audio.Play();
            }
            Destroy(this.gameObject);
        }
    } 
}
