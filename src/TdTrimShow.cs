/*
 * Plays trimmed sprite frames from MainBackground.imgTrimUv, where each row holds one frame's
 * atlas rectangle, trim offsets, original size, texture index and a link to the next row. setType
 * starts a sequence at row type, gets its scale from EditUnityUI.getH and places the parent
 * Monster's shadow. Update then calls setUVPosition every 0.088 seconds; it draws row imgNowIndex
 * onto one of two alternating meshes, rescales and re-centers the transform to undo the trimming,
 * and follows the row's link. justChangeTypeOnce plays another sequence and returns to the earlier
 * type when it comes back to its start row.
 */
using UnityEngine;

public class TdTrimShow : MonoBehaviour {
	/// <summary>
	/// Column indices into each imgTrimUv row.
	/// </summary>
	public const int POS_START_X = 0;
	public const int POS_START_Y = 1;
	public const int POS_WIDTH = 2;
	public const int POS_HEIGHT = 3;
	public const int POS_OFFSET_X = 4;
	public const int POS_OFFSET_Y = 5;
	public const int POS_ORA_WIDTH = 6;
	public const int POS_ORA_HEIGHT = 7;
	public const int POS_ORA_TEXTURE_INDEX = 8;
	/// <summary>
	/// Link column: 0 means the next row, -1 ends the sequence, any other value is the row to jump
	/// to.
	/// </summary>
	public const int POS_NEXT_IMG = 9;
	
	public Material[] myMaters;
	[HideInInspector]
	public int imgStartIndex = 0;
	[HideInInspector]
	public int imgNowIndex = -1;
	
	int nowTextureIndex = 0;
	bool isFaceLeft = false;
		
	[HideInInspector]
	public int type = 0;

	Mesh mesh1;
	Mesh mesh2;
	MeshFilter nowMf;
	
	
	bool isWitch;
	
	
	private float lastChangeImgTime = -1f;  //换图时间戳
	
	MainBackground myMain;

	private Vector2 vertices0 = new Vector2 (0, 0);
	private Vector2 vertices1 = new Vector2 (0, 0);
	private Vector2 vertices2 = new Vector2 (0, 0);
	private Vector2 vertices3 = new Vector2 (0, 0);
	float blood = 1;
	float yScale = 1;
	float realYScale = 1;
	
	bool isEffect = false;
	
	bool callMove = false;
	
	bool callMoveStop = false;
	
	bool setMesh = false; 
	
	bool justToTheEnd = false;
	
	bool stopMove = false;
	
	
	/// <summary>
	/// While isUserTempType is set, Update returns to backType once imgNowIndex is back on
	/// tempType.
	/// </summary>
	bool isUserTempType = false;
	int tempType = 0;
	int backType = 0;
	
	[HideInInspector]
	public float centerOffsetX = 0;
	float centerOffsetY = 0;
	
	Monster father;
	
	void Awake () {
		initMyMesh();
	}
	
