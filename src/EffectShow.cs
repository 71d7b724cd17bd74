/*
 * Animates one sprite effect on a quad mesh, playing the frames of its type from the
 * MainBackground.imgUv table. Depending on which setup call configured it, the effect also moves
 * in a straight line, flies along an arc, chases a Monster, shrinks to nothing or stays pinned to
 * a followed Transform. setType or setTypeGoOnPet must run first to choose the image type and
 * behaviour, and the Set* calls then add timed motion on top. When an effect finishes, it hands
 * itself to MainBackground.MyDestoryEffect and does nothing more that frame. getOneVec and
 * getOneUV report the quad's world corners and current frame UVs.
 */
using UnityEngine;

public class EffectShow : MonoBehaviour
{
	/// <summary>
	/// Values for effectType. Update compares against them to decide whether the effect dies after
	/// one pass of frames, follows targetTra, or chases a Monster.
	/// </summary>
	public const int EFFECT_TYPE_ONCE_STAY = 0;
	public const int EFFECT_TYPE_ONCE_MOVE_WITH = 1;
	public const int EFFECT_TYPE_ALWAYS_WITH = 2;
	public const int EFFECT_TYPE_ALWAYS_STAY = 3;
	public const int EFFECT_TYPE_GO_ON_PET = 4;
	public const int EFFECT_TYPE_GO_ON_PET_ATTACK = 5;

	/// <summary>
	/// Indexed by the skin number stored in column 4 of each imgUv frame row; setUVPosition swaps
	/// the renderer's material to the matching entry.
	/// </summary>
	public Material[] myMaters;
	[HideInInspector]
	public int uvIndex = 0;
	private int nowTextureIndex = 0;

	[HideInInspector]
	public int type = 0;
	/// <summary>
	/// mesh1 and mesh2 are used alternately by setUVPosition, switched through isWitch, so each
	/// frame writes its UVs into the mesh not shown on the previous frame.
	/// </summary>
	private Mesh mesh1;
	private Mesh mesh2;
	private MeshFilter nowMf;
	private bool isWitch = false;

	private MainBackground myMain = null;

	private Transform targetTra = null;

	/// <summary>
	/// Straight-line motion interpolates from oldX/oldY to endX/endY over cd seconds, ending at
	/// endTime; judgeGoOnPet reuses these fields.
	/// </summary>
	private float endX;//飞向的终点
	private float endY;
	private float oldX;//开始的xy
	private float oldY;
	private Monster targetMons;

	private bool isFaceLeft = true;

	[HideInInspector]
	public bool noNeedStop;//需要不需要管全灭操作

	private bool isMoveTo = false;
	private float moveToSpeed;
	private bool xIsLess;
	private bool yIsless;
	private float xKeyToDis;
	private float yKeyToDis;
	private bool isMoveToAddStar = false;
	private int addStarType;

	/// <summary>
	/// Offset from targetTra captured in setType, so a following effect keeps its starting distance
	/// from the target.
	/// </summary>
	private float moveWithOffset_X;
	private float moveWithOffset_Y;

	private float addSpeed;
	private float nowSpeed;
	private bool isShow;

	/// <summary>
	/// Scratch corners of the current frame rectangle in UV space, filled by setUVPosition and
	/// getOneUV before being assigned to mesh corners.
	/// </summary>
	private Vector2 vertices0 = new Vector2(0, 0);
	private Vector2 vertices1 = new Vector2(0, 0);
	private Vector2 vertices2 = new Vector2(0, 0);
	private Vector2 vertices3 = new Vector2(0, 0);

	/// <summary>
	/// Corners of a unit quad centred on the origin; getOneVec overwrites them with world positions
	/// on each call.
	/// </summary>
	private Vector3 firstV = new Vector3(-0.5f, 0.5f, 0);
	private Vector3 secondV = new Vector3(0.5f, 0.5f, 0);
	private Vector3 thirdV = new Vector3(-0.5f, -0.5f, 0);
	private Vector3 fourV = new Vector3(0.5f, -0.5f, 0);

	private Vector2 first_UV = new Vector2(1, 0);
	private Vector2 second_UV = new Vector2(0, 0);
	private Vector2 third_UV = new Vector2(1, 1);
	private Vector2 four_UV = new Vector2(0, 1);

