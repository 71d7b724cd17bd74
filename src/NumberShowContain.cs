using UnityEngine;
using System.Collections;

// A row of WordMoney glyphs showing one number. Single digits are hidden with Renderer.enabled,
// the whole row with GameObject.SetActive, so the two never undo each other.
public class NumberShowContain {

	public ArrayList numberContain = new ArrayList();	//index 0 is the leftmost glyph
	public int nowType;
	public int nowNum;
	public bool notShowZero = false;	//hide leading zeros
	public int noZoreNumberCount;	//digits shown by the last SetNumber

	private bool mustCenter = false;
	private bool isLeft = false;
	private float centerShift = 0;	//how far the row is moved from its built place, in slots

	public void AddWordMoney(WordMoney w){
		numberContain.Add(w);
	}

	//b false: right-aligned, b true: left-aligned from slot 0 with the unused slots hidden
	public void SetNumber(int n, bool b = false){
		nowNum = n;
		isLeft = b;
		int length = numberContain.Count;
		int count = 1;
		int temp = n;
		while(temp >= 10){
			count ++;
			temp /= 10;
		}
		if(count > length){
			count = length;
		}
		noZoreNumberCount = 0;
		int first = -1;
		int last = -1;
		temp = n;
		for(int i = length - 1; i >= 0; i--){
			WordMoney wm = (WordMoney)numberContain[i];
			int place = (b ? count - 1 : length - 1) - i;	//0 = units
			bool show = place >= 0 && (place < count || (!b && !notShowZero));
			if(place >= 0){
				wm.setType(wm.type, temp % 10);
				temp /= 10;
			}
			wm.GetComponent<Renderer>().enabled = show;
			if(show){
				noZoreNumberCount ++;
				if(last < 0){
					last = i;
				}
				first = i;
			}
		}
		if(first >= 0){
			setCenterShift(mustCenter ? (length - 1 - first - last) / 2f : 0);
		}
	}

	public void SetMustCenter(bool on, float width){
		mustCenter = on;
		SetNumber(nowNum, isLeft);
	}

	private void setCenterShift(float shift){
		int length = numberContain.Count;
		if(length > 1){
			Vector3 p0 = ((WordMoney)numberContain[0]).transform.position;
			Vector3 p1 = ((WordMoney)numberContain[length - 1]).transform.position;
			moveAll((p1.x - p0.x) / (length - 1) * (shift - centerShift), (p1.y - p0.y) / (length - 1) * (shift - centerShift));
		}
		centerShift = shift;
	}

	private void moveAll(float x, float y){
		for(int i = 0; i < numberContain.Count; i++){
			Transform t = ((WordMoney)numberContain[i]).transform;
			t.position = new Vector3(t.position.x + x, t.position.y + y, t.position.z);
		}
	}

	public void setActive(bool on){
		for(int i = 0; i < numberContain.Count; i++){
			((WordMoney)numberContain[i]).gameObject.SetActive(on);
		}
	}

	public void SetParent(Transform t){
		for(int i = 0; i < numberContain.Count; i++){
			((WordMoney)numberContain[i]).transform.parent = t;
		}
	}

	//moves the centre of the row to (x,y) and shows the row again
	public void ChangePosition(float x, float y){
		int length = numberContain.Count;
		Vector3 p0 = ((WordMoney)numberContain[0]).transform.position;
		Vector3 p1 = ((WordMoney)numberContain[length - 1]).transform.position;
		float f = 0.5f - (length > 1 ? centerShift / (length - 1) : 0);
		moveAll(x - p0.x - (p1.x - p0.x) * f, y - p0.y - (p1.y - p0.y) * f);
		setActive(true);
	}

	public void setHaveAddNumber(int n){
		SetNumber(n);
	}
}
