/*
 * Object pools for the fight scene (board pieces, units, effects, trim effects, number glyphs),
 * refilled through MainBackground's CreateNoUse* factories, plus the static game data reader,
 * the sprite table loader and the AES used around the saved prefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public class Map {

	public ArrayList usedTdLists = new ArrayList();
	public ArrayList usedEffectLists = new ArrayList();

	ArrayList noUseTdLists = new ArrayList();
	ArrayList noUseMonsterLists = new ArrayList();
	ArrayList noUseEffectLists = new ArrayList();
	ArrayList noUseTrimEffectLists = new ArrayList();
	ArrayList noUseWordMoneyLists = new ArrayList();

	static Dictionary<string,string> gameData;

	// Fixed for good: saved prefs written with one key cannot be read with another.
	static byte[] aesKey = new byte[] { 0xF9, 0xB8, 0x62, 0x1B, 0xD9, 0x98, 0x62, 0xA1, 0xCE, 0xD5, 0x2C, 0x69, 0x73, 0x2F, 0xBE, 0x42,
		0x16, 0x63, 0x84, 0x09, 0x65, 0x2F, 0x67, 0x6A, 0x33, 0x3D, 0x14, 0x0A, 0xB1, 0x23, 0xAD, 0xA3 };
	static byte[] aesIv = new byte[] { 0x5E, 0xAF, 0x9B, 0xB8, 0x93, 0x4B, 0x55, 0xF2, 0xAC, 0xA3, 0x1E, 0x8C, 0x02, 0xAC, 0x6A, 0xC8 };

	/// <summary>
	/// Fills the pools once: a whole board of pieces with headroom for the dying ones, the rest a
	/// few each. Empty pools refill later in batches.
	/// </summary>
	public void CreateNoUseThing(){
		MainBackground mb = MainBackground.nowBackground;
		for (int i = 0; i < 80; i++) {
			noUseTdLists.Add(mb.CreateNoUseTD());
		}
		for (int i = 0; i < 6; i++) {
			noUseMonsterLists.Add(mb.CreateNoUseMonster());
		}
		for (int i = 0; i < 10; i++) {
			noUseEffectLists.Add(mb.CreateNoUseEffect());
			noUseTrimEffectLists.Add(mb.CreateTrimEffectNoUse());
		}
		for (int i = 0; i < 40; i++) {
			noUseWordMoneyLists.Add(mb.CreateWoldMoneyNoUse());
		}
	}

	public Td getNoUseTD(){
		if (noUseTdLists.Count < 1) {
			for (int i = 0; i < 10; i++) {
				noUseTdLists.Add(MainBackground.nowBackground.CreateNoUseTD());
			}
		}
		Td td = (Td)noUseTdLists[noUseTdLists.Count - 1];
		noUseTdLists.RemoveAt(noUseTdLists.Count - 1);
		usedTdLists.Add(td);
		return td;
	}

	/// <summary>
	/// Resets the piece to idle and parks it. A null or an already idle piece is ignored.
	/// </summary>
	public void RecycleTd(Td td){
		if (td == null || !usedTdLists.Contains(td)) {
			return;
		}
		usedTdLists.Remove(td);
		td.setType(-1);
		td.upFloorShowType = 0;
		td.isBeDelete = false;
		td.isBeUse = false;
		td.isChangeType = 0;
		td.haveBlow = 0;
		td.needMove = false;
		td.isJustCreate = false;
		td.isJustMove = false;
		td.isKillBySpring = false;
		td.checkGroup = null;
		td.transform.position = new Vector3(-30f, -30f, 22f);
		noUseTdLists.Add(td);
	}

	public Monster getNoUseMonster(){
		if (noUseMonsterLists.Count < 1) {
			for (int i = 0; i < 3; i++) {
				noUseMonsterLists.Add(MainBackground.nowBackground.CreateNoUseMonster());
			}
		}
		Monster mon = (Monster)noUseMonsterLists[noUseMonsterLists.Count - 1];
		noUseMonsterLists.RemoveAt(noUseMonsterLists.Count - 1);
		return mon;
	}

	public void RecycleMonster(Monster mon){
		if (mon == null || noUseMonsterLists.Contains(mon)) {
			return;
		}
		mon.transform.position = new Vector3(-30f, -30f, mon.transform.position.z);
		noUseMonsterLists.Add(mon);
	}

	public EffectShow getNoUseEffectShow(){
		if (noUseEffectLists.Count < 1) {
			for (int i = 0; i < 5; i++) {
				noUseEffectLists.Add(MainBackground.nowBackground.CreateNoUseEffect());
			}
		}
		EffectShow es = (EffectShow)noUseEffectLists[noUseEffectLists.Count - 1];
		noUseEffectLists.RemoveAt(noUseEffectLists.Count - 1);
		usedEffectLists.Add(es);
		return es;
	}

	public void RecycleEffect(EffectShow es){
		if (es == null || !usedEffectLists.Contains(es)) {
			return;
		}
		usedEffectLists.Remove(es);
		es.transform.position = new Vector3(-30f, -30f, es.transform.position.z);
		noUseEffectLists.Add(es);
	}

	public TrimEffectTran getNoUseTrimEffect(){
		if (noUseTrimEffectLists.Count < 1) {
			for (int i = 0; i < 5; i++) {
				noUseTrimEffectLists.Add(MainBackground.nowBackground.CreateTrimEffectNoUse());
			}
		}
		TrimEffectTran te = (TrimEffectTran)noUseTrimEffectLists[noUseTrimEffectLists.Count - 1];
		noUseTrimEffectLists.RemoveAt(noUseTrimEffectLists.Count - 1);
		return te;
	}

	public void RecycleTrimEffectShow(TrimEffectTran te){
		if (te == null || noUseTrimEffectLists.Contains(te)) {
			return;
		}
		te.transform.position = new Vector3(-300f, -300f, te.transform.position.z);
		noUseTrimEffectLists.Add(te);
	}

	public WordMoney getNoUseWordMoney(){
		if (noUseWordMoneyLists.Count < 1) {
			for (int i = 0; i < 20; i++) {
				noUseWordMoneyLists.Add(MainBackground.nowBackground.CreateWoldMoneyNoUse());
			}
		}
		WordMoney wm = (WordMoney)noUseWordMoneyLists[noUseWordMoneyLists.Count - 1];
		noUseWordMoneyLists.RemoveAt(noUseWordMoneyLists.Count - 1);
		return wm;
	}

	public void RecycleWordMoney(WordMoney wm){
		if (wm == null || noUseWordMoneyLists.Contains(wm)) {
			return;
		}
		wm.transform.position = new Vector3(-300f, -300f, wm.transform.position.z);
		noUseWordMoneyLists.Add(wm);
	}

	/// <summary>
	/// Fills imgUv/moveLength and imgTrimUv from MONSTER_SHOW_UV_i and MONSTER_TRIM_UV_i, or from
	/// the "*" entry when row i has none. A trim row is the 10 fields x_y_w_h_offX_offY_origW_origH_mat_next;
	/// the parser skips field 0 below row 50 and wants 11 fields, so a dummy field is added in front
	/// or behind.
	/// </summary>
	public static void readUvThing(){
		string def = ReadFile(MainBackground.MONSTER_SHOW_UV + "*");
		string str = null;
		for (int i = 0; i < MainBackground.imgUv.GetLength(0); i++) {
			str = ReadFile(MainBackground.MONSTER_SHOW_UV + i);
			if (str == null) {
				str = def;
			}
			if (str != null && str.Length > 0) {
				MainBackground.InitTheStrImgUv(i, str);
			}
		}
		def = ReadFile(MainBackground.MONSTER_TRIM_UV + "*");
		for (int i = 0; i < MainBackground.imgTrimUv.GetLength(0); i++) {
			str = ReadFile(MainBackground.MONSTER_TRIM_UV + i);
			if (str == null) {
				str = def;
			}
			if (str != null && str.Length > 0) {
				MainBackground.InitTheStrImgTrimUv(i, i < 50 ? "0_" + str : str + "_0");
			}
		}
	}

	/// <summary>
	/// The value of key in the bundled text asset Resources/gamedata (KEY=VALUE lines, '#'
	/// comments), or null when absent. The asset is parsed once.
	/// </summary>
	public static string ReadFile(string key){
		if (gameData == null) {
			gameData = new Dictionary<string,string>();
			TextAsset asset = Resources.Load<TextAsset>("gamedata");
			if (asset != null) {
				string[] lines = asset.text.Split('\n');
				for (int i = 0; i < lines.Length; i++) {
					string line = lines[i].Replace("\r", string.Empty);
					int at = line.IndexOf('=');
					if (line.Length < 1 || line.StartsWith("#") || at < 0) {
						continue;
					}
					gameData[line.Substring(0, at)] = line.Substring(at + 1);
				}
			}
		}
		string value;
		if (gameData.TryGetValue(key, out value)) {
			return value;
		}
		return null;
	}

	/// <summary>
	/// AES of the UTF-8 text with Map's fixed key and IV, as Base64. Gives "" on failure.
	/// </summary>
	public static string AESEncrypt(string text, bool isAes){
		try {
			using (Aes aes = Aes.Create()) {
				byte[] data = Encoding.UTF8.GetBytes(text);
				ICryptoTransform tran = aes.CreateEncryptor(aesKey, aesIv);
				return System.Convert.ToBase64String(tran.TransformFinalBlock(data, 0, data.Length));
			}
		} catch (System.Exception) {
			return string.Empty;
		}
	}

	/// <summary>
	/// Reverses AESEncrypt. Text that is not Base64 or not made with this key gives "".
	/// </summary>
	public static string AESDecrypt(string text, bool isAes){
		try {
			using (Aes aes = Aes.Create()) {
				byte[] data = System.Convert.FromBase64String(text);
				ICryptoTransform tran = aes.CreateDecryptor(aesKey, aesIv);
				return Encoding.UTF8.GetString(tran.TransformFinalBlock(data, 0, data.Length));
			}
		} catch (System.Exception) {
			return string.Empty;
		}
	}
}