	private Vector4 norma = new Vector3(0, 0, -1);

	private void Awake ()
	{
	}

	/// <summary>
	/// Copies the current MeshFilter mesh's data into ms and marks it dynamic, since its UVs are
	/// rewritten on every frame change.
	/// </summary>
	private void initTheMesh (Mesh ms)
	{
		ms.vertices = nowMf.mesh.vertices;
		ms.normals = nowMf.mesh.normals;
		ms.tangents = nowMf.mesh.tangents;
		ms.uv = nowMf.mesh.uv;
		ms.triangles = nowMf.mesh.triangles;
		ms.RecalculateBounds ();
		ms.MarkDynamic ();
	}

	/// <summary>
	/// Each initVector overload copies element by element up to newOne's length, so oldOne must be
	/// at least that long.
	/// </summary>
	private void initVector (Vector3[] newOne, Vector3[] oldOne)
	{
		for (int i=0; i<newOne.Length; i++) {
			newOne [i].Set (oldOne [i].x, oldOne [i].y, oldOne [i].z);
		}
	}

	private void initVector (Vector4[] newOne, Vector4[] oldOne)
	{
		for (int i=0; i<newOne.Length; i++) {
			newOne [i] = new Vector4 (oldOne [i].x, oldOne [i].y, oldOne [i].z, oldOne [i].w);
		}
	}

	public void SetTurnLeft (bool isTurnLeft)
	{
		this.isTurnLeft = isTurnLeft;
	}

	private void initVector (Vector2[] newOne, Vector2[] oldOne)
	{
		for (int i=0; i<newOne.Length; i++) {
			newOne [i] = (Vector2)new Vector3 (oldOne [i].x, oldOne [i].y);
		}
	}

	private void initVector (Color32[] newOne, Color32[] oldOne)
	{
		for (int i=0; i<newOne.Length; i++) {
			newOne [i] = new Color32 (oldOne [i].r, oldOne [i].g, oldOne [i].b, oldOne [i].a);
		}
	}

	private void initVector (int[] newOne, int[] oldOne)
	{
		for (int i=0; i<newOne.Length; i++) {
			newOne [i] = oldOne [i];
		}
	}

	private int effectType = -1;

	public const int GO_ON_PET_EFFECT_SHOW_TYPE = 198 + 948;

	/// <summary>
	/// Sets up a short flight toward a Monster: over at most cd (0.5s) the effect travels from its
	/// start toward the monster's current position, re-aimed every frame by judgeGoOnPet.
	/// </summary>
	public void setTypeGoOnPet (Monster tagetMon)
	{
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		type = GO_ON_PET_EFFECT_SHOW_TYPE;
		effectType = EFFECT_TYPE_GO_ON_PET;
		targetMons = tagetMon;
		uvIndex = 0;
		isTurnLeft = false;
		isZoomToZero = false;
		setUVPosition (0);
		changeImgCd = 0.166f;
		
		noNeedStop = false;
		isMoveTo = false;

		cd = 0.5f;
		endTime = Time.time + cd;
		// Local coordinates are used here because judgeGoOnPet writes localPosition.
		oldX = this.transform.localPosition.x;
		oldY = this.transform.localPosition.y;
		
		moveWithOffset_X = 0;
		moveWithOffset_Y = 0;
		
		// The angle is used as radians: 57.29578 converts it to degrees, and 270 turns the sprite
		// to face along the direction of travel.
		float angle_tmp = MainBackground.myAtan_2 (tagetMon.transform.localPosition.x - this.transform.localPosition.x, tagetMon.transform.localPosition.y - this.transform.localPosition.y);
		
		transform.position = new Vector3 (transform.position.x, transform.position.y, -14f);

		// Keeps the height and sets the width from frame 0's aspect ratio; for example, a frame
		// 200 wide and 100 tall with a y-scale of 2 gives an x-scale of 4.
		transform.localScale = new Vector3 (transform.localScale.y * (MainBackground.imgUv [type, 0, 2] - MainBackground.imgUv [type, 0, 0]) / (MainBackground.imgUv [type, 0, 3] - MainBackground.imgUv [type, 0, 1]), transform.localScale.y, 1);
		transform.localRotation = Quaternion.Euler (0f, 0f, angle_tmp * 57.29578f + 270f);
	}

