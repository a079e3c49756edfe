/*
 * Moves a target transform along a Bezier curve through the movementNodes positions at a world
 * speed, banks a child transform into turns, and tracks velocity. Start estimates the curve length
 * so that each frame the curve parameter advances by speed divided by length. Update reads the
 * nodes again, places and aims the target, and rolls targetRotation by the side of the turn. It
 * also averages a 20-entry position history into currentVelocity, which BombingAttackPlaneEnemy
 * reads. Movement stops once the parameter reaches 1, while paused, or when enemyManager reports
 * death.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BombingAttackPlane : MonoBehaviour {
	
	public BaseEnemy enemyManager;
	public Transform[] movementNodes = new Transform[0];
	public Transform target;
	public Transform targetRotation;
	public float speed;
	private List<Vector3> movementVects = new List<Vector3>();
	private float currentPos;
	private float curveLength;
	private float stepCurve = 1;
	private GameManager gameMngr;
	public Vector3 currentVelocity = new Vector3(0,0,0);
	
	private List<PosTime> positionHistory = new List<PosTime>();

	
	public virtual void  Start (){
		if(gameMngr == null){
			gameMngr = GameManager.GetInstance();
		}
		for (int i = 0; i < movementNodes.Length; i++) {
			movementVects.Add(movementNodes[i].position);
		}
		CalculateCurveLength();
		if(curveLength != 0){
			// With a length of 50 and speed 10 the parameter gains 0.2 per second, crossing the
			// curve in 5 seconds; a zero length keeps the step at 1.
			stepCurve = 1 / curveLength;
		}
		
		if(target != null){
			if(movementVects.Count > 0){
				target.position = movementVects[0];
			}
		}
	}
	
	public virtual void  Update (){
		if(gameMngr == null){
			gameMngr = GameManager.GetInstance();
		}
		if(gameMngr != null){
			if(gameMngr.GetPaused()){
				return;
			}
		}
		if(enemyManager != null){
			if(enemyManager.IsDead()){
				return;
			}	
		}
		movementVects.Clear();
		for (int i = 0; i < movementNodes.Length; i++) {
			movementVects.Add(movementNodes[i].position);
		}
		if(currentPos < 1){
			CasteljauPoint point = BezierCurve.CasteljauBezier(movementVects, currentPos);
			target.position = point.point;
			
			// Looks 0.06 ahead on the curve to aim the plane and to find which way the path bends.
			CasteljauPoint rotationPoint = BezierCurve.CasteljauBezier(movementVects, currentPos + 0.06f);
			target.LookAt(rotationPoint.point);
			
			float sideTest = PointSideTest(rotationPoint.point, point.lineP1, point.lineP2);
			// Clamped to ±2 so the roll set below stays within ±30 degrees.
			if(sideTest > 2){
				sideTest = 2;
			}
			else if(sideTest < -2){
				sideTest = -2;
			}
			var posTimeNew = new PosTime();
			posTimeNew.pos = target.position;
			posTimeNew.time = Time.deltaTime;
			

			Vector3 rotationAngles = targetRotation.localEulerAngles;
			rotationAngles.z = -( 15 * sideTest);
			targetRotation.localEulerAngles = rotationAngles;

			positionHistory.Add(posTimeNew);
			while(positionHistory.Count > 20){
				positionHistory.RemoveAt(0);
			}
			CalculateVelociy();
			currentPos += stepCurve * speed * Time.deltaTime;
			
		}
	}
	
	/// <summary>
	/// Divides summed displacement by step count and multiplies by the inverse mean frame time,
	/// giving units per second; stays zero with two or fewer samples.
	/// </summary>
	private void  CalculateVelociy (){
		currentVelocity = new Vector3(0,0,0);
		float deltaTime = 0;
		if(positionHistory.Count > 2){
			float index = 0;
			for (int i = 1; i < positionHistory.Count; i++) {
				currentVelocity += positionHistory[i].pos - positionHistory[i - 1].pos;
				deltaTime += positionHistory[i].time;
				index += 1;
			}
		
			float averangeTime = 1 / (deltaTime / index);
			float valx = 0;
			if(currentVelocity.x != 0 && index != 0){
				valx = currentVelocity.x / index;
			}
			float valy = 0;
			if(currentVelocity.y != 0 && index != 0){
				valy = currentVelocity.y / index;
			}
			float valz = 0;
			if(currentVelocity.z != 0 && index != 0){
				valz = currentVelocity.z / index;
			}
			currentVelocity = new Vector3(valx, valy, valz);
			currentVelocity = currentVelocity * averangeTime;
		}
	}
	
	private void  CalculateCurveLength (){
		float timeTest = 0.04f;
		CasteljauPoint point = BezierCurve.CasteljauBezier(movementVects, 0);
		for (float t = timeTest; t < 1; t += timeTest) {
			CasteljauPoint newPoint = BezierCurve.CasteljauBezier(movementVects, t);
			curveLength += Vector3.Distance(point.point, newPoint.point);
			point = newPoint;
		}	
	}
	
	/// <summary>
	/// Cross product in the XZ plane; its sign shows which side of the segment the point lies on.
	/// </summary>
	private float PointSideTest ( Vector3 testPoint ,   Vector3 p1 ,   Vector3 p2  ){
		Vector2 lineVect = new Vector2(p2.x - p1.x, p2.z - p1.z);
		Vector2 testVect = new Vector2(p2.x - testPoint.x, p2.z - testPoint.z);
		return CrossProd(lineVect, testVect);
	}
	
	private float CrossProd ( Vector2 p1 ,   Vector2 p2  ){
		return (p1.x * p2.y) - (p1.y * p2.x);
	}
}

[System.Serializable]
internal class PosTime {
	public Vector3 pos;
	public float time;
}
