/*
 * Keeps a particle mesh facing the camera. It gives the renderer its own copy of the mesh and
 * stores the original vertices. Before each render, it rewrites the copy's vertices rotated to the
 * camera's orientation and then by the inverse of the object's rotation.
 */
using UnityEngine;

[RequireComponent(typeof (ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour
{
    private Mesh mesh;

    private Vector3[] vertices;
    private Vector3[] rvertices;

    void Awake()
    { 
        // Copying the mesh keeps the per-render vertex edits out of the shared mesh asset.
        mesh = (Mesh) Object.Instantiate(GetComponent<ParticleSystemRenderer>().mesh);
        GetComponent<ParticleSystemRenderer>().mesh = mesh;
        
        vertices = new Vector3[mesh.vertices.Length];
        for (int i=0;i<vertices.Length;i++) vertices[i] = mesh.vertices[i];
        
        rvertices = new Vector3[vertices.Length];
    }

    void OnWillRenderObject()
    {
    	if (mesh == null || Camera.current == null) return;
    	
        Quaternion rotation = Quaternion.LookRotation(Camera.current.transform.forward, Camera.current.transform.up);
        Quaternion invRotation = Quaternion.Inverse(transform.rotation);

        for (int i=0;i<rvertices.Length;i++)
        {
            rvertices[i] = rotation * vertices[i];
            // The inverse rotation cancels the transform's own rotation, which the renderer
            // applies again, leaving the vertices aligned with the camera.
            rvertices[i] = invRotation * rvertices[i];
        }
        mesh.vertices = rvertices;
    }
}