	/// <summary>
	/// A negative type stores itself and returns early, leaving the effect inert because Update and
	/// getOneUV both check for type &lt; 0.
	/// </summary>
	public void setType (int type, int effectType, Transform targetTra)
	{
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		
		noNeedStop = false;

		this.type = type;
		this.effectType = effectType;
		if (type < 0) {
			return;
		}

		moveWithOffset_X = 0;
		moveWithOffset_Y = 0;
		
		isZoomToZero = false;
		isTurnLeft = false;
		isMoveTo = false;
		changeImgCd = 0.166f;

		this.targetTra = targetTra;
		uvIndex = 0;
		setUVPosition (0);
		transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
		transform.position = new Vector3 (transform.position.x, transform.position.y, -14f);
		transform.localScale = new Vector3 (transform.localScale.y * (MainBackground.imgUv [type, 0, 2] - MainBackground.imgUv [type, 0, 0]) / (MainBackground.imgUv [type, 0, 3] - MainBackground.imgUv [type, 0, 1]), transform.localScale.y, 1);
		if (targetTra != null) {
			// Offset in world space, applied again each frame in Update for the follow types.
			moveWithOffset_X = transform.position.x - targetTra.transform.position.x;
			moveWithOffset_Y = transform.position.y - targetTra.transform.position.y;
		}
		
		// For these types isShow is false, and setUVPosition then changes nothing.
		if (type == 96 || type == 97 || (type >= 210 && type <= 217) || (type == 182) || type == 183) {	
			isShow = false;
		}
	}

	private float changeImgCd = 0.166f;

	/// <summary>
	/// Seconds between frame changes; setType and setTypeGoOnPet reset it to 0.166.
	/// </summary>
	public void SetChangeImgCd (float imgChangeCd)
	{
		this.changeImgCd = imgChangeCd;
	}

	private void Start ()
	{
	}

	//根据血量大小决定图片大小
	public void setScaleForBlood (float blood)
	{
		// The width follows frame 0's aspect ratio, and both axes scale by blood; for example, an
		// aspect of 2 with blood 0.5 gives (1, 0.5) when yScale is 1.
		transform.localScale = new Vector3 ((MainBackground.imgUv [type, 0, 2] - MainBackground.imgUv [type, 0, 0]) * yScale / (MainBackground.imgUv [type, 0, 3] - MainBackground.imgUv [type, 0, 1]) * blood, yScale * blood, 1);
	}

	private float yScale = 1f;
	
	/// <summary>
	/// Starts a linear move in world space ending exactly at (endX, endY) after cd seconds; when
	/// isDeleteMoveTo is true the effect destroys itself on arrival.
	/// </summary>
	public void SetMoveToWhere (float endX, float endY, float cd, bool isDeleteMoveTo = false)
	{
		isMoveTo = true;
		this.endX = endX;
		this.endY = endY;
		this.cd = cd;
		endTime = Time.time + cd;
		this.isDeleteMoveTo = isDeleteMoveTo;
		oldX = this.transform.position.x;
		oldY = this.transform.position.y;

		// Clears the add-star flag, so SetMoveToAddStart has to be called after this method.
		isMoveToAddStar = false;
	}

	public void SetMoveToAddStart (int type)
	{
		isMoveToAddStar = true;
		addStarType = type;
	}

	private bool judgeMoveToSpeed ()
	{
		float speed = moveToSpeed * Time.deltaTime;
		transform.Translate (speed * xKeyToDis, speed * yKeyToDis, 0);
		
		// Linear interpolation by elapsed fraction: with oldX 0, endX 10 and cd 2, after 0.5s the
		// fraction is 0.25 and nowX is 2.5.
		float nowX = oldX - (oldX - endX) * (1 - (endTime - Time.time) / cd);
		float nowY = oldY - (oldY - endY) * (1 - (endTime - Time.time) / cd);
		transform.position = new Vector3 (nowX, nowY, transform.position.z);
		
		return false;
	}

