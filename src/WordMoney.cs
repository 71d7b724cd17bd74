using UnityEngine;

// One glyph of a number, drawn as a quad on the 2048 atlas like UIMainShow.
public class WordMoney : MonoBehaviour {

	//The glyph frames are missing: every set and glyph shows this blank 32x32 region of atlas 0.
	private const float BLANK_X = 2016;
	private const float BLANK_Y = 2016;
	private const float BLANK_SIZE = 32;

	public int type = -1;	//glyph set, -1 idle
	public int number;	//glyph in the set
	public NumberShowContain nsc;

	private MeshFilter nowMf;
	private bool isMove = false;
	private float moveX;
	private float moveY;
	private float moveEndTime;

	void Awake () {
		nowMf = this.GetComponent<MeshFilter>();
	}

	void Update () {
		if(!isMove){
			return;
		}
		transform.position = new Vector3(transform.position.x + moveX * Time.deltaTime, transform.position.y + moveY * Time.deltaTime, transform.position.z);
		if(Time.time >= moveEndTime){
			isMove = false;
			MainBackground.nowBackground.MyDestoryWordMoney(this);
		}
	}

	public void setType(int type, int number = 0){
		this.type = type;
		this.number = number;
		isMove = false;
		this.GetComponent<Renderer>().enabled = type >= 0;
		if(type >= 0){
			setUVPosition();
		}
	}

	//drifts at (vx,vy) units a second, then goes back to the pool after the given seconds
	public void setMove(float vx, float vy, float seconds){
		moveX = vx;
		moveY = vy;
		moveEndTime = Time.time + seconds;
		isMove = true;
	}

	private void setUVPosition(){
		Mesh msNow = nowMf.mesh;
		Vector2[] uvx = msNow.uv;
		uvx[11] = new Vector2((BLANK_X + BLANK_SIZE) / 2048, (2048 - BLANK_Y) / 2048);
		uvx[10] = new Vector2(BLANK_X / 2048, (2048 - BLANK_Y) / 2048);
		uvx[7] = new Vector2((BLANK_X + BLANK_SIZE) / 2048, (2048 - BLANK_Y - BLANK_SIZE) / 2048);
		uvx[6] = new Vector2(BLANK_X / 2048, (2048 - BLANK_Y - BLANK_SIZE) / 2048);
		msNow.uv = uvx;
	}
}
