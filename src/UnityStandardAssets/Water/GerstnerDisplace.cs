/*
 * Declares a Displace subclass with no behaviour of its own. It also declares MeshContainer, which
 * copies a mesh's vertices and normals into arrays that can be edited and then written back.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(WaterBase))]
    public class GerstnerDisplace : Displace
    {

    }

    public class MeshContainer
    {
        public Mesh mesh;
        public Vector3[] vertices;
        public Vector3[] normals;


        public MeshContainer(Mesh m)
        {
            this.mesh = m;
            this.vertices = m.vertices;
            this.normals = m.normals;
        }

        /// <summary>
        /// Writes the arrays back to the mesh, so edits to vertices or normals take effect only
        /// after this call.
        /// </summary>
        public void Update()
        {
            this.mesh.vertices = this.vertices;
            this.mesh.normals = this.normals;
        }
    }
}