	private void judgeMoveToWhere ()
	{
		
		float nowX = oldX - (oldX - endX) * (1 - (endTime - Time.time) / cd);
		float nowY = oldY - (oldY - endY) * (1 - (endTime - Time.time) / cd);
		transform.position = new Vector3 (nowX, nowY, transform.position.z);
	}
	
	private float endTime = -1f;
	private float cd = 1f;
	private bool isDeleteMoveTo;
	private bool isTurnLeft = false;
	private float endX_speMove;
	private float endY_speMove;
	private float oldX_speMove;
	private float oldY_speMove;

	private float avgAngle;

	private float endTime_speMove = -1f;
	private float cd_speMove = 1f;

	private float lastAngle = -3000;

	private float yAdd_speMove = 0;
	private float upSpeed_speMove = 0;

	private bool isSpeMove = false;
	private float keyDisX_speMove;
	private float keyDisY_speMove;

	private float roundKeyDisX_speMove;
	private float roundKeyDisY_speMove;

	/// <summary>
	/// Starts an arced flight to (tagX, tagY) at firstSpeed units per second; for example, 10 units
	/// takes 10/45 ≈ 0.22s.
	/// </summary>
	public void setSpeMoveTaget (float tagX, float tagY)
	{

		upSpeed_speMove = 5f;
		yAdd_speMove = 0f;

		//指派了目的地
		endX_speMove = tagX;
		endY_speMove = tagY;

		oldX_speMove = transform.position.x;
		oldY_speMove = transform.position.y;

		isSpeMove = true;

		float distance = Mathf.Sqrt ((endX_speMove - oldX_speMove) * (endX_speMove - oldX_speMove) + (endY_speMove - oldY_speMove) * (endY_speMove - oldY_speMove));
		cd_speMove = distance / firstSpeed;

		endTime_speMove = Time.time + cd_speMove;

		nowSpeed = firstSpeed;

		if (distance == 0) {
			keyDisX_speMove = 0;
			keyDisX_speMove = 0;
			
			roundKeyDisX_speMove = 0;
			roundKeyDisX_speMove = 0;
		} else {
			// Unit direction of travel; the arc offset direction below takes its y part from the
			// absolute x direction, so it never points downward.
			keyDisX_speMove = (endX_speMove - oldX_speMove) / distance;
			keyDisY_speMove = (endY_speMove - oldY_speMove) / distance;
			
			roundKeyDisX_speMove = keyDisY_speMove;
			roundKeyDisY_speMove = Mathf.Abs (keyDisX_speMove);
		}
	}

	//一些稍微特殊的数据
	private float someSpecialData = 2f;
	private float firstSpeed = 45f;

	/// <summary>
	/// Moves along the straight line, then adds a sideways offset that is zero at both ends and
	/// largest at the midpoint, producing an arc; returns true once the effect has been destroyed.
	/// </summary>
	private bool judgeSpeMove ()
	{
		if (endTime_speMove <= Time.time) {

			isSpeMove = false;

			myMain.MyDestoryEffect (this);

			return true;
		}

		float nowX = oldX_speMove - (oldX_speMove - endX_speMove) * (1 - (endTime_speMove - Time.time) / cd_speMove);
		float nowY = oldY_speMove - (oldY_speMove - endY_speMove) * (1 - (endTime_speMove - Time.time) / cd_speMove);

		// Distance from the nearer end along each axis: with a span of 10, progress 5 gives 5 - |5
		// - 5| = 5, and progress 0 or 10 gives 0.
		float disXFromMid = Mathf.Abs (endX_speMove - oldX_speMove) / 2 - Mathf.Abs (Mathf.Abs (nowX - oldX_speMove) - Mathf.Abs (endX_speMove - oldX_speMove) / 2);
		float disYFromMid = Mathf.Abs (endY_speMove - oldY_speMove) / 2 - Mathf.Abs (Mathf.Abs (nowY - oldY_speMove) - Mathf.Abs (endY_speMove - oldY_speMove) / 2);


		// For a flight from (0,0) to (10,0), the midpoint gives sqrt(5 * 2) ≈ 3.16, added straight
		// upward because the offset direction is (0, 1).
		float addDis = Mathf.Sqrt (Mathf.Sqrt (disXFromMid * disXFromMid + disYFromMid * disYFromMid) * someSpecialData);

		float addX = addDis * roundKeyDisX_speMove;
		float addY = addDis * roundKeyDisY_speMove;

		nowX += addX;
		nowY += addY;

		// The heading is taken from the old position to the new one before the move is applied.
		float angle_tmp = MainBackground.myAtan_2 (nowX - transform.localPosition.x, nowY - transform.localPosition.y);

		transform.position = new Vector3 (nowX, nowY, transform.position.z);
		
		// lastAngle starts at -3000, a marker for no previous heading, so the first frame uses the
		// raw angle without smoothing.
		if (lastAngle > -1000) {
			//新角度为老角度加一点附加量，但是附加量越大越慢（小于等于这个附加量的一半）
			angle_tmp = lastAngle + (angle_tmp - lastAngle) / 2f;
		}
		transform.localRotation = Quaternion.Euler (0f, 0f, angle_tmp * 57.29578f + 270f);
		lastAngle = angle_tmp;
		
		return false;
	}
	
