/*
 * Animates a sprite quad by pointing some of its mesh UVs at one frame of a texture atlas, reading
 * frame rectangles from MainBackground.imgUv and frame counts from MainBackground.moveLength, both
 * indexed by type. The setType overloads pick the animation and size the transform to the frame's
 * aspect ratio. Update then steps uvIndex every changeImgCd seconds through setUVPosition, which
 * writes the frame into one of two alternating meshes and swaps the material when the frame lies
 * on another texture. At the end of a run the animation loops, holds its last frame, halts a
 * call-move run, or asks MainBackground to destroy the parent Monster if it is an effect.
 */
using UnityEngine;

public class TdShow : MonoBehaviour {
	/// <summary>
	/// Starting at -1 lets the first eligible Update step a frame at once, because Time.time is
	/// never negative.
	/// </summary>
	private float lastChangeImgTime = -1f;  //换图时间戳
	
	public Material[] myMaters;
	
	[HideInInspector]
	public int uvIndex = 0;
	
	int nowTextureIndex = 0;
	bool isFaceLeft = false;
	
		
	[HideInInspector]
	public int type = 0;

	Mesh mesh1;
	Mesh mesh2;
	MeshFilter nowMf;
	
	
	bool isWitch;
	
	MainBackground myMain;
	
	bool justChangeIndex = false;
	
	bool isEffect = false;
	
	int oldType = 0;
	/// <summary>
	/// While true, setUVPosition reads oldType's rows instead of type's; Update clears it after 10
	/// frame steps, counted in needPlayOldIndex.
	/// </summary>
	bool needPlayOldType = false;
	int needPlayOldIndex = 0;
	
	bool callMove = false;
	
	bool callMoveStop = false;
	
	bool setMesh = false; 
	
	bool justToTheEnd = false;
	
	public bool notActive = false;
	
	public bool isHaveDraw;
	
	private Vector2 vertices0 = new Vector2 (0, 0);
	private Vector2 vertices1 = new Vector2 (0, 0);
	private Vector2 vertices2 = new Vector2 (0, 0);
	private Vector2 vertices3 = new Vector2 (0, 0);
	float blood = 1;
	float yScale = 1;
	
	[HideInInspector]
	public float changeImgCd = 0.133f;
	
	bool stopMove = false;
	
	private Vector4 norma = new Vector3(0, 0, -1);
	
	
	void Awake () {
	}
	
	Vector3 firstV = new Vector3(-0.5f,0.5f,0);
	Vector3 secondV = new Vector3(0.5f,0.5f,0); 
	Vector3 thirdV = new Vector3(-0.5f,-0.5f,0);
	Vector3 fourV = new Vector3(0.5f,-0.5f,0);
	/// <summary>
	/// Returns a world-space corner of the unit quad, scaled by lossyScale and offset by position,
	/// without rotation: 0 top-left, 1 top-right, 2 bottom-left, any other index bottom-right.
	/// </summary>
	public Vector3 getOneVec (int vecIndex) {
		if (vecIndex == 0) {
			firstV.Set(-0.5f * transform.lossyScale.x + transform.position.x, 
				0.5f * transform.lossyScale.y + transform.position.y, transform.position.z);
			return firstV;
		} else if(vecIndex == 1){
			secondV.Set(0.5f * transform.lossyScale.x + transform.position.x, 
				0.5f * transform.lossyScale.y + transform.position.y, transform.position.z);
			return secondV;
		} else if(vecIndex == 2){
			thirdV.Set(-0.5f * transform.lossyScale.x + transform.position.x, 
				-0.5f * transform.lossyScale.y + transform.position.y, transform.position.z);
			return thirdV;
		} else{
			fourV.Set(0.5f * transform.lossyScale.x + transform.position.x, 
				-0.5f * transform.lossyScale.y + transform.position.y, transform.position.z);
			return fourV;
		}
	}
	
