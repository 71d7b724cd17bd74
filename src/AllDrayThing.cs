/*
 * Passes five buffer lists straight to WriteToBuffers of the MyGeometry that this component owns.
 */
using UnityEngine;

public class AllDrayThing : MonoBehaviour {
	MyGeometry myGeo = new MyGeometry();
	public void WriteToBuffers(MyBufferList<Vector3> v,MyBufferList<Vector2> u,MyBufferList<Color32> c,MyBufferList<Vector3> n,MyBufferList<Vector4> t){
		myGeo.WriteToBuffers (v, u, c, n,t);
	}
}