	/// <summary>
	/// Chases targetMons each frame and returns true once it has destroyed itself, either because
	/// the target is gone or because it has arrived.
	/// </summary>
	private bool judgeGoOnPet ()
	{
		if (targetMons == null || targetMons.type < 0) {
			targetMons = null;
			myMain.MyDestoryEffect (this);
			
			return true;
		}
		
		endX = targetMons.transform.localPosition.x;
		endY = targetMons.transform.localPosition.y;
		
		bool isArriver = false;
		
		// Squared-distance test for arrival within |scale.y - 1.5| / 2; for example, scale.y 3.5
		// gives a radius of 1.
		if ((transform.localPosition.x - endX) * (transform.localPosition.x - endX) + (transform.localPosition.y - endY) * (transform.localPosition.y - endY) < (transform.localScale.y - 1.5f) * (transform.localScale.y - 1.5f) / 4) {
			isArriver = true;
		}
		
		// The effect finishes early on arrival and is forced to finish when cd has run out.
		if (isArriver || Time.time >= endTime) {
			
			targetMons.GetBiger (); 	
			
			// Spawns two follow-up effects at the monster: the first shrinks to zero over one
			// second, and the second cycles its frames every 0.088s.
			EffectShow newSh = myMain.CreateOneEffect (targetMons.transform.position.x, targetMons.transform.position.y, 203, 1, targetMons.transform, 3);
			newSh.SetRoomToZero (1);

			newSh = myMain.CreateOneEffect (targetMons.transform.position.x, targetMons.transform.position.y, 204, 1, targetMons.transform, 5);
			newSh.SetChangeImgCd (0.088f);
			
			myMain.MyDestoryEffect (this);
			return true;
		}
		
		float time_tmp = 1 - (endTime - Time.time) / cd;
		float nowX = oldX - (oldX - endX) * (1 - (endTime - Time.time) / cd);
		float nowY = oldY - (oldY - endY) * (1 - (endTime - Time.time) / cd);
		
		// When no time has passed, the heading would be undefined, so movement and rotation are
		// skipped.
		if (time_tmp == 0) {
			return false;
		}
		
		float angle_tmp = MainBackground.myAtan_2 (nowX - transform.localPosition.x, nowY - transform.localPosition.y);
		
		transform.localPosition = new Vector3 (nowX, nowY, transform.localPosition.z);
		
		transform.localRotation = Quaternion.Euler (0, 0, angle_tmp * 57.29578f + 270f);
		
		return false;
		
	}

	//往小了抽
	private bool isZoomToZero = false;

	private float zoomToZeroEndTime;

	private float zoomTozeroCd;

	private float oldScaleX;
	private float oldScaleY;

	public void SetRoomToZero (float cd)
	{
		//往小了抽start
		isZoomToZero = true;
		
		zoomTozeroCd = cd;
		
		zoomToZeroEndTime = Time.time + zoomTozeroCd;
		
		oldScaleX = this.transform.localScale.x;
		oldScaleY = this.transform.localScale.y;
	}