	Vector2 first_UV = new Vector2(1,0);
	Vector2 second_UV = new Vector2(0,0);
	Vector2 third_UV = new Vector2(1,1);
	Vector2 four_UV = new Vector2(0,1);
	/// <summary>
	/// Returns the atlas UV for a corner in getOneVec's order, recomputing the rectangle from
	/// uvIndex; a negative type returns the UVs cached by the last valid call, which start out
	/// spanning the whole 0–1 range. It overwrites vertices0–3, which setUVPosition also uses.
	/// </summary>
	public Vector2 getOneUV (int vecIndex) {
		if (type < 0) {
			if (vecIndex == 0) {
				return first_UV;
			} else if(vecIndex == 1){
				return second_UV;
			} else if(vecIndex == 2){
				return third_UV;
			} else{
				return four_UV;
			}
		}
		float nowS =0;
		float nowT = 0;
		float maxS = 0;
		float maxT = 0;
		float oneWidth;
		// From eight frames up, frame 0 uses row 0 and other frames sit in strips in rows 1–7:
		// columns 2 and 3 give a strip's frame range, columns 0 and 1 its pixel start, and frames
		// lie (width+2) pixels apart with row 0's size. Example: row 0 width 100, a strip starting
		// at x 0 for frames 3–5, uvIndex 4 gives nowS 102 and maxS 202. If no strip holds the
		// index, the rectangle stays zero.
		if (MainBackground.moveLength[type] >= 8 && uvIndex != 0) {
			for (int i = 1; i < 8; i ++) {
				if (uvIndex >= MainBackground.imgUv[type, i, 2] 
					&& uvIndex <= MainBackground.imgUv[type, i, 3]) {
					oneWidth = MainBackground.imgUv[type, 0, 2] - MainBackground.imgUv[type, 0, 0];
					nowS = MainBackground.imgUv[type, i, 0] + (oneWidth + 2) * (uvIndex 
						- MainBackground.imgUv[type, i, 2]);
					nowT = MainBackground.imgUv[type, i, 1];
					maxS = MainBackground.imgUv[type, i, 0] + (uvIndex 
						- MainBackground.imgUv[type, i, 2]) * (oneWidth + 2) + oneWidth;
					maxT = MainBackground.imgUv[type, i, 1] + MainBackground.imgUv[type, 0, 3] 
						- MainBackground.imgUv[type, 0, 1];
					
					break;
				}
			}
		} else {
			nowS = MainBackground.imgUv[type, uvIndex, 0];
			nowT = MainBackground.imgUv[type, uvIndex, 1];
			maxS = MainBackground.imgUv[type, uvIndex, 2];
			maxT = MainBackground.imgUv[type, uvIndex, 3];
		}
		
		// Pixels are divided by 2048 and v is flipped: pixel y 0 maps to v 1, y 2048 to v 0.
		vertices0.Set(nowS / 2048, (2048 - maxT) / 2048 );
		vertices1.Set(nowS / 2048, (2048 - nowT) / 2048 );
		vertices2.Set(maxS / 2048, (2048 - maxT) / 2048 );
		vertices3.Set(maxS / 2048, (2048 - nowT) / 2048 );
		
		// Facing right, corners 0–3 take the rectangle's top-left, top-right, bottom-left and
		// bottom-right; facing left swaps left and right, mirroring the sprite.
		this.second_UV = !isFaceLeft ?  vertices3 : (vertices1);
		this.first_UV = !isFaceLeft ? vertices1 :  (vertices3);
		this.four_UV = !isFaceLeft ? vertices2 :  (vertices0);
		this.third_UV = !isFaceLeft ? vertices0 :  (vertices2);
		
		if (vecIndex == 0) {
			return first_UV;
		} else if(vecIndex == 1){
			return second_UV;
		} else if(vecIndex == 2){
			return third_UV;
		} else{
			return four_UV;
		}
	}
	
	void initTheMesh (Mesh ms) {
		ms.vertices = nowMf.mesh.vertices;
		ms.normals = nowMf.mesh.normals;
		ms.tangents = nowMf.mesh.tangents;		
		ms.uv = nowMf.mesh.uv;
		ms.colors32 = nowMf.mesh.colors32;
		ms.triangles = nowMf.mesh.triangles;
		ms.RecalculateBounds();
	}
	
	public void setFace (bool isFaceLeft) {
		this.isFaceLeft = isFaceLeft; 
	}
	
	/// <summary>
	/// Element-wise copy sized by newOne; oldOne must be at least as long or indexing throws.
	/// </summary>
	void initVector (Vector3[] newOne, Vector3[] oldOne) {
		for (int i = 0; i < newOne.Length; i ++) {
			newOne[i].Set(oldOne[i].x, oldOne[i].y, oldOne[i].z);
		}
	}
	
	void initVector (Vector4[] newOne, Vector4[] oldOne) {
		for (int i = 0; i < newOne.Length; i ++) {
			newOne[i] = new Vector4(oldOne[i].x, oldOne[i].y, oldOne[i].z, oldOne[i].w);
		}
	}
	
	void initVector (Vector2[] newOne, Vector2[] oldOne) {
		for (int i = 0; i < newOne.Length; i ++) {
			newOne[i] = new Vector2(oldOne[i].x, oldOne[i].y);
		}
	}
	
