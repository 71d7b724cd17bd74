/*
 * Plays a trimmed sprite animation on this object's quad, one frame per changeImgCd seconds. Each
 * frame is a row of MainBackground.imgTrimUv that gives its atlas rectangle, trim offsets,
 * untrimmed size, material index and next-frame link. setType picks the first row, and Update
 * calls setUVPosition on the timer. setUVPosition writes the row's UVs into one of two spare
 * meshes in turn, sizes and places the transform relative to the first frame, and follows the
 * link. When the link leads back to the first frame, Update checks the parent TrimEffectTran's
 * showTimes and may end the effect through MainBackground.
 */
using UnityEngine;

public class TrimEffectShowIn : MonoBehaviour {
	public const int POS_START_X = 0;
	public const int POS_START_Y = 1;
	public const int POS_WIDTH = 2;
	public const int POS_HEIGHT = 3;
	public const int POS_OFFSET_X = 4;
	public const int POS_OFFSET_Y = 5;
	public const int POS_ORA_WIDTH = 6;
	public const int POS_ORA_HEIGHT = 7;
	public const int POS_ORA_TEXTURE_INDEX = 8;
	public const int POS_NEXT_IMG = 9;

	public Material[] myMaters;
	[HideInInspector]  public int uvIndex = 0;//暂时没用,以后或许有用
	//这是类型：1-60是特效；60-120树木；120-180是怪物子弹；180-185为建筑物
	private int nowTextureIndex = 0;
	[HideInInspector]  public int type = -1;//注意！！！如果-1就不需要走了,如果小于-1那是填充物，显示背景的时候用
	private float lastChangeImgTime = -1;

	Mesh mesh1, mesh2;
	MeshFilter nowMf;
	bool isWitch = false;
	bool isFaceLeft = true;
	MainBackground myMain;
	[HideInInspector]  public bool noNeedStop = false;
	[HideInInspector]  public int imgStartIndex;
	Vector2 vertices0 = new Vector2 (0, 0), vertices1 = new Vector2 (0, 0), vertices2 = new Vector2 (0, 0), vertices3 = new Vector2 (0, 0);
	int effectType = -1;
	float yScale = 1;
	float changeImgCd = 0.166f;
	[HideInInspector]  public int imgNowIndex = -1;
	private bool isMoveTo = false;//是否期望移动到某点
	private bool isDeleteMoveTo = false;//移动结束,是否销毁自己
	float moveToSpeed;//移动速度
	bool xIsLess, yIsless;//x变量的值是否较小
	float xKeyToDis, yKeyToDis;
	private bool isMoveToAddStar =false;//移动到达后要增加的星等
	private int addStarType;//河道的类型
	TrimEffectTran tet;//包着我的那个类。
	int endFightType;//当前移动结束后自己的
	//居中偏移量
	float centerOffsetX, centerOffsetY;
	bool isUserTempType;//用户是否临时指定一个Type
	int tempType;//临时指定的图片
	int backType;//用户指定前的图片
	int lastShowIndex;//the frame drawn last
	/// <summary>
	/// Both spare meshes start as copies of the MeshFilter's mesh, so setUVPosition only has to
	/// rewrite their UVs before assigning one of them.
	/// </summary>
	void Awake(){
		nowMf = GetComponent<MeshFilter> ();
		nowMf.mesh.MarkDynamic ();
		mesh1 = new Mesh ();
		mesh2 = new Mesh ();
		initTheMesh (mesh1);
		initTheMesh (mesh2);
	}

	public void SetFace(bool isFaceLeft){
		this.isFaceLeft = isFaceLeft;
	}
	void initTheMesh(Mesh ms){
		ms.vertices = nowMf.mesh.vertices;
		ms.normals = nowMf.mesh.normals;
		ms.tangents = nowMf.mesh.tangents;
		ms.uv = nowMf.mesh.uv;
		ms.colors32 = nowMf.mesh.colors32;
		ms.triangles = nowMf.mesh.triangles;
		ms.RecalculateBounds ();
	}

