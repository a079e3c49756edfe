/*
 * Moves a bomb from its release point toward the player's position along a designer curve, and
 * forces impact resolution as the curve nears its end. StartDrop fixes the start and end points,
 * raycasting from partway along the path to find the real surface and its collider. Update then
 * lerps x and y by fallCurve, evaluated at the elapsed time divided by fallTime.
 * BombCollisionEvent calls StopDrop on impact. While paused or not falling, the bomb instead fades
 * out and destroys itself once the game reaches the outro or death state.
 */
using System;
using UnityEngine;

[Serializable]
public class BombDropControl : MonoBehaviour
{
    private bool bombFalling;
    private GameManager gameMnger;
    private Vector3 startPos = new Vector3();
    private Vector3 endPos = new Vector3();
    public float fallTime = 2f;
    public AnimationCurve fallCurve = new AnimationCurve();
    public float fallStep;
    public float currentPos;
    public string[] dropSounds = new string[0];
    public Renderer bombRenderer;
    private float bombAlpha = 1f;
    private Collider hitCollider;
    public BombCollisionEvent collisionHandeler;

    // Use this for initialization
    public virtual void Start()
    {
        // Reciprocal, so fallStep * currentPos runs from 0 to 1 over fallTime seconds. With
        // fallTime 2, fallStep is 0.5 and curve time 1 is reached after 2 seconds.
        fallStep = 1f / fallTime;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if(GamePaused() || !bombFalling)
        {
            if(bombRenderer != null && (gameMnger.GetGameState() == GameState.OUTRO || gameMnger.GetGameState() == GameState.DEAD))
            {
                var i = 0;
                // Renderer.materials gives this renderer its own material instances, so the fade
                // affects only this bomb.
                var materials = bombRenderer.materials;
                var count = materials.Length;
                while(i < count)
                {
                    var color = materials[i].color;
                    color.a = bombAlpha;
                    materials[i].color = color;
                    i++;
                }
                // Alpha drops by deltaTime each frame, so the fade lasts about one second before
                // destruction.
                bombAlpha -= Time.deltaTime;
                if(bombAlpha < 0.0)
                    Destroy(gameObject);
            }
            return;
        }
        // Only x and y follow the curve; z is never changed. A curve value of 0.5 places the bomb
        // halfway between start and end on both axes.
        var progress = fallCurve.Evaluate(fallStep * currentPos);
        var y = Mathf.Lerp(startPos.y, endPos.y, progress);
        var position = transform.position;
        position.y = y;
        transform.position = position;
        var x = Mathf.Lerp(startPos.x, endPos.x, progress);
        var position2 = transform.position;
        position2.x = x;
        transform.position = position2;
        // Fallback impact: once the curve reaches 0.99, the raycast's collider is resolved at
        // endPos, so a landing happens even if physics reports no contact. This needs a raycast
        // hit and repeats each frame until something calls StopDrop.
        if(progress >= 0.99f && collisionHandeler != null && hitCollider != null)
            collisionHandeler.CollisionEvent(hitCollider, endPos);
        currentPos += Time.deltaTime;
    }

    public virtual void StopDrop()
    {
        bombFalling = false;
    }

    public virtual void StartDrop()
    {
        bombFalling = true;
        startPos = transform.position;
        // If GameManager has not been found yet, no target is computed and endPos keeps its
        // previous value.
        if(gameMnger != null)
        {
            endPos = gameMnger.playerDamage.gameObject.transform.position;
            endPos.y = 0f;
            var floor = new RaycastHit();
            // The ray starts 30% of the way toward the player's ground position and reaches up to
            // 200 units; its hit point becomes the landing spot.
            var position = Vector3.Lerp(startPos, endPos, 0.3f);
            if(Physics.Raycast(position, endPos - position, out floor, 200f))
            {
                endPos = floor.point;
                hitCollider = floor.collider;
            }
            else
                endPos.y = 0f;
            // The drop sound is moved onto the player's transform and parented to it, so it
            // follows the player instead of the bomb.
            var sound = SFXSpawn.PlaySound(startPos, dropSounds, 1, 200) as GameObject;
            if(sound != null && gameMnger.playerTrans != null)
            {
                sound.transform.position = gameMnger.playerTrans.position;
                sound.transform.parent = gameMnger.playerTrans;
            }
        }
    }

    public virtual void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawLine(startPos, endPos);
        Gizmos.DrawSphere(startPos, 0.1f);
    }

    /// <summary>
    /// Fetches GameManager lazily and reports paused until one is found, so nothing moves on that
    /// frame.
    /// </summary>
    private bool GamePaused()
    {
        bool result;
        if(gameMnger != null)
            result = gameMnger.GetPaused();
        else
        {
            gameMnger = GameManager.GetInstance();
            result = true;
        }
        return result;
    }
}
