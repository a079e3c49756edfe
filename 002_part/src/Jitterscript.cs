/*
 * Shakes its transform's local position toward random points, picking a new target every
 * ShakeEventLimit seconds. While PlaneKnocked counts down it moves at JutterForce instead of
 * ShakeForce. PlaneKnocked is static, so it is shared by every instance and reset by each Start.
 */
using UnityEngine;

public class Jitterscript : MonoBehaviour {

    public MovePilotScript PilotJitter;
    public float CurrentShakeAmmount;
    public float CurrentShakeForce;

    public float shakeAmount = 0.7f;
    public float JutterAmmount = 0.1f;
    public float ShakeForce;
    public float JutterForce;
    public float ShakeEventLimit = 0.01f;
    public float ShakeEvent = 0.05f;

    public Vector3 ShakeTarget;

    /// <summary>
    /// Seconds of knock left; each instance's Update subtracts deltaTime from it.
    /// </summary>
    public static float PlaneKnocked;
    public bool TriggerDemoShake = false;

    // Use this for initialization
    public virtual void Start()
    {
        PlaneKnocked = 0;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Holds the knock at 2 seconds for as long as the demo flag is on.
        if (TriggerDemoShake == true)
            PlaneKnocked = 2;

        if (PlaneKnocked > 0)
        {
            PlaneKnocked -= Time.deltaTime;
            CurrentShakeAmmount = JutterAmmount;
            CurrentShakeForce = JutterForce;

        }
        else
        {
            CurrentShakeAmmount = shakeAmount;
            CurrentShakeForce = ShakeForce;
        }
        if (DogfightController.GlobalSpeed != 0)
        {
            if (ShakeEvent <= 0)
            {

                // Picks a target inside a sphere of radius shakeAmount, which is 0.7 by default.
                ShakeTarget = Random.insideUnitSphere * shakeAmount;
                ShakeEvent = ShakeEventLimit;
            }
            else
            {
                ShakeEvent -= Time.deltaTime;
            }
            // Each frame moves at most deltaTime times CurrentShakeForce toward the target; a
            // force of 0 leaves it still.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, ShakeTarget, Time.deltaTime * CurrentShakeForce);
        }


    }
}