	void initVector(Vector3[] newOne,Vector3[] oldOne){
		for (int a = 0 ; a < newOne.Length ; a++) {
			newOne[a].Set(oldOne[a].x,oldOne[a].y,oldOne[a].z);
		}
	}

	void initVector(Vector4[] newOne,Vector4[] oldOne){
		for (int a = 0 ; a < newOne.Length ; a++) {
			newOne[a] = new Vector4(oldOne[a].x,oldOne[a].y,oldOne[a].z,oldOne[a].w);
		}
	}

	void initVector(Vector2[] newOne,Vector2[] oldOne){
		for (int a = 0 ; a < newOne.Length ; a++) {
			newOne[a] = new Vector2(oldOne[a].x,oldOne[a].y);
		}
	}

	void initVector(Color32[] newOne,Color32[] oldOne){
		for (int a = 0 ; a < newOne.Length ; a++) {
			newOne[a] = new Color32(oldOne[a].r,oldOne[a].g,oldOne[a].b,oldOne[a].a);
		}
	}

	void initVector(int[] newOne,int[] oldOne){
		for (int a = 0 ; a < newOne.Length ; a++) {
			newOne[a] = oldOne[a];
		}
	}

	/// <summary>
	/// Plays the animation starting at frame row type once, in place of the current one. The
	/// current type is kept in backType, and the new row is started at once. Update switches back
	/// when imgNowIndex comes round to tempType again. imgStartIndex is left unchanged.
	/// </summary>
	public void justChangeTypeOnce(int type){
		isUserTempType = true;
		tempType = type;
		backType = this.type;
		imgNowIndex = tempType;
		setUVPosition (false);
	}

	/// <summary>
	/// Restarts the animation at frame row type. A negative type only stores type and effectType
	/// and then returns, which leaves Update idle. tet is looked up on the parent, so a
	/// TrimEffectTran must sit there before Update runs.
	/// </summary>
	public void setType(int type,int effectType,int noUserType){
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		if (tet == null) {
			tet = transform.parent.GetComponent<TrimEffectTran>();
		}
		noNeedStop = false;
		this.type = type;
		this.effectType = effectType;
		if (type < 0) {//如果小于0不用显示了!
			return;
		}
		endFightType = noUserType;
		isUserTempType = false;
		isMoveTo = false;
		changeImgCd = 0.166f;
		imgNowIndex = -1;
		imgStartIndex = type;
		uvIndex = 0;
		transform.localRotation = Quaternion.Euler (0, 0, 0);
		centerOffsetX = -(MainBackground.imgTrimUv [type, TrimEffectShowIn.POS_OFFSET_X]-(MainBackground.imgTrimUv [type, TrimEffectShowIn.POS_ORA_WIDTH]-MainBackground.imgTrimUv [type, TrimEffectShowIn.POS_WIDTH])/2)*yScale/MainBackground.imgTrimUv [type, TrimEffectShowIn.POS_HEIGHT];
		// centerOffsetY uses the same offset formula as setUVPosition applies to the first frame.
		// That puts the first frame at local y 0, and later frames shift only by how their offsets
		// differ from it.
		centerOffsetY =(MainBackground.imgTrimUv [type, TrimEffectShowIn.POS_OFFSET_Y]-(MainBackground.imgTrimUv [type, TrimEffectShowIn.POS_ORA_HEIGHT]-MainBackground.imgTrimUv [type, TrimEffectShowIn.POS_HEIGHT])/2)*yScale/MainBackground.imgTrimUv [type, TrimEffectShowIn.POS_HEIGHT];
		lastChangeImgTime = Time.time;
		setUVPosition ();
	}