	/// <summary>
	/// Builds the two meshes once, copied from the MeshFilter's mesh and marked dynamic for
	/// frequent UV edits; setType calls it too, so it works before Awake has run.
	/// </summary>
	void initMyMesh () {
		if (!setMesh) {
			nowMf = GetComponent<MeshFilter> ();
			nowMf.mesh.MarkDynamic();
			
			mesh1 = new Mesh ();
			mesh2 = new Mesh ();
		
			initTheMesh (mesh1);
			initTheMesh (mesh2);

			setMesh = true;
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
		ms.MarkDynamic();
	}
	
	public void setFace (bool isFaceLeft) {
		this.isFaceLeft = isFaceLeft;
	}
	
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
	
	public void justChangeRelScale (float scaleY) {	
		transform.localScale = new Vector3((MainBackground.imgTrimUv[type, POS_WIDTH] * scaleY / MainBackground.imgTrimUv[type, POS_HEIGHT]), 
			scaleY, 
			1);
	}
	
	public void SetStopMove (bool stopMove) {
		this.stopMove = stopMove;
	}
	
	
	/// <summary>
	/// Caches MainBackground and the parent Monster, clears temporary and stop state, computes
	/// yScale and the vertical trim offset, sets the shadow and draws the start row at once. A
	/// negative type stops after recording it.
	/// </summary>
	public void setType (int type) {
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		if (father == null) {
			father = transform.parent.GetComponent<Monster>();
		}
		initMyMesh ();
		
		this.stopMove = false;
		
		this.justToTheEnd = false;
		
		this.type = type;
		
		isEffect = false;
		
		if (type < 0) {
			return;
		}
		
		this.isUserTempType = false;
		
		this.imgNowIndex = -1;
		this.imgStartIndex = type;
		
		yScale = EditUnityUI.getH(MainBackground.imgTrimUv[type, POS_HEIGHT]);
		
		// Reduces to yScale whenever the height is non-zero.
		realYScale = MainBackground.imgTrimUv [type, POS_HEIGHT] * yScale / MainBackground.imgTrimUv [type, POS_HEIGHT];
		
		// Offset minus half the trimmed-away height, scaled: offset 30, original height 200,
		// trimmed 160 gives (30 - 20) × yScale / 160.
		centerOffsetY = (MainBackground.imgTrimUv[type, POS_OFFSET_Y]
			- (MainBackground.imgTrimUv[type, POS_ORA_HEIGHT] - MainBackground.imgTrimUv[type, POS_HEIGHT]) / 2f)
				*yScale/MainBackground.imgTrimUv [type, POS_HEIGHT];
				
		float centerOffsetH = MainBackground.imgTrimUv[type, POS_HEIGHT] * yScale / MainBackground.imgTrimUv [type, POS_HEIGHT];

		// centerOffsetH equals yScale; the shadow sits half of it below center, moved by
		// -centerOffsetY for Monster types above 9.
		father.setShadow(-centerOffsetH/2 - (father.type > 9 ? centerOffsetY : 0));
		
		this.lastChangeImgTime = Time.time;
		
		setUVPosition ();
	}
	
	/// <summary>
	/// Restarts at row type with a new yScale; centerOffsetY and the shadow keep their values from
	/// the last setType.
	/// </summary>
	public void justChangeType (int type) {
		if (type == this.type) {
			return;
		}
		if (type != this.type) {
			this.imgNowIndex = -1;
			this.imgStartIndex = type;
			
			this.type = type;
		}
		this.isUserTempType = false;
		this.justToTheEnd = false;
		
		yScale = EditUnityUI.getH(MainBackground.imgTrimUv[type, POS_HEIGHT]);

		realYScale = MainBackground.imgTrimUv [type, POS_HEIGHT] * yScale / MainBackground.imgTrimUv [type, POS_HEIGHT];		
		
		
		
		
		this.lastChangeImgTime = Time.time;
		setUVPosition ();
	}
	
	
	/// <summary>
	/// Plays row type as a temporary sequence and makes it the current type; imgStartIndex is
	/// untouched, so scaling stays relative to the earlier start row.
	/// </summary>
	public void justChangeTypeOnce (int type, int backType) {
		isUserTempType = true;
		this.type = type;
		this.tempType = type;
		this.backType = backType;
		this.imgNowIndex = this.type;
		setUVPosition ();
	}
	
	/// <summary>
	/// Like the overload above, but returns to the current type, which is left unchanged.
	/// </summary>
	public void justChangeTypeOnce(int type){
		isUserTempType = true;
		this.tempType = type;
		this.backType = this.type;
		this.imgNowIndex = this.tempType;
		setUVPosition();
	}
	
	
	void Start () {
	}
	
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
		
		if (Time.time > this.lastChangeImgTime + 0.088f) {
			lastChangeImgTime = Time.time;
			
			// Ends when the link chain leads back to tempType, or when tempType links to -1 so the
			// index never leaves it; backType's row is drawn next.
			if (isUserTempType) {
				if (imgNowIndex == tempType) {
					type = backType;
					this.imgNowIndex = type;
					isUserTempType = false;
				}
			}
			setUVPosition ();
		}	
	}
	
	public void JustToThenEnd () {
		justToTheEnd = true;
	}
	