	void initVector (Color32[] newOne, Color32[] oldOne) {
		for (int i = 0; i < newOne.Length; i ++) {
			newOne[i] = new Color32(oldOne[i].r, oldOne[i].g, oldOne[i].b, oldOne[i].a);
		}
	}
	
	void initVector (int[] newOne, int[] oldOne) {
		for (int i = 0; i < newOne.Length; i ++) {
			newOne[i] = oldOne[i];
		}
	}
	
	
	public void setIsEffect (bool isEffect) {
		this.isEffect = isEffect;
	}
	
	/// <summary>
	/// Runs setType(type), then replaces its scale with the given values and places the sprite at
	/// (-offsetX, offsetY); the two-argument Vector3 sets z to 0.
	/// </summary>
	public void setType (int type, float scaleX, float scaleY, float offsetX, float offsetY) {
		setType (type);
		if (type < 0) {
			return;
		}
		this.transform.localScale = new Vector3 (scaleX, scaleY, 
				this.transform.localScale.z);
		this.transform.localPosition = new Vector3 (-offsetX, offsetY);
	}
	
	public void justChangeScale (float scaleX, float scaleY) {
		this.transform.localScale = new Vector3 (scaleX, scaleY, 
				this.transform.localScale.z);
	}
	
	public void SetStopMove (bool stopMove) {
		this.stopMove = stopMove;
	}
	
	
	/// <summary>
	/// Resets playback state, stores the current y scale for setScaleForBlood, shows frame 0 and
	/// widens x to frame 0's aspect. A negative type leaves Update idle.
	/// </summary>
	public void setType (int type) {
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		justChangeIndex = false;
		changeImgCd = 0.133f;
		this.stopMove = false;
		this.justToTheEnd = false;
		
		this.type = type;
		
		this.isEffect = false;
		
		if (type < 0) {
			return;
		}
		
		yScale = transform.localScale.y;
		
		uvIndex = 0;	
		setUVPosition (uvIndex);
		// x = y × row 0 width / height; e.g. 100 × 200 pixels at y scale 2 gives x 1.
		transform.localScale = new Vector3((transform.localScale.y*(MainBackground.imgUv[type, 0, 2]-MainBackground.imgUv[type, 0, 0])
			/(MainBackground.imgUv[type, 0, 3]-MainBackground.imgUv[type, 0, 1])), 
			transform.localScale.y,
			1);
	}
	
	/// <summary>
	/// Shows one fixed frame: justChangeIndex blocks Update's stepping. The yScale parameter only
	/// sizes the transform; the yScale field keeps its earlier value. stopMove and changeImgCd are
	/// left as they were.
	/// </summary>
	public void setType (int type, int uvIndex, float yScale) {
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		justChangeIndex = true;
		
		this.type = type;
		this.justToTheEnd = false;
		
		this.isEffect = false;
		if (type < 0) {
			return;
		}
		this.uvIndex = uvIndex;	
		setUVPosition (uvIndex);
		transform.localScale = new Vector3((MainBackground.imgUv[type, 0, 2]-MainBackground.imgUv[type, 0, 0])*yScale/
			(MainBackground.imgUv[type, 0, 3]-MainBackground.imgUv[type, 0, 1]), 
			yScale,
			1);
	}
	
	/// <summary>
	/// Switches animation but keeps the scale; a new type restarts at frame 0.
	/// </summary>
	public void justChangeType (int type) {
		if (type == this.type) {
			return;
		}
		if (type != this.type) {
			uvIndex = 0;
		}
		this.justToTheEnd = false;
		this.type = type;
		setUVPosition (uvIndex);
	}
	
	
	
	void Start () {
	}
	
	/// <summary>
	/// Scales both axes by blood around the stored yScale, keeping row 0's aspect; yScale 2 and
	/// blood 0.5 give height 1.
	/// </summary>
	public void setScaleForBlood (float blood) {
		transform.localScale = new Vector3((MainBackground.imgUv[type, 0, 2]-MainBackground.imgUv[type, 0, 0])*yScale/
			(MainBackground.imgUv[type, 0, 3]-MainBackground.imgUv[type, 0, 1]) * blood, 
			yScale*blood,
			1);
		
	}
	
	/// <summary>
	/// With both flags set Update stops stepping; Update sets callMoveStop itself when a call-move
	/// run ends.
	/// </summary>
	public void SetCallMove(bool isCallMove, bool callMoveStop) {
		this.callMove = isCallMove;
		this.callMoveStop = callMoveStop;
	}
	
	// Update is called once per frame
	void Update () {
		if(type < 0){
			return;
		}
		if (stopMove) {
			return;
		}
		if (callMove && callMoveStop) {
			return;
		}
		
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}	
		