	/// <summary>
	/// Shrinks the scale linearly from its value at SetRoomToZero to zero by zoomToZeroEndTime,
	/// then destroys the effect and returns true.
	/// </summary>
	public bool judgeZoomToZero ()
	{
		//往小了抽start
		if (Time.time >= zoomToZeroEndTime) {
			isZoomToZero = false;
			myMain.MyDestoryEffect (this);
			
			return true;
		}
		
		// This check uses the straight-move timing fields; it returns early only when exactly cd
		// remains before endTime.
		float time_tmp = 1 - (endTime - Time.time) / cd;
		
		
		if (time_tmp == 0) {
			return false;
		}
		
		float nowScaleX = oldScaleX * ((zoomToZeroEndTime - Time.time) / zoomTozeroCd);
		float nowScaleY = oldScaleY * ((zoomToZeroEndTime - Time.time) / zoomTozeroCd);
		
		transform.localScale = new Vector3 (nowScaleX, nowScaleY, transform.localScale.z);

		return false;

	}

	public void SetStayInTime (float useTime)
	{

	}

	/// <summary>
	/// The order of steps matters: any judge* call that returns true has destroyed the effect, so
	/// Update returns at once rather than touching it further.
	/// </summary>
	private void Update ()
	{
		if (type < 0) {
			return;
		}
		
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		
		// A global stop freezes the effect unless noNeedStop was set.
		if (myMain.allStopMove && !noNeedStop) {
			return;
		}

		if (isMoveTo) {
			if (endTime <= Time.time) {
				// Snaps to the exact end point, because the last interpolated frame can fall short
				// of it.
				transform.position = new Vector3 (endX, endY, transform.position.z);
				isMoveTo = false;

				if (isMoveToAddStar) {
					isMoveToAddStar = false;
				}
				
				if (isDeleteMoveTo) {
					myMain.MyDestoryEffect (this);
					return;
				}
			} else {
				judgeMoveToWhere ();
			}
		}
		
		if (effectType == EFFECT_TYPE_GO_ON_PET) {
			if (judgeGoOnPet ()) {
				return;
			}
		}
		
		if (isZoomToZero) {
			if (judgeZoomToZero ()) {
				return;
			}
		}
		
		if (isSpeMove) {
			if (judgeSpeMove ()) {
				return;
			}
		}
		// Advances the animation no faster than one frame per changeImgCd; effects with a single
		// frame are never redrawn here.
		if (MainBackground.moveLength [type] > 1 && Time.time > lastChangeImgTime + changeImgCd) {
			lastChangeImgTime = Time.time;
			setUVPosition (uvIndex);
			
			uvIndex ++;
			// With moveLength 4, frames 0 to 3 are shown and then uvIndex wraps; at that point the
			// one-shot types are destroyed and the others loop.
			if (uvIndex >= MainBackground.moveLength [type]) {
				uvIndex = 0;
				if (effectType == EFFECT_TYPE_ONCE_STAY || effectType == EFFECT_TYPE_ONCE_MOVE_WITH) {
					myMain.MyDestoryEffect (this);
					return;
				}
			} 
		}

		if (effectType == EFFECT_TYPE_ONCE_MOVE_WITH || effectType == EFFECT_TYPE_ALWAYS_WITH) {
			if (targetTra != null) {
				// Follow types track targetTra plus the stored offset and are destroyed once the
				// target is null.
				transform.position = new Vector3 (targetTra.position.x + moveWithOffset_X, targetTra.position.y + moveWithOffset_Y, transform.position.z);
			} else {
				myMain.MyDestoryEffect (this);
			}
		}
	}
	private float lastChangeImgTime = -1f;
	
