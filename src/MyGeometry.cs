/*
 * The vertices and UVs of a batch of quads, four corners each, filled anew every frame by the
 * batched draws (MainBackground.LateUpdate, A_EffectShow).
 */
using UnityEngine;

public class MyGeometry{
	public MyBufferList<Vector3> verts = new MyBufferList<Vector3>();
	public MyBufferList<Vector2> uvs = new MyBufferList<Vector2>();

	/// <summary>
	/// Appends its vertices and UVs to v and u, a white colour per vertex to c and, when n and t
	/// are given, a normal facing the camera and a fixed tangent per vertex.
	/// </summary>
	public void WriteToBuffers(MyBufferList<Vector3> v,MyBufferList<Vector2> u,MyBufferList<Color32> c,MyBufferList<Vector3> n,MyBufferList<Vector4> t){
		for (int i = 0; i < verts.size; i++) {
			v.Add(verts.buffer[i]);
			u.Add(uvs.buffer[i]);
			c.Add(new Color32(255, 255, 255, 255));
			if (n != null) {
				n.Add(new Vector3(0, 0, -1));
			}
			if (t != null) {
				t.Add(new Vector4(1, 0, 0, -1));
			}
		}
	}
}
