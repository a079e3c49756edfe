/*
 * Makes a target mesh follow a cloth simulation: at Start each mesh vertex is paired with its
 * nearest cloth vertex and the offset between them is stored. Every frame the cloth vertices are
 * re-read, shifted so the one nearest the anchor stays put, taken into the cloth's local space and
 * used to rebuild the mesh vertices. SetUpFollowPoints must run before SetUpMeshFollowPoints, and
 * UpdateAjustedVerts before UpdateMeshFollowPoints, because each second step reads the
 * ajustedClothVerts the first fills.
 */
using UnityEngine;

[System.Serializable]
internal class MeshFollowPoint
{
	public int meshIndex = -1;
	public int clothVertexIndex = -1;
	public Vector3 positionAjust = new Vector3();
}

[System.Serializable]
public class InteractiveClothMeshCopy : MonoBehaviour 
{
	public InteractiveCloth cloth;
	public Transform anchor;
	public MeshFilter targetMesh;
		
	// Base Values
	private Vector3 rootPoint = new Vector3();
	private Vector3[] clothVerts = new Vector3[0];
	private Vector3[] ajustedClothVerts = new Vector3[0];
	private int closeIndex;
	
	// Targetting Values
	private MeshFollowPoint[] targetMeshPoints = new MeshFollowPoint[0];
	private Vector3[] rawMeshPoints = new Vector3[0];
	/// <summary>
	/// Inverse of the cloth transform's TRS, fixed at Start, so later moves of the cloth object are
	/// not picked up.
	/// </summary>
	private Matrix4x4	scalfMatrix = new Matrix4x4();
	
	
	public virtual void Start() 
	{
		if(cloth == null || anchor == null || targetMesh == null)
			return;
		
		SetUpFollowPoints();
		SetUpMeshFollowPoints();
	}
	
	public virtual void Update() 
	{
		if(cloth == null || anchor == null || targetMesh == null)
			return;

		UpdateAjustedVerts();
		UpdateMeshFollowPoints();
	}
	
	/*
		
		Super Simple pretty grubby way of following the cloths movement.
		Since the mesh is very very simple we're just going look for the closest point 
		then try and snap that in place. Probably a really overkill way to go about it, but, meh.
		
	 */
	
	private void SetUpMeshFollowPoints()
	{
		scalfMatrix.SetTRS(cloth.transform.position, cloth.transform.rotation, cloth.transform.localScale);
		scalfMatrix = scalfMatrix.inverse;
		
		var scale = targetMesh.transform.localScale;
		
		for(int i = 0; i < ajustedClothVerts.Length; i++)
			ajustedClothVerts[i] = scalfMatrix.MultiplyPoint3x4( ajustedClothVerts[i] );
		
		rawMeshPoints = targetMesh.mesh.vertices;
		
		targetMeshPoints = new MeshFollowPoint[ rawMeshPoints.Length ];
		
		for(int i = 0; i < rawMeshPoints.Length; i++)
		{
			var point = new MeshFollowPoint();
			
			point.meshIndex = i;
			
			int closts = 0;
			float dis = -1;
			
			// Linear nearest search; the first vertex seeds the best distance and strict < keeps
			// the earliest on ties.
			for(int j = 0; j < ajustedClothVerts.Length; j++)
			{
				if(dis == -1)
				{
					closts = j;
					dis = Vector3.Distance(rawMeshPoints[i],ajustedClothVerts[j]);
				}
				else
				{
					var newDistance = Vector3.Distance(rawMeshPoints[i],ajustedClothVerts[j]);
					if(newDistance < dis)
					{
						closts = j;
						dis = newDistance;
					}
				}
			}
			
			point.clothVertexIndex = closts;
			// Offset stored so the mesh vertex keeps its starting gap from the cloth vertex, e.g.
			// cloth (1,0,0) and mesh (0.8,0,0) give (-0.2,0,0).
			point.positionAjust = rawMeshPoints[i] - ajustedClothVerts[ point.clothVertexIndex ];
			
			targetMeshPoints[i] = point;
		}
	}

	private void UpdateMeshFollowPoints()
	{
		for(int i = 0; i < ajustedClothVerts.Length; i++)
			ajustedClothVerts[i] = scalfMatrix.MultiplyPoint3x4( ajustedClothVerts[i] );
		
		for(int i = 0; i < targetMeshPoints.Length; i++)
		{
			var targetIndex = targetMeshPoints[i].meshIndex;
			var cloth = targetMeshPoints[i].clothVertexIndex;
			
			rawMeshPoints[targetIndex] = ajustedClothVerts[cloth] + targetMeshPoints[i].positionAjust;
		}
		
		// Assigning the whole array back is what updates the mesh.
		targetMesh.mesh.vertices = rawMeshPoints;
	}
	
	
	/* Current Basic Points set up */
	private void SetUpFollowPoints()
	{
		clothVerts = cloth.vertices;
		
		float dis = -1;
		var anchorPos = anchor.position;
		
		// Finds the cloth vertex nearest the anchor in world space and remembers both its index
		// and its starting position.
		for(int i = 0; i < clothVerts.Length; i++)
		{
			if(dis == -1)
			{
				dis = Vector3.Distance(clothVerts[i], anchorPos);
				rootPoint = clothVerts[i];
				closeIndex = i;
			}
			else
			{
				float newdis = Vector3.Distance(clothVerts[i], anchorPos);
				if(newdis < dis) 
				{
					dis = newdis;
					rootPoint = clothVerts[i];
					closeIndex = i;
				}
			}
		}
		
		// Shares the same array as clothVerts rather than copying, so the in-place transform in
		// SetUpMeshFollowPoints also changes clothVerts.
		ajustedClothVerts = clothVerts;
	}
	
	private void UpdateAjustedVerts()
	{
		clothVerts = cloth.vertices;
				
		// E.g. root (0,1,0) now at (0,1.5,0) gives (0,0.5,0), subtracted from every vertex so the
		// anchor-nearest one stays where it started.
		Vector3 displacement = clothVerts[closeIndex] - rootPoint;
		
		for(int i = 0; i < clothVerts.Length; i++)
			ajustedClothVerts[i] = clothVerts[i] - displacement;
	}
}
