/*
 * Holds one mesh along with its index, an identifier, original per-submesh triangle arrays and
 * output triangles.
 */
using UnityEngine;

namespace MantisLODEditor
{
public class Mantis_Mesh
{
    
    public Mesh mesh;
	public int index;
    public string uuid;

	public int[][] origin_triangles;
	public int[] out_triangles;
	public int out_count;

	public Mantis_Mesh()
    {
        index = -1;
        uuid  = null;
        out_count = 0;
    }

}
}
