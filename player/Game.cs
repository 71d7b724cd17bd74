// The player's part shared by the program and the tests: one game, input in design pixels, a text screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Host;

/// <summary>
/// Wraps the static engine for one game, driving it in whole frames at 60 per second and reading
/// back what is on screen; every input method ends with frames stepped, so its effect is already
/// processed on return.
/// </summary>
public class Game {
	/// <summary>
	/// Every line the engine logs from construction on, in order; echo, when given, gets each line
	/// as it arrives.
	/// </summary>
	public readonly List<string> Log = new List<string>();

	/// <summary>
	/// Points the engine's prefs at prefsPath, routes its log into Log, registers the scenes and
	/// loads the first one; Program then steps 5 frames before it reads commands.
	/// </summary>
	public Game(string prefsPath, Action<string> echo = null) {
		Engine.Reset();
		Engine.PrefsPath = prefsPath;
		Engine.Log = line => {
			Log.Add(line);
			if (echo != null) echo(line);
		};
		// Registration must come before LoadScene, because "load_first" is one of the scenes that
		// Register adds.
		Scenes.Register();
		Engine.LoadScene("load_first");
	}

	public void Step(int frames) {
		for (int i = 0; i < frames; i++) Engine.Step();
	}

	public void Wait(float seconds) {
		// Seconds become frames at 60 per second, rounded, so 0.5 s is 30 frames and 0.01 s (0.6
		// of a frame) is 1.
		Step((int)Math.Round(seconds * 60));
	}

	// design pixels, origin top-left; held 2 frames, released 1
	public void Tap(float x, float y) {
		// The engine's touch y runs upward from the bottom of the 1280-pixel design screen, so
		// design y is flipped: a tap at y 100 is sent as 1180.
		Engine.SetTouches(new Vector2(x, 1280 - y));
		Step(2);
		Engine.SetTouches();
		Step(1);
	}

	public void Drag(float x1, float y1, float x2, float y2) {
		// Eleven samples, i from 0 to 10, move the touch in equal steps, one frame each. From
		// (100, 200) to (300, 200), x goes 100, 120, ..., 300, and a frame with no touch then ends
		// the drag.
		for (int i = 0; i <= 10; i++) {
			Engine.SetTouches(new Vector2(x1 + (x2 - x1) * i / 10, 1280 - (y1 + (y2 - y1) * i / 10)));
			Step(1);
		}
		Engine.SetTouches();
		Step(1);
	}

	public void Key(string key) {
		// Only escape is accepted; any other name throws ArgumentException, which Program prints
		// as its message.
		if (key != "escape") throw new ArgumentException("unknown key " + key);
		Engine.PressKey(KeyCode.Escape);
		Step(1);
	}

	// one command line of the player (README): what it prints, "" for most
	public string Command(string line) {
		// Null separators split on any whitespace and drop empty entries, so a line needs at least
		// one word before a[0] is read; Program skips blank lines.
		string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// The key joins the command word with the word count, so "tap 100" becomes "tap 2",
		// matches no case and throws.
		switch (a[0] + " " + a.Length) {
			case "tap 3": Tap(N(a[1]), N(a[2])); return "";
			case "drag 5": Drag(N(a[1]), N(a[2]), N(a[3]), N(a[4])); return "";
			case "wait 2": Wait(N(a[1])); return "";
			case "key 2": Key(a[1]); return "";
			case "screen 1": return Screen();
			default: throw new ArgumentException("unknown command: " + line);
		}
	}

