/*
 * One board piece (gem, special, obstacle). Its three TdShow children are drawn only through
 * MainBackground's board mesh. Update does the piece's own work: it slides to the cell MoveTo gave,
 * uses up haveBlow, and after a short shrink either turns into isChangeType or empties its cell and
 * goes back to Map's pool.
 */
using UnityEngine;

public class Td : MonoBehaviour{
	public TdShow tdshow;
	public TdShow tdBackshow;
	public TdShow freezeShow;

	public int type = -1;
	public int upFloorShowType;
	public int deleteRowOrOther;
	public int haveBlow;
	public int isChangeType;
	public int nowTdLevel;
	public int tagetPositionX;
	public int tagetPositionY;
	public bool isBeDelete;
	public bool isBeUse;
	public bool isJustCreate;
	public bool isJustMove;
	public bool isKillBySpring;
	public bool needMove;
	public TdCheckGroup checkGroup;

	Td[,] myBoard;
	float startX;
	float startY;
	float deleteTime;

	const float moveSpeed = 40f;	//world units a second: 20 cells of 2
	const float deleteCd = 0.25f;	//shrink time before the piece goes

	/// <summary>
	/// t below 0 is idle: every show is hidden. Colours 0-3 show the pet gem tdShowKeyTo[t], any
	/// other code shows its own image. The upper layer and the line-clear mark (tdBackshow) are
	/// cleared; callers that keep a layer set it again.
	/// </summary>
	public void setType(int t){
		type = t;
		deleteRowOrOther = (t >= 161 && t <= 163) ? t : 0;
		isBeUse = false;
		transform.localScale = new Vector3(MainBackground.nowBackground.tdScaleX, MainBackground.nowBackground.tdScaleY, transform.localScale.z);
		tdBackshow.notActive = true;
		setUpFloorType(0);
		if(t < 0){
			tdshow.setType(-1);
			tdshow.notActive = true;
			return;
		}
		tdshow.setType(getImg(t));
		tdshow.notActive = false;
	}

	public void justChangeType(int t){
		type = t;
		deleteRowOrOther = (t >= 161 && t <= 163) ? t : 0;
		tdshow.justChangeType(getImg(t));
	}

	int getImg(int t){
		return t < 4 ? MainBackground.nowBackground.tdShowKeyTo[t] : t;
	}

	/// <summary>
	/// 309-311 (plus 1000 per extra layer) show the cover in freezeShow; 1 only pins the piece.
	/// </summary>
	public void setUpFloorType(int u){
		upFloorShowType = u;
		if(u % 1000 >= 309 && u % 1000 <= 311){
			freezeShow.setType(u % 1000);
			freezeShow.notActive = false;
		}else{
			freezeShow.setType(-1);
			freezeShow.notActive = true;
		}
	}

	public void setMyBoard(Td[,] board, float startX, float startY, int k, int[,] doNotHaveTd){
		myBoard = board;
		this.startX = startX;
		this.startY = startY;
	}

	/// <summary>
	/// A repeat call for the cell it is already going to leaves the motion and isJustMove alone.
	/// </summary>
	public void MoveTo(int x, int y){
		if(needMove && x == tagetPositionX && y == tagetPositionY){
			return;
		}
		tagetPositionX = x;
		tagetPositionY = y;
		needMove = true;
		isJustMove = true;
	}

	public void SetBeDelete(bool a){
		SetBeDelete(a, false);
	}

	/// <summary>
	/// Only the first call counts, so a piece swept after a flood fill still blows its neighbours.
	/// </summary>
	public void SetBeDelete(bool a, bool isKillBySpring){
		if(isBeDelete){
			return;
		}
		isBeDelete = true;
		this.isKillBySpring = isKillBySpring;
		deleteTime = Time.time;
	}

	/// <summary>
	/// Nothing on the board reads the tapped-piece mark.
	/// </summary>
	public void setBeCenter(bool c){
	}

	void Update(){
		if(type < 0){
			return;
		}
		MainBackground mb = MainBackground.nowBackground;
		// One hit a turn: a cover loses a layer or breaks, stone and pumpkin break, gems keep.
		if(haveBlow > 0){
			haveBlow = 0;
			if(!isBeDelete){
				if(upFloorShowType >= 1000){
					setUpFloorType(upFloorShowType - 1000);
				}else if(upFloorShowType > 1){
					setUpFloorType(0);
					mb.SetEndCondition(6, 0);
				}else if(type == 300 || type == 312 || type == 313){
					SetBeDelete(false, true);
				}
			}
		}
		if(needMove){
			float dx = startX + tagetPositionX * mb.tdScaleX - transform.position.x;
			float dy = startY - tagetPositionY * mb.tdScaleY - transform.position.y;
			float d = Mathf.Sqrt(dx * dx + dy * dy);
			float step = moveSpeed * Time.deltaTime;
			if(d <= step){
				transform.position = new Vector3(transform.position.x + dx, transform.position.y + dy, transform.position.z);
				needMove = false;
			}else{
				transform.position = new Vector3(transform.position.x + dx * step / d, transform.position.y + dy * step / d, transform.position.z);
			}
		}
		if(isBeDelete){
			float k = 1 - (Time.time - deleteTime) / deleteCd;
			if(k > 0){
				transform.localScale = new Vector3(mb.tdScaleX * k, mb.tdScaleY * k, transform.localScale.z);
				return;
			}
			// 161-163 make a line-clear gem that keeps its colour (a 161 type could be neither tapped
			// nor matched), marked by tdBackshow; anything else (the colour bombs) is a new type.
			if(isChangeType != 0){
				int c = isChangeType;
				setType((c >= 161 && c <= 163) ? type : c);
				if(c >= 161 && c <= 163){
					deleteRowOrOther = c;
					tdBackshow.setType(c);
					tdBackshow.notActive = false;
				}
				isChangeType = 0;
				isBeDelete = false;
				isKillBySpring = false;
				return;
			}
			// The goal is reported last, once the piece is off the board.
			int t = type;
			if(myBoard[tagetPositionX, tagetPositionY] == this){
				myBoard[tagetPositionX, tagetPositionY] = null;
			}
			mb.myMap.RecycleTd(this);
			if(t < 4){
				mb.SetEndCondition(4, t);
			}else if(t == 312 || t == 313){
				mb.SetEndCondition(5, 0);
			}
		}
	}
}
