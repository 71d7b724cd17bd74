/*
 * One run group found by MainBackground.check(): the pieces of one or more joined runs of three or
 * more. Each member points back through td.checkGroup, which check() uses to join crossing runs.
 */
using System.Collections;

public class TdCheckGroup{
	public ArrayList checkGroup = new ArrayList();

	public void addOneTd(Td td){
		checkGroup.Add(td);
		td.checkGroup = this;
	}

	/// <summary>
	/// Takes over every member of other; the caller drops other from canDeleteGroup.
	/// </summary>
	public void togetherTwoGroup(TdCheckGroup other){
		for(int i = 0; i < other.checkGroup.Count; i++){
			Td td = (Td)other.checkGroup[i];
			if(!checkGroup.Contains(td)){
				checkGroup.Add(td);
			}
			td.checkGroup = this;
		}
	}

	/// <summary>
	/// Only a run made by a piece that just fell or was just created clears; runs already lying on
	/// the board stay.
	/// </summary>
	public bool isCanRemove(){
		if(checkGroup.Count < 3){
			return false;
		}
		bool haveJust = false;
		for(int i = 0; i < checkGroup.Count; i++){
			Td td = (Td)checkGroup[i];
			if(td.isBeDelete){
				return false;
			}
			if(td.isJustMove || td.isJustCreate){
				haveJust = true;
			}
		}
		return haveJust;
	}

	/// <summary>
	/// The cell where a big group leaves its special: the first member that just moved or was
	/// created, else the middle one. headOrTail is that member's index in the group.
	/// </summary>
	public void GetTogherData(out int x, out int y, out int headOrTail){
		headOrTail = checkGroup.Count / 2;
		for(int i = 0; i < checkGroup.Count; i++){
			Td td = (Td)checkGroup[i];
			if(td.isJustMove || td.isJustCreate){
				headOrTail = i;
				break;
			}
		}
		x = ((Td)checkGroup[headOrTail]).tagetPositionX;
		y = ((Td)checkGroup[headOrTail]).tagetPositionY;
	}
}