	static float N(string s) {
		// The invariant culture parses "1.5" the same on any locale; a malformed number throws
		// FormatException, which Program reports as a bad number.
		return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// One listed screen item: centre x, y and size w, h in design pixels, its text, and for digit
	/// glyphs the set they belong to.
	/// </summary>
	class Item {
		public float x, y, w, h;
		public string text, set;
	}

	// what is on screen, in design pixels (x from the left, y from the top, centre and size)
	public string Screen() {
		// Positions are taken relative to the main camera, so the fight camera at y 8 maps the
		// same way as the menu camera at y 0; with no camera the origin is used.
		Vector3 cam = Camera.main != null ? Camera.main.transform.position : new Vector3(0, 0, 0);
		List<Item> items = new List<Item>();
		List<Item> glyphs = new List<Item>();
		List<Td> board = new List<Td>();
		foreach (GameObject go in Engine.SceneObjects) {
			// Objects left of x -20, such as pooled trim effects parked at x -300, are skipped
			// outright.
			if (!go.activeInHierarchy || go.transform.position.x < -20) continue;
			Renderer r = go.GetComponent<Renderer>();
			if (r != null && !r.enabled) continue;
			Transform parent = go.transform.parent;
			// Children of board pieces are shown only through the board grid, monster children
			// other than digits and trim effects are left out, and parts inside a trim effect are
			// read through the trim effect itself.
			if (parent != null && (parent.GetComponent<Td>() != null || (parent.GetComponent<Monster>() != null && go.GetComponent<WordMoney>() == null && go.GetComponent<TrimEffectTran>() == null) || parent.GetComponent<TrimEffectTran>() != null)) continue;
			Transform t = go.transform;
			string what = null;
			UIShow ui = go.GetComponent<UIShow>();
			UIMainShow main = go.GetComponent<UIMainShow>();
			WordMoney wm = go.GetComponent<WordMoney>();
			TextMesh tm = go.GetComponent<TextMesh>();
			Td td = go.GetComponent<Td>();
			Monster mon = go.GetComponent<Monster>();
			TrimEffectTran trim = go.GetComponent<TrimEffectTran>();
			EffectShow es = go.GetComponent<EffectShow>();
			TdShow show = go.GetComponent<TdShow>();
			// Board pieces go to the grid rather than the list; a negative type or a piece marked
			// for deletion is left out.
			if (td != null) {
				if (td.type >= 0 && !td.isBeDelete) board.Add(td);
				continue;
			}
			// The first component found in this chain decides the line, and a negative type leaves
			// the object out.
			if (ui != null) what = ui.type < 0 ? null : "UIShow " + ui.type + (ui.funType == UIShow.FUN_TYPE_BUTTON ? " button" : "");
			else if (main != null) what = main.type < 0 ? null : "UIMainShow " + main.type + (main.funType != 0 ? " button" : "");
			else if (wm != null) {
				if (wm.type >= 0) {
					// Numbers of 10 or more are bracketed so they stay one token when glyphs are
					// joined: 12 becomes "[12]".
					Item g = Place(t, cam, wm.number < 10 ? wm.number.ToString() : "[" + wm.number + "]");
					g.set = wm.type.ToString();
					glyphs.Add(g);
				}
				continue;
			}
			else if (tm != null) what = string.IsNullOrEmpty(tm.text) ? null : "Text \"" + tm.text.Replace("\n", "\\n") + "\"";
			else if (mon != null) what = mon.type < 0 ? null : "Monster " + mon.type + " blood " + mon.blood;
			else if (trim != null) {
				// A trim effect is placed by its first child, the "show" quad, using that child's
				// TrimEffectShowIn type; a hidden child or a negative type skips it.
				if (trim.type < 0 || t.childCount == 0) continue;
				Renderer cr = t.GetChild(0).GetComponent<Renderer>();
				if (cr != null && !cr.enabled) continue;
				Item ti = Place(t.GetChild(0), cam, "TrimEffect " + t.GetChild(0).GetComponent<TrimEffectShowIn>().type);
				if (OnScreen(ti)) items.Add(ti);
				continue;
			}
			else if (es != null) what = es.type < 0 ? null : "EffectShow " + es.type;
			else if (show != null) what = show.type < 0 || show.notActive ? null : "TdShow " + show.type;
			else if (r != null && go.GetComponents<MonoBehaviour>().Length == 0) what = go.name;
			if (what == null) continue;
			Item it = Place(t, cam, what);
			if (OnScreen(it)) items.Add(it);
		}
		// Glyphs are joined only after every object is seen, because neighbouring digits can come
		// in any order.
		items.AddRange(JoinGlyphs(glyphs));
		StringBuilder sb = new StringBuilder();
		sb.Append("scene " + Engine.CurrentScene + " t=" + Time.time.ToString("0.00") + "\n");
		MainBackground fight = MainBackground.nowBackground;
		if (Engine.CurrentScene == "main_fight" && fight != null)
			sb.Append("pets' shared blood " + fight.monsterNowBlood + "/" + fight.monsterAllBlood + "\n");
		// Lines are ordered top to bottom by rounded y and then left to right.
		foreach (Item it in items.OrderBy(i => Math.Round(i.y)).ThenBy(i => i.x))
			sb.Append(F(it.x) + "," + F(it.y) + " " + F(it.w) + "x" + F(it.h) + " " + it.text + "\n");
		if (board.Count > 0) sb.Append(Board(board));
		return sb.ToString();
	}

	static Item Place(Transform t, Vector3 cam, string text) {
		Vector3 p = t.position, s = t.lossyScale;
		// Uses 40 design pixels per world unit around a view 18 units wide and 32 high: x = (dx +
		// 9) * 40, y = (16 - dy) * 40. A point at the camera's position lands at 360, 640.
		return new Item { x = (p.x - cam.x + 9) * 40, y = (16 - (p.y - cam.y)) * 40, w = Math.Abs(s.x) * 40, h = Math.Abs(s.y) * 40, text = text };
	}

	static bool OnScreen(Item i) {
		// An item is kept when any part of its box overlaps the 720 by 1280 screen, not only its
		// centre.
		return i.x + i.w / 2 > 0 && i.x - i.w / 2 < 720 && i.y + i.h / 2 > 0 && i.y - i.h / 2 < 1280;
	}

	static string F(float v) {
		// Math.Round rounds halves to even, so 2.5 prints as 2 and 3.5 as 4.
		return Math.Round(v).ToString();
	}

	// glyphs of one set side by side on one line become one number (a glyph of another set between them parts them)
	static List<Item> JoinGlyphs(List<Item> glyphs) {
		List<Item> numbers = new List<Item>(), done = new List<Item>();
		Dictionary<Item, Item> numberOf = new Dictionary<Item, Item>();
		// Only glyphs on screen are joined, scanned left to right so each glyph meets its left
		// neighbour first.
		foreach (Item g in glyphs.Where(OnScreen).OrderBy(i => i.x)) {
			// The neighbour is the last glyph already placed within 2 pixels of this y, which is
			// the nearest one to the left.
			Item left = done.LastOrDefault(d => Math.Abs(d.y - g.y) < 2);
			// A glyph continues the neighbour's number only when both share a set and their
			// centres are at most 1.6 widths plus 1 pixel apart; with 30-pixel glyphs, centres up
			// to 49 pixels apart join.
			Item n = left != null && left.set == g.set && g.x - left.x <= g.w * 1.6f + 1 ? numberOf[left] : null;
			if (n == null) {
				n = new Item { x = g.x, y = g.y, w = g.w, h = g.h, set = g.set, text = "" };
				numbers.Add(n);
			}
			// The number keeps its left edge and grows to this glyph's right edge: a number at 100
			// with w 30 plus a glyph at 130 gives left edge 85, w 60 and x 115.
			float x1 = n.x - n.w / 2;
			n.w = g.x + g.w / 2 - x1;
			n.x = x1 + n.w / 2;
			n.text += g.text;
			numberOf[g] = n;
			done.Add(g);
		}
		foreach (Item n in numbers) n.text = "Number set " + n.set + " \"" + n.text + "\"";
		return numbers;
	}

	// the board by cells: row by row, each piece's type (/upper layer), '.' for no piece
	static string Board(List<Td> pieces) {
		// The grid is at least 9 columns by 8 rows and grows to fit the largest cell; a piece with
		// a negative cell is left out, and on a shared cell the later piece wins.
		int cols = Math.Max(9, pieces.Max(p => p.tagetPositionX) + 1), rows = Math.Max(8, pieces.Max(p => p.tagetPositionY) + 1);
		string[,] cell = new string[cols, rows];
		foreach (Td p in pieces)
			if (p.tagetPositionX >= 0 && p.tagetPositionY >= 0)
				cell[p.tagetPositionX, p.tagetPositionY] = p.type + (p.upFloorShowType != 0 ? "/" + p.upFloorShowType : "") + (p.needMove ? "v" : "");
		StringBuilder sb = new StringBuilder("board (type/upper layer, v moving):\n");
		for (int y = 0; y < rows; y++) {
			sb.Append(" row " + y + ":");
			// Each cell prints "." when empty, or the type followed by "/upper" when
			// upFloorShowType is non-zero and "v" when needMove is set, as in "3/2v".
			for (int x = 0; x < cols; x++) sb.Append(" " + (cell[x, y] ?? "."));
			sb.Append("\n");
		}
		return sb.ToString();
	}
}
