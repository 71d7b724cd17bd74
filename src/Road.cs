/*
 * One node of a unit's lane: the point (x2, y2) and the next node along it.
 */
public class Road{
	public float x2;
	public float y2;
	public Road nextRoad;

	/// <summary>
	/// w is always 0.5 in the callers and nothing reads it.
	/// </summary>
	public Road(float x, float y, float w){
		x2 = x;
		y2 = y;
	}

	public void addNextRoad(Road road){
		nextRoad = road;
	}
}