	public void SetChangeImgCd(float imgChangeCd){
		changeImgCd = imgChangeCd;
	}
	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Sizes the object from the imgUv rectangle of type. x keeps the rectangle's width-to-height
	/// ratio, and both axes are multiplied by blood. For example, a 60 by 30 rectangle with blood
	/// 0.5 gives a scale of (1, 0.5).
	/// </summary>
	public void setScaleForBlood(float blood){
		transform.localScale = new Vector3((MainBackground.imgUv [type,0,2] - MainBackground.imgUv [type,0,0]) * yScale / (MainBackground.imgUv [type,0,3] - MainBackground.imgUv [type,0,1]) * blood, yScale *blood, 1);
	}

	public void SetMoveToAddStart(int type){
		isMoveToAddStar = true;
		addStarType = type;
	}
	void Update () {
		if (type < 0) {
			return;
		}
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		if (myMain != null && myMain.allStopMove && !noNeedStop) {
			return;
		}
		if (Time.time > lastChangeImgTime + changeImgCd) {//开始换图的方法
			lastChangeImgTime = Time.time;
			// imgNowIndex equals tempType again only once the temporary animation's next-links
			// lead back to its first row. The original type is then restored and drawn by
			// setUVPosition below.
			if (isUserTempType && imgNowIndex == tempType) {//如果是临时指定样式，那现在要改成本来的根据类型的样式
				type = backType;
				imgNowIndex = type;
				isUserTempType = false;//退出临时指定
			}
			// imgNowIndex already points at the frame to be drawn next, so equality with
			// imgStartIndex means the last drawn frame linked back to the first and one loop is
			// complete. Once types use up one showTimes per extra loop and are destroyed when none
			// remain. The end-fight bullet type is destroyed after its first loop.
			if (imgNowIndex == imgStartIndex) {//如果现在是最开始那个图,要看我的effectType是什么方法?
				if (effectType == TrimEffectTran.EFFECT_TYPE_ONCE_STAY || effectType == TrimEffectTran.EFFECT_TYPE_ONCE_MOVE_WITH) {
					if (tet.showTimes < 1) {
						myMain.MyDestoryTrimEffect(tet);
						return ;//返回当前并且在下一瞬间直接销毁
					} else {
						tet.showTimes -- ;
					}
				}
				if (effectType == TrimEffectTran.EFFECT_TYPE_BULLET_END_FIGHT) {
					myMain.MyDestoryTrimEffect(tet);
				}
			}
			// ONCE_STAY_END stops advancing after one loop and holds the last drawn frame.
			if (imgNowIndex == imgStartIndex && effectType == TrimEffectTran.EFFECT_TYPE_ONCE_STAY_END) {
				//相当于停留在那里了,先不动

			}else{
				setUVPosition ();
			}
		}
	}

