/*
 * Each frame, the device's accelerometer x and y are mapped onto a world-space rectangle spanned
 * by two corner transforms, and a point transform is moved there. Each axis is clamped to -1 to 1
 * and remapped to 0 to 1 before interpolation. All three transforms must be assigned.
 */
using UnityEngine;

[System.Serializable]
public class TiltInput : MonoBehaviour
{
    public void Start()
    {
    }

    public Transform calerbratPointTrans;

    public float sensitivity = 1f;

    public Transform calerbratTopRightTrans;
    public Transform calerbratBottomLeftTrans;

    public Vector2 ajustment = new Vector2(0, 0);

    public void Update()
    {
        Calibrate();

    }


    public void Calibrate()
    {
        Vector2 raw = new Vector2(Input.acceleration.x, Input.acceleration.y);


        GetWorldPointPos(raw);
    }

    public Vector2 GetCalabrationAjust(Vector2 raw)
    {
        Vector2 t = new Vector2();

        return t;
    }


    public void GetWorldPointPos(Vector2 inputPos)
    {
        if (inputPos.x < -1)
            inputPos.x = -1;
        else if (inputPos.x > 1)
            inputPos.x = 1;


        // Example: an x reading of 0.5 becomes (0.5 + 1) * 0.5 = 0.75, which places the point 75%
        // of the way from the bottom-left x to the top-right x.
        inputPos.x = inputPos.x + 1;
        inputPos.x = inputPos.x * 0.5f;


        if (inputPos.y < -1)
            inputPos.y = -1;
        else if (inputPos.y > 1)
            inputPos.y = 1;

        inputPos.y = inputPos.y + 1;
        inputPos.y = inputPos.y * 0.5f;


        float newX = Mathf.Lerp(calerbratBottomLeftTrans.position.x, calerbratTopRightTrans.position.x, inputPos.x);


        Vector3 pointPosition = calerbratPointTrans.position;
        pointPosition.x = newX;
        calerbratPointTrans.position = pointPosition;

        float newY = Mathf.Lerp(calerbratBottomLeftTrans.position.y, calerbratTopRightTrans.position.y, inputPos.y);


        pointPosition = calerbratPointTrans.position;
        pointPosition.y = newY;
        calerbratPointTrans.position = pointPosition;

    }
}
