using UnityEngine;

/// <summary>
/// On the object named Terrain: Change_Terrain lowers the heights within radius of damaged_point, most at
/// the centre, leaving a crater.
/// </summary>
public class TerrainModifier : MonoBehaviour
{
	public Vector3 damaged_point;
	float radius = 5;
	float depth = 0.02f;

	public void Change_Terrain()
	{
		TerrainData data = GetComponent<Terrain>().terrainData;
		int resolution = data.heightmapResolution;
		Vector3 point = damaged_point - transform.position;
		float[,] heights = data.GetHeights(0, 0, resolution, resolution);
		for (int y = 0; y < resolution; y++)
		{
			for (int x = 0; x < resolution; x++)
			{
				float dx = x * data.size.x / (resolution - 1) - point.x;
				float dz = y * data.size.z / (resolution - 1) - point.z;
				float distance = Mathf.Sqrt(dx * dx + dz * dz);
				if (distance < radius)
					heights[y, x] = Mathf.Max(0, heights[y, x] - depth * (1 - distance / radius));
			}
		}
		data.SetHeights(0, 0, heights);
	}
}