	/// <summary>
	/// Draws the frame in imgNowIndex, or the last drawn frame again when isNotChangeUvIndex is
	/// set, then moves imgNowIndex along that frame's next link. A link of 0 means the following
	/// row, -1 means stay, and any other value is the row to jump to. If the pending frame's own
	/// link is -1, the call returns without drawing and the current image stays.
	/// </summary>
	public void setUVPosition(bool isNotChangeUvIndex = false){
		int changeToType = imgNowIndex;
		int pos_nextType = 0;
		if (changeToType != -1) {
			pos_nextType = MainBackground.imgTrimUv [changeToType, TrimEffectShowIn.POS_NEXT_IMG];
			if (pos_nextType == -1) {//结束类型
				return;
			}
		} else {
			changeToType = imgStartIndex;
			imgNowIndex = imgStartIndex;
		}
		if (isNotChangeUvIndex) {
			changeToType = lastShowIndex;
			imgNowIndex = lastShowIndex;
		}
		
		float x0 = 0;
		float y0 = 0;
		float x3 = 0;
		float y3 = 0;
		float textureIndex = 0;
		x0 = MainBackground.imgTrimUv[changeToType, TrimEffectShowIn.POS_START_X];
		y0 = MainBackground.imgTrimUv[changeToType, TrimEffectShowIn.POS_START_Y];
		x3 = MainBackground.imgTrimUv[changeToType, TrimEffectShowIn.POS_WIDTH] + x0;
		y3 = MainBackground.imgTrimUv[changeToType, TrimEffectShowIn.POS_HEIGHT] + y0;

		textureIndex = MainBackground.imgTrimUv[changeToType,TrimEffectShowIn.POS_ORA_TEXTURE_INDEX];
		isWitch = !isWitch;
		Mesh nowMe = isWitch ? mesh1 : mesh2;
		if (textureIndex != nowTextureIndex) {
			nowTextureIndex = (int)textureIndex;
			GetComponent<Renderer>().sharedMaterials = new Material[]{myMaters[nowTextureIndex]};
		}
		// UVs assume a 2048-pixel atlas with y measured downward. For example, a frame at (100,
		// 200) sized 50 by 80 spans u from 100/2048 to 150/2048 and v from 1768/2048 to 1848/2048.
		vertices0.Set(x0 / 2048f, (2048-y3) / 2048f); 
		vertices1.Set(x0 / 2048f, (2048-y0) / 2048f);
		vertices2.Set(x3 / 2048f, (2048-y3) / 2048f); 
		vertices3.Set(x3 / 2048f, (2048-y0) / 2048f);
		Vector2[] uv = nowMe.uv;
		// The two facing choices swap the x0 and x3 columns, which mirrors the image horizontally
		// without touching the transform.
		uv [3] = isFaceLeft ? vertices3 : vertices1;
		uv [1] = isFaceLeft ? vertices1 : vertices3;
		uv [0] = isFaceLeft ? vertices2 : vertices0;
		uv [2] = isFaceLeft ? vertices0 : vertices2;
		nowMe.uv = uv;
		nowMf.mesh = nowMe;
		// Scale is relative to the first frame's height. For example, a first frame 80 high and a
		// current frame 50 by 80 give a scale of (0.625, 1) times yScale.
		transform.localScale = new Vector3 (MainBackground.imgTrimUv[imgNowIndex,TrimEffectShowIn.POS_WIDTH]*yScale/MainBackground.imgTrimUv[imgStartIndex,TrimEffectShowIn.POS_HEIGHT],MainBackground.imgTrimUv[imgNowIndex,TrimEffectShowIn.POS_HEIGHT]*yScale/MainBackground.imgTrimUv[imgStartIndex,TrimEffectShowIn.POS_HEIGHT], 1);
		// Moves a trimmed frame back to where it sat in its untrimmed image, using its offset
		// minus half of the trimmed-away size. For example, offset x 10 in a 70-wide image trimmed
		// to 50 gives 10 - 10 = 0. The x part flips sign with facing.
		transform.localPosition = new Vector3 (-(isFaceLeft ? 1 : -1 ) *(MainBackground.imgTrimUv [imgNowIndex, TrimEffectShowIn.POS_OFFSET_X] - (MainBackground.imgTrimUv [imgNowIndex, TrimEffectShowIn.POS_ORA_WIDTH] - MainBackground.imgTrimUv [imgNowIndex, TrimEffectShowIn.POS_WIDTH]) / 2) * yScale / MainBackground.imgTrimUv [imgStartIndex, TrimEffectShowIn.POS_HEIGHT], centerOffsetY - (MainBackground.imgTrimUv [imgNowIndex, TrimEffectShowIn.POS_OFFSET_Y] - (MainBackground.imgTrimUv [imgNowIndex, TrimEffectShowIn.POS_ORA_HEIGHT] - MainBackground.imgTrimUv [imgNowIndex, TrimEffectShowIn.POS_HEIGHT]) / 2) * yScale / MainBackground.imgTrimUv [imgStartIndex, TrimEffectShowIn.POS_HEIGHT], transform.localPosition.z);
		lastShowIndex = changeToType;
		pos_nextType = MainBackground.imgTrimUv [changeToType, TrimEffectShowIn.POS_NEXT_IMG];
		if (pos_nextType == 0) {
			imgNowIndex ++;
		} else if (pos_nextType != -1) {
			imgNowIndex = pos_nextType;
		}
	}
}