	/// <summary>
	/// Draws row imgNowIndex, or imgStartIndex when it is -1. If the current row links to -1
	/// nothing is drawn and the previous frame stays, so such a row is drawn only when reached as
	/// the start row.
	/// </summary>
	void setUVPosition () {
		if (type < 0) {
			return;
		}
		int tempIamgeIndex = this.imgNowIndex;
		int nextImg = 0;
		if (tempIamgeIndex != -1) {
			nextImg = MainBackground.imgTrimUv[tempIamgeIndex, POS_NEXT_IMG];
			if (nextImg == -1) {
				return;
			}
		} else {
			tempIamgeIndex = imgStartIndex;
			this.imgNowIndex = imgStartIndex;
		}
		
		float nowS =0;
		float nowT = 0;
		float maxS = 0;
		float maxT = 0;
		float nowTextureIndex = 0;

		nowS  = MainBackground.imgTrimUv[tempIamgeIndex, POS_START_X];
		nowT = MainBackground.imgTrimUv[tempIamgeIndex, POS_START_Y];
		maxS = MainBackground.imgTrimUv[tempIamgeIndex, POS_WIDTH] + nowS;
		maxT = MainBackground.imgTrimUv[tempIamgeIndex, POS_HEIGHT] + nowT;
		nowTextureIndex = MainBackground.imgTrimUv[tempIamgeIndex, POS_ORA_TEXTURE_INDEX];
		
		isWitch = !isWitch;
		Mesh mesh = isWitch ? mesh1 : mesh2;	
		
		if (nowTextureIndex != this.nowTextureIndex) {
			this.nowTextureIndex = (int)nowTextureIndex;
			this.renderer.sharedMaterials = new Material[] {
				this.myMaters[this.nowTextureIndex]};
		}
				
		
		
		vertices0.Set(nowS / 2048, (2048 - maxT) / 2048 );
		vertices1.Set(nowS / 2048, (2048 - nowT) / 2048 );
		vertices2.Set(maxS / 2048, (2048 - maxT) / 2048 );
		vertices3.Set(maxS / 2048, (2048 - nowT) / 2048 );
		Vector2[] us = mesh.uv;
		us[11] = isFaceLeft ? vertices3 : vertices1;
		us[10] = isFaceLeft ? vertices1 : vertices3;
		us[7] = isFaceLeft ? vertices2 : vertices0;
		us[6] = isFaceLeft ? vertices0 : vertices2;
		mesh.uv = us;
		nowMf.mesh = mesh;	
		
		// Sizes are relative to the start row's height: an 80 × 120 pixel frame with a 160-pixel
		// start row and yScale 2 gets 1 × 1.5.
		transform.localScale = new Vector3(MainBackground.imgTrimUv[imgNowIndex, POS_WIDTH] * yScale/
			MainBackground.imgTrimUv[imgStartIndex, POS_HEIGHT],
			MainBackground.imgTrimUv[imgNowIndex, POS_HEIGHT] * yScale/
				MainBackground.imgTrimUv[imgStartIndex, POS_HEIGHT],
			1);
		
		// Moves the quad to where the trimmed frame sat in its original frame: offset minus half
		// the trimmed size, scaled like the size. x mirrors when facing left and adds
		// centerOffsetX; y adds centerOffsetY only for Monster types up to 9.
		transform.localPosition = new Vector3(centerOffsetX - (isFaceLeft ? 1 : -1)* (MainBackground.imgTrimUv[imgNowIndex, POS_OFFSET_X] 
			- (MainBackground.imgTrimUv[imgNowIndex, POS_ORA_WIDTH] - MainBackground.imgTrimUv[imgNowIndex, POS_WIDTH]) / 2f) * yScale
				/MainBackground.imgTrimUv [imgStartIndex, POS_HEIGHT],
			(father.type > 9 ? 0 : centerOffsetY) - (MainBackground.imgTrimUv[imgNowIndex, POS_OFFSET_Y] 
			- (MainBackground.imgTrimUv[imgNowIndex, POS_ORA_HEIGHT] - MainBackground.imgTrimUv[imgNowIndex, POS_HEIGHT]) / 2f)*yScale
				/MainBackground.imgTrimUv [imgStartIndex, POS_HEIGHT],
			transform.localPosition.z);
		
		// Link 0 moves to the next row, -1 leaves the index so the next call stops, any other link
		// jumps to that row.
		nextImg = MainBackground.imgTrimUv[imgNowIndex, POS_NEXT_IMG];
		if (nextImg == 0) {
			imgNowIndex ++;
		} else if (nextImg != -1){
			imgNowIndex = nextImg;			
		}
	}
}
