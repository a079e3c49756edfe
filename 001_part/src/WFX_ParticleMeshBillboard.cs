/*
 * Makes the particle mesh face the camera that renders it by rotating a private copy of its
 * vertices before each render. Awake clones the renderer's mesh and keeps its original vertices.
 * OnWillRenderObject turns them to the camera's orientation, then undoes the object's own rotation
 * so the result is in local space.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour
{
    private Mesh mesh;
    private Vector3[] vertices;
    private Vector3[] rvertices;

    private void Awake() //get the existing particle system mesh - so we can update the vertexes
    {
        // Cloning keeps these vertex edits off the shared mesh asset.
        mesh = (Instantiate(GetComponent<ParticleSystemRenderer>().mesh) as Mesh);
        GetComponent<ParticleSystemRenderer>().mesh = mesh;
        vertices = new Vector3[mesh.vertices.Length];
        for (int i = 0; i < vertices.Length; i++)
        {
            vertices[i] = mesh.vertices[i];
        }
        rvertices = new Vector3[vertices.Length];
    }

    private void OnWillRenderObject() //we need to update vertices before this is rendered
    {
        if (mesh == null || Camera.current == null)
        {
            return;
        }
        Quaternion look = Quaternion.LookRotation(Camera.current.transform.forward, Camera.current.transform.up);
        Quaternion inv = Quaternion.Inverse(transform.rotation);
        for (int i = 0; i < rvertices.Length; i++)
        {
            rvertices[i] = look * vertices[i];
            rvertices[i] = inv * rvertices[i];
        }
        mesh.vertices = rvertices;
    }
}