	/// <summary>
	/// Looks up the pixel rectangle and skin of frame index, converts it to UVs, and writes them
	/// into the alternate mesh.
	/// </summary>
	private void setUVPosition (int index)
	{
		if (!isShow) {
			return;
		}
		
		float tmpx1 = 0, tmpy1 = 0, tmpx2 = 0, tmpy2 = 0, skinNum = 0, fixX = 0;
		// For types with 8 or more frames, rows 1 to 7 describe strips: x and y of the strip
		// start, first and last frame index, and skin. Frames are fixX wide with a 2-pixel gap, so
		// with fixX 100, strip x 10 and first index 3, frame 5 spans x 214 to 314.
		if (MainBackground.moveLength [type] >= 8 && index != 0) {
			for (int i = 1; i < 8; i++) {
				if (index >= MainBackground.imgUv [type, i, 2] && index <= MainBackground.imgUv [type, i, 3]) {
					fixX = MainBackground.imgUv [type, 0, 2] - MainBackground.imgUv [type, 0, 0];
					tmpx1 = MainBackground.imgUv [type, i, 0] + (fixX + 2f) * (index - MainBackground.imgUv [type, i, 2]);
					tmpy1 = MainBackground.imgUv [type, i, 1];
					
					tmpx2 = MainBackground.imgUv [type, i, 0] + (index - MainBackground.imgUv [type, i, 2]) * (fixX + 2f) + fixX;
					tmpy2 = MainBackground.imgUv [type, i, 1] + MainBackground.imgUv [type, 0, 3] - MainBackground.imgUv [type, 0, 1];
					skinNum = MainBackground.imgUv [type, i, 4];

					break;
				}
			}
		} else {
			// Otherwise each frame has its own row: x1, y1, x2, y2, skin.
			tmpx1 = MainBackground.imgUv [type, index, 0];
			tmpy1 = MainBackground.imgUv [type, index, 1];
			
			tmpx2 = MainBackground.imgUv [type, index, 2];
			tmpy2 = MainBackground.imgUv [type, index, 3];
			skinNum = MainBackground.imgUv [type, index, 4];
		}
		
		isWitch = !isWitch;
		
		Mesh nowUseMesh = isWitch ? mesh1 : mesh2;
		// The material is replaced only when the skin changes, which avoids allocating a new array
		// on every frame.
		if (skinNum != nowTextureIndex) {
			nowTextureIndex = (int)skinNum;
			GetComponent<Renderer>().sharedMaterials = new Material[]{myMaters [nowTextureIndex]};
		}
		
		// Pixel coordinates are divided by 2048, and y is flipped as 2048 - y because UV space
		// starts at the bottom.
		vertices0.Set (tmpx1 / 2048, (2048f - tmpy2) / 2048);
		vertices1.Set (tmpx1 / 2048, (2048f - tmpy1) / 2048);
		vertices2.Set (tmpx2 / 2048, (2048f - tmpy2) / 2048);
		vertices3.Set (tmpx2 / 2048, (2048f - tmpy1) / 2048);
		Vector2[] vertices = nowUseMesh.uv;
		
		// The corner order mirrors horizontally with isFaceLeft and rotates with isTurnLeft.
		vertices [3] = isFaceLeft ? vertices1 : vertices3;
		vertices [1] = isFaceLeft ? vertices3 : vertices1;
		vertices [0] = isFaceLeft ? vertices0 : vertices2;
		vertices [2] = isFaceLeft ? vertices2 : vertices0;
		
		if (isTurnLeft) {
			vertices [3] = isFaceLeft ? vertices3 : vertices2;
			vertices [1] = isFaceLeft ? vertices2 : vertices3;
			vertices [0] = isFaceLeft ? vertices1 : vertices0;
			vertices [2] = isFaceLeft ? vertices0 : vertices1;
		}

		vertices [3] = isFaceLeft ? vertices1 : vertices3;
		vertices [1] = isFaceLeft ? vertices3 : vertices1;
		vertices [0] = isFaceLeft ? vertices0 : vertices2;
		vertices [2] = isFaceLeft ? vertices2 : vertices0;
		
		if (isTurnLeft) {
			vertices [3] = isFaceLeft ? vertices3 : vertices2;
			vertices [1] = isFaceLeft ? vertices2 : vertices3;
			vertices [0] = isFaceLeft ? vertices1 : vertices0;
			vertices [2] = isFaceLeft ? vertices0 : vertices1;
		}
		
		nowUseMesh.uv = vertices;
		nowMf.mesh = nowUseMesh;
	}
	
