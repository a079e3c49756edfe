/*
 * Drifts a cloud toward negative z and sideways at random speeds picked at start, with a random
 * uniform scale, and destroys it once it passes z = -25. Movement halts while GameManager reports
 * the intro-excluded pause.
 */
using System;
using UnityEngine;

[Serializable]
public class BombingCloud : MonoBehaviour
{
    public float minSpeedZ = 4f;
    public float maxSpeedZ = 6f;
    public float minSpeedX = -1f;
    public float maxSpeedX = -2f;
    public float speedZ = 1f;
    public float speedX = 2f;
    public float minScale = 0.5f;
    public float maxScale = 1.5f;
    private GameManager gameMnger;

    // Use this for initialization
    public virtual void Start()
    {
        var scale = UnityEngine.Random.Range(minScale, maxScale);
        transform.localScale = new Vector3(scale, scale, scale);
        speedZ = UnityEngine.Random.Range(minSpeedZ, maxSpeedZ);
        // speedX is subtracted below, so negative values move the cloud toward positive x.
        speedX = UnityEngine.Random.Range(minSpeedX, maxSpeedX);
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Until GameManager is found, the cloud moves without any pause check.
        if(gameMnger != null)
        {
            if(gameMnger.GetIntroExcludedsPaused())
                return;
        }
        else
            gameMnger = GameManager.GetInstance();
        var z = transform.position.z - speedZ * Time.deltaTime;
        var position = transform.position;
        position.z = z;
        transform.position = position;
        var x = transform.position.x - speedX * Time.deltaTime;
        var position2 = transform.position;
        position2.x = x;
        transform.position = position2;
        if(transform.position.z < -25f)
            Destroy(gameObject);
    }
}
