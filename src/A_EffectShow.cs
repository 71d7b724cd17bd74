/*
 * Each LateUpdate rebuilds one quad mesh from every EffectShow in the current background map's
 * usedEffectLists, taking four vertices and four UVs from each effect and building two triangles
 * per quad with normals facing -Z. The result goes into one of two dynamic meshes, alternating
 * each frame, and that mesh is assigned to the MeshFilter.
 */
using UnityEngine;
using System.Collections;

public class A_EffectShow : MonoBehaviour {


	
	Mesh mesh1,mesh2;
	MeshFilter nowMf;
	bool isMesh1;
	MainBackground myMain;
	MyGeometry myGeo = new MyGeometry ();
	
	void Awake(){
		nowMf = GetComponent <MeshFilter>();
	}
	void LateUpdate () {
		// myMain is read from MainBackground.nowBackground on the first frame it is null and then
		// kept.
		if(myMain == null){
			myMain = MainBackground.nowBackground;
		}
		ArrayList al = myMain.myMap.usedEffectLists;
		myGeo.verts.Clear();
		myGeo.uvs.Clear();
		EffectShow es = null;
		for(int i = 0 ; i < al.Count ; i++ ){
			es = (EffectShow)al[i];
			for(int j = 0 ; j < 4 ; j++){
				Vector3 myVec = es.getOneVec(j);
				myGeo.verts.Add(myVec);
				
				
				myGeo.uvs.Add (es.getOneUV(j));
			}
			
		}
		// Every effect adds exactly four vertices, so three effects give 12 vertices, 3 quads and
		// 18 triangle indices.
		int[] tris = new int[(myGeo.verts.size/4)*6];
		Vector3[] normals = new Vector3[myGeo.verts.size];
		for(int i = 0; i < myGeo.verts.size / 4 ; i++){
			// Each quad uses the index order 1-2-0 and 1-3-2, offset by four per effect.
			tris[i*6+0] = 1+i*4;
			tris[i*6+1] = 2+i*4;
			tris[i*6+2] = 0+i*4;
			tris[i*6+3] = 1+i*4;
			tris[i*6+4] = 3+i*4;
			tris[i*6+5] = 2+i*4;
			normals[i*4+0] = new Vector3(0,0,-1);
			normals[i*4+1] = new Vector3(0,0,-1);
			normals[i*4+2] = new Vector3(0,0,-1);
			normals[i*4+3] = new Vector3(0,0,-1);
		}

		
		// Flips every frame, so consecutive frames write into different Mesh objects.
		isMesh1 = !isMesh1;
		if(mesh1 == null){
			mesh1 = new Mesh();
			mesh1.MarkDynamic();
		}
		if(mesh2 == null){
			mesh2 = new Mesh();
			mesh2.MarkDynamic();
		}
		Mesh nowMesh;
		nowMesh = isMesh1 ? mesh1 : mesh2;
		nowMesh.Clear();
		nowMesh.vertices = myGeo.verts.ToArray ();
		nowMesh.uv = myGeo.uvs.ToArray ();
		
		nowMesh.triangles = tris;
		nowMesh.normals = normals;
		nowMesh.RecalculateBounds();
		nowMf.mesh = nowMesh;
	}
}