	/// <summary>
	/// Returns the world-space corner of the scaled quad, ignoring rotation: 0 is top-left, 1 is
	/// top-right, 2 is bottom-left and any other value is bottom-right.
	/// </summary>
	public Vector3 getOneVec (int vecIndex)
	{
		
		if (vecIndex == 0) {
			firstV.Set (-0.5f * transform.lossyScale.x + transform.position.x, 0.5f * transform.lossyScale.y + transform.position.y, transform.position.z);
			return firstV;
		} else if (vecIndex == 1) {
			
			secondV.Set (0.5f * transform.lossyScale.x + transform.position.x, 0.5f * transform.lossyScale.y + transform.position.y, transform.position.z);
			return secondV;
		} else if (vecIndex == 2) {
			
			thirdV.Set (-0.5f * transform.lossyScale.x + transform.position.x, -0.5f * transform.lossyScale.y + transform.position.y, transform.position.z);
			return thirdV;
		} else {
			
			fourV.Set (0.5f * transform.lossyScale.x + transform.position.x, -0.5f * transform.lossyScale.y + transform.position.y, transform.position.z);
			return fourV;
		}
	}
	
	/// <summary>
	/// Computes the same frame rectangle as setUVPosition for the current uvIndex, without the
	/// isShow check, and caches all four corner UVs in fields. For a negative type it returns the
	/// cached values unchanged.
	/// </summary>
	public Vector2 getOneUV (int vecIndex)
	{
		if (type < 0) {
			if (vecIndex == 0) {
				return first_UV;
			} else if (vecIndex == 1) {
				
				return second_UV;
			} else if (vecIndex == 2) {
				 
				return third_UV;
			} else {
				
				return four_UV;
			}
		}
		
		float tmpx1 = 0, tmpy1 = 0, tmpx2 = 0, tmpy2 = 0, skinNum = 0, fixX = 0;

		if (MainBackground.moveLength [type] >= 8 && uvIndex != 0) {
			for (int i = 1; i < 8; i++) {
				if (uvIndex >= MainBackground.imgUv [type, i, 2] && uvIndex <= MainBackground.imgUv [type, i, 3]) {
					fixX = MainBackground.imgUv [type, 0, 2] - MainBackground.imgUv [type, 0, 0];
					tmpx1 = MainBackground.imgUv [type, i, 0] + (fixX + 2f) * (uvIndex - MainBackground.imgUv [type, i, 2]);
					tmpy1 = MainBackground.imgUv [type, i, 1];
					
					tmpx2 = MainBackground.imgUv [type, i, 0] + (uvIndex - MainBackground.imgUv [type, i, 2]) * (fixX + 2f) + fixX;
					tmpy2 = MainBackground.imgUv [type, i, 1] + MainBackground.imgUv [type, 0, 3] - MainBackground.imgUv [type, 0, 1];
					skinNum = MainBackground.imgUv [type, i, 4];
					
					break;
				}
			}
		} else {
			tmpx1 = MainBackground.imgUv [type, uvIndex, 0];
			tmpy1 = MainBackground.imgUv [type, uvIndex, 1];
			
			tmpx2 = MainBackground.imgUv [type, uvIndex, 2];
			tmpy2 = MainBackground.imgUv [type, uvIndex, 3];
			skinNum = MainBackground.imgUv [type, uvIndex, 4];
		}
		
		vertices0.Set (tmpx1 / 2048, (2048f - tmpy2) / 2048);
		vertices1.Set (tmpx1 / 2048, (2048f - tmpy1) / 2048);
		vertices2.Set (tmpx2 / 2048, (2048f - tmpy2) / 2048);
		vertices3.Set (tmpx2 / 2048, (2048f - tmpy1) / 2048);
		
		second_UV = isFaceLeft ? vertices3 : vertices1;
		first_UV = isFaceLeft ? vertices1 : vertices3;
		four_UV = isFaceLeft ? vertices2 : vertices0;
		third_UV = isFaceLeft ? vertices0 : vertices2;
		
		if (isTurnLeft) {
			second_UV = isFaceLeft ? vertices2 : vertices3;
			first_UV = isFaceLeft ? vertices3 : vertices2;
			four_UV = isFaceLeft ? vertices0 : vertices1;
			third_UV = isFaceLeft ? vertices1 : vertices0;
		}
		
		// Any vecIndex outside 0 to 2 returns the fourth corner.
		if (vecIndex == 0) {
			return first_UV;
		} else if (vecIndex == 1) {
			
			return second_UV;
		} else if (vecIndex == 2) {
			 
			return third_UV;
		} else {
			
			return four_UV;
		}
	}
}
