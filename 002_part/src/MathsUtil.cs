/*
 * Intersects the two infinite lines through p1-p2 and p3-p4 in slope-intercept form, with special
 * branches for vertical and horizontal lines, and returns an IntersectionData whose possible flag
 * is false when a gradient or intercept is NaN or the gradients are equal.
 */
using System;
using UnityEngine;

[System.Serializable]
public class IntersectionData
{
	public bool possible = false;
	public Vector2 data  = new Vector3(0,0);
}

[System.Serializable]
public class MathsUtil : MonoBehaviour 
{
	public static IntersectionData LineIntersection2D( Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4 )
	{
		float gradient1	 = (p2.y - p1.y) / (p2.x-p1.x);
		float yIntercept1= p1.y - gradient1 * p1.x;
		
		float gradient2 = (p4.y - p3.y) / (p4.x-p3.x);
		float yIntercept2 = p3.y - gradient2 * p3.x;
		
		IntersectionData result = new IntersectionData();
		
		float x = 0;
		float y = 0;
		
		// A vertical second line has an infinite or NaN gradient, so the point is read off the
		// first line at x = p4.x.
		if(p4.x == p3.x)
		{
			y = gradient1 * p4.x + yIntercept1;
			
			result.possible = true;
			result.data = new Vector2(p4.x,y);
	
			return result;
		}
		
		if(p2.x == p1.x)
		{
			y = gradient2 * p2.x + yIntercept2;
			
			result.possible = true;
			result.data = new Vector2(p2.x,y);
			
			return result;
		}

		// A horizontal first line fixes y and x is solved on the second, e.g. y = 2 against y = x
		// gives (2,2).
		if(p1.y == p2.y)
		{
			y = p1.y;
			x = (y - yIntercept2)/gradient2;
			
			result.possible = true;
			result.data = new Vector2(x,y);
			
			return result;
		}
		
		if(p3.y == p4.y)
		{
			y = p3.y;
			x = (y - yIntercept1)/gradient1;
			
			result.possible = true;
			result.data = new Vector2(x,y);
			
			return result;
		}
		
		if(gradient1 == 0)
		{
			y = (gradient2 * yIntercept1) + yIntercept2;
			
			result.possible = true;
			result.data = new Vector2(yIntercept1,y);
			
			return result;
		}
		
		if(gradient2 == 0)
		{
			y = (gradient1 * yIntercept2) + yIntercept1;
			result.possible = true;
			result.data = new Vector2(yIntercept2,y);
			return result;
		}
		
		if(float.IsNaN(gradient1) || float.IsNaN(yIntercept1) || float.IsNaN(gradient2) || float.IsNaN(yIntercept2))
		{
			result.possible = false;
			return result;
		}
		
		if(gradient1 == gradient2)
		{
			result.possible = false;
			return result;
		}
		
		// Solves x = (b1 - b2) / (m2 - m1); e.g. y = x and y = -x + 2 give gDelta -2, offsetY -2,
		// so x 1 and y 1.
		float gDelta = ((gradient1 * -1) + gradient2); 
		float offsetY = yIntercept1 + ((yIntercept2 * -1));
		
		if(gDelta != 0 && offsetY != 0)
			x = offsetY/gDelta;
		
		y = (gradient2 * x) + yIntercept2;
		
		result.possible = true;
		result.data = new Vector2(x, y);

		return result;
	}
}