		// Steps only multi-frame animations, only after changeImgCd seconds, and not while a fixed
		// frame is shown.
		if(!justChangeIndex && MainBackground.moveLength[type] > 1
			&& Time.time > this.lastChangeImgTime + changeImgCd){
			lastChangeImgTime = Time.time;
			// The frame is drawn before uvIndex advances, so uvIndex names the next frame to show.
			setUVPosition(uvIndex);
			uvIndex ++;
			needPlayOldIndex ++;
			if (needPlayOldIndex >= 10) {
				needPlayOldType = false;
				needPlayOldIndex = 0;
			}
			
			// justToTheEnd keeps re-showing the last frame; otherwise playback restarts at 0.
			// isEffect is cleared first, so the Monster is passed to MyDestoryMonster once.
			if (uvIndex >= MainBackground.moveLength[type]){
				if (callMove) {
					callMoveStop = true;
				}
				if (justToTheEnd) {
					this.uvIndex = MainBackground.moveLength[type]-1;
				} else {
					uvIndex = 0;
				}
				if(isEffect){
					isEffect = false;
					myMain.MyDestoryMonster(transform.parent.transform.GetComponent<Monster>());
				}
				
			}
		}
		
	}
	
	public void JustToThenEnd () {
		justToTheEnd = true;
	}
	
	/// <summary>
	/// Draws frame index; with isHaveDraw false nothing is drawn, though Update still advances
	/// uvIndex.
	/// </summary>
	void setUVPosition (int index){
		if (!isHaveDraw) {
			return;
		}
		int nowType = type;
		if (needPlayOldType) {
			nowType = oldType;
		}
		
		float nowS =0;
		float nowT = 0;
		float maxS = 0;
		float maxT = 0;
		float nowTextureIndex = 0;
		// Same lookup as getOneUV, plus column 4, which picks the entry of myMaters.
		if(MainBackground.moveLength[nowType]>=8 && index != 0){
			for(int i = 1; i < 8; i ++){
				if(index >= MainBackground.imgUv[nowType, i, 2] && index <= MainBackground.imgUv[nowType, i, 3]){
					float oneWidth = MainBackground.imgUv[nowType, 0, 2] - MainBackground.imgUv[nowType, 0, 0];
					nowS = MainBackground.imgUv[nowType, i, 0] + (oneWidth + 2)*(index - MainBackground.imgUv[nowType, i, 2]);
					nowT = MainBackground.imgUv[nowType, i, 1];
					maxS = MainBackground.imgUv[nowType, i, 0] + (index - MainBackground.imgUv[nowType, i, 2])*(oneWidth + 2) + oneWidth;
					maxT = MainBackground.imgUv[nowType, i, 1] + MainBackground.imgUv[nowType, 0, 3] - MainBackground.imgUv[nowType, 0, 1];
					nowTextureIndex = MainBackground.imgUv[nowType, i, 4];
					break;
				}
			}
		}else{
			nowS  = MainBackground.imgUv[nowType, index, 0];
			nowT = MainBackground.imgUv[nowType, index, 1];
			maxS = MainBackground.imgUv[nowType, index, 2];
			maxT = MainBackground.imgUv[nowType, index, 3];
			nowTextureIndex = MainBackground.imgUv[nowType, index, 4];
		}
		
		isWitch = !isWitch;
		Mesh mesh = isWitch ? mesh1 : mesh2;	
		
		// The material is rebuilt only when the texture index differs from the last one applied.
		if (nowTextureIndex != this.nowTextureIndex) {
			this.nowTextureIndex = (int)nowTextureIndex;
			this.renderer.sharedMaterials = new Material[] {myMaters [(int)nowTextureIndex] };
		}
				
		
		
		vertices0.Set(nowS / 2048, (2048 - maxT) / 2048 );
		vertices1.Set(nowS / 2048, (2048 - nowT) / 2048 );
		vertices2.Set(maxS / 2048, (2048 - maxT) / 2048 );
		vertices3.Set(maxS / 2048, (2048 - nowT) / 2048 );
		// Mesh.uv returns a copy, so the array is assigned back. Slots 11, 10, 7 and 6 are
		// written, so the mesh needs at least 12 UVs.
		Vector2[] us = mesh.uv;
		us[11] = isFaceLeft ? vertices3 : vertices1;
		us[10] = isFaceLeft ? vertices1 : vertices3;
		us[7] = isFaceLeft ? vertices2 : vertices0;
		us[6] = isFaceLeft ? vertices0 : vertices2;
		mesh.uv = us;
		nowMf.mesh = mesh;
		
	}
	
	
}
