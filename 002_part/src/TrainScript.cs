/*
 * Slides this object along its local -x axis at 50 units per second and snaps it back to its start
 * position every 300 seconds, after about 15000 units.
 */
using UnityEngine;

public class TrainScript : MonoBehaviour {
    Vector3 StartLoc;
    public float TimeTaken = 0f;
    public TrainScript() {
        
    }


    public virtual void Start() 
    {
    StartLoc = this.transform.position;
    
    }

    public virtual void Update() 
    {
        TimeTaken += Time.deltaTime;
        if (TimeTaken >= 300)
        {
            this.transform.position = StartLoc;
            TimeTaken = 0;
        }
         this.transform.Translate(Vector3.right * Time.deltaTime * -50);
    }
}
