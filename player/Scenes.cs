// The three scenes and their prefabs, built in code as the scene and prefab files would hold them.
using UnityEngine;
using UnityEngine.Host;

/// <summary>
/// Register builds each prefab once and captures it in the scene builders, so every scene is wired
/// to the same prefab objects; the controllers clone them with Instantiate.
/// </summary>
public static class Scenes {
	// texture indices in UIShow/UIMainShow's tables go up to 8; the data tables stay below this
	const int MATERIALS = 16;

	public static void Register() {
		Mesh cube = Cube();
		GameObject audio = Prefab("audio");
		audio.AddComponent<AudioSource>();
		audio.AddComponent<MyAuido>();
		GameObject uiShow = Quad(Prefab("uiShow"), cube);
		// Each show gets its own array of fresh materials, because Materials builds a new array on
		// every call.
		uiShow.AddComponent<UIShow>().myMaters = Materials();
		GameObject uiMainShow = Quad(Prefab("uiMainShow"), cube);
		uiMainShow.AddComponent<UIMainShow>().myMaters = Materials();
		GameObject wordMoney = Quad(Prefab("wordMoney"), cube);
		wordMoney.AddComponent<WordMoney>();
		GameObject text = Prefab("text");
		text.AddComponent<TextMesh>();
		GameObject trimEffect = Prefab("trimEffect");
		trimEffect.AddComponent<TrimEffectTran>();
		// The trim effect's visible part is its "show" child quad, and Game.Screen reads a trim
		// effect through that first child.
		Quad(Child(trimEffect, "show"), cube).AddComponent<TrimEffectShowIn>().myMaters = Materials();
		GameObject tdShow = Prefab("tdShow");
		Show(tdShow);
		GameObject tdPrefab = Prefab("td");
		// A board piece carries three child shows (back, gem and freeze); Screen hides these
		// children and reports the piece only on the board grid.
		Td td = tdPrefab.AddComponent<Td>();
		td.tdBackshow = Show(Child(tdPrefab, "back"));
		td.tdshow = Show(Child(tdPrefab, "gem"));
		td.freezeShow = Show(Child(tdPrefab, "freeze"));
		GameObject monsterPrefab = Prefab("monster");
		Monster monster = monsterPrefab.AddComponent<Monster>();
		GameObject body = Quad(Child(monsterPrefab, "body"), cube);
		monster.bodyShow = body.AddComponent<TdTrimShow>();
		monster.bodyShow.myMaters = Materials();
		monster.dieShow = Show(Child(monsterPrefab, "die"));
		monster.shadow = Child(monsterPrefab, "shadow").transform;
		GameObject effectShow = Prefab("effectShow");
		effectShow.AddComponent<EffectShow>().myMaters = Materials();
		GameObject editUnityUI = Prefab("editUnityUI");
		editUnityUI.AddComponent<EditUnityUI>();

		// The builder creates the scene's objects and uses the prefabs built above, which are
		// captured once.
		Engine.RegisterScene("load_first", () => {
			AddCamera(0);
			GameObject go = new GameObject("loading");
			// A 13 by 12.5 world-unit picture, shown by Screen as 520 by 500 design pixels under
			// its name "loading" because it has no scripts.
			go.transform.localScale = new Vector3(13, 12.5f, 1);
			go.AddComponent<Renderer>().sharedMaterials = new Material[] { new Material() };
			new GameObject("Load_first").AddComponent<Load_first>().go = go;
		});

		Engine.RegisterScene("ht_ui_main", () => {
			AddCamera(0);
			HT_UI_MAIN ui = new GameObject("HT_UI_MAIN").AddComponent<HT_UI_MAIN>();
			ui.audioPrefab = audio;
			ui.uiShowPrefab = uiShow;
			ui.wordMoneyPrefab = wordMoney;
			ui.uiMainShowPrefab = uiMainShow;
			ui.trimEffectPrefab = trimEffect;
			ui.textPrefab = text;
		});

		Engine.RegisterScene("main_fight", () => {
			// The fight camera sits at y 8, so world y 8 is the vertical centre, 640 design pixels
			// from the top, and world y 24 is the top edge.
			AddCamera(8);
			GameObject background = Quad(new GameObject("MainBackground"), cube);
			GameObject effects = Quad(new GameObject("A_EffectShow"), cube);
			effects.AddComponent<A_EffectShow>();
			MainBackground main = background.AddComponent<MainBackground>();
			main.tdPrefab = tdPrefab;
			main.monsterPrefab = monsterPrefab;
			main.tdShowPrefab = tdShow;
			main.audioPrefab = audio;
			main.wordMoneyPrefab = wordMoney;
			main.trimEffectPrefab = trimEffect;
			main.uiMainShowPrefab = uiMainShow;
			main.effectShowPrefab = effectShow;
			main.editUnityUIprefab = editUnityUI;
			main.textPrefab = text;
			main.backgroundShow = new GameObject("backgroundShow");
			main.backgroundShow_2 = new GameObject("backgroundShow_2");
			main.canNotUseThing = new GameObject("canNotUseThing");
		});
	}

	static void AddCamera(float y) {
		GameObject go = new GameObject("Main Camera");
		// The camera sits at z -50, in front of the panel depths used by the UI, which go down to
		// -30.
		go.transform.position = new Vector3(0, y, -50);
		go.AddComponent<Camera>();
	}

	static GameObject Prefab(string name) {
		return Engine.CreatePrefab(name);
	}

	// a child of a prefab: parented first, so its components stay template parts
	static GameObject Child(GameObject parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Quad(GameObject go, Mesh mesh) {
		go.AddComponent<MeshFilter>().sharedMesh = mesh;
		// Every quad shares the one cube mesh and gets its own single material; the object's scale
		// then sets its size in world units.
		go.AddComponent<Renderer>().sharedMaterials = new Material[] { new Material() };
		return go;
	}

	static TdShow Show(GameObject go) {
		TdShow show = go.AddComponent<TdShow>();
		show.isHaveDraw = false;
		show.myMaters = Materials();
		return show;
	}

	static Material[] Materials() {
		Material[] m = new Material[MATERIALS];
		for (int i = 0; i < m.Length; i++) m[i] = new Material();
		return m;
	}

	// a unit cube laid out as Unity's: 24 vertices, four a face; 6, 7, 10, 11 make the face towards the camera
	static Mesh Cube() {
		float[] p = {
			.5f,-.5f,.5f, -.5f,-.5f,.5f, .5f,.5f,.5f, -.5f,.5f,.5f,
			.5f,.5f,-.5f, -.5f,.5f,-.5f, .5f,-.5f,-.5f, -.5f,-.5f,-.5f,
			.5f,.5f,.5f, -.5f,.5f,.5f, .5f,.5f,-.5f, -.5f,.5f,-.5f,
			.5f,-.5f,-.5f, .5f,-.5f,.5f, -.5f,-.5f,.5f, -.5f,-.5f,-.5f,
			-.5f,-.5f,.5f, -.5f,.5f,.5f, -.5f,.5f,-.5f, -.5f,-.5f,-.5f,
			.5f,-.5f,-.5f, .5f,.5f,-.5f, .5f,.5f,.5f, .5f,-.5f,.5f };
		Vector3[] v = new Vector3[24];
		Vector2[] uv = new Vector2[24];
		for (int i = 0; i < 24; i++) {
			v[i] = new Vector3(p[i * 3], p[i * 3 + 1], p[i * 3 + 2]);
			// UVs come from x and y only, shifted by 0.5 into 0 to 1, so the camera-facing face
			// (6, 7, 10, 11) covers the whole texture.
			uv[i] = new Vector2(v[i].x + .5f, v[i].y + .5f);
		}
		Mesh mesh = new Mesh();
		mesh.vertices = v;
		mesh.uv = uv;
		// Two triangles per face over six faces make 36 indices; the camera-facing face is drawn
		// by 10, 6, 7 and 10, 7, 11.
		mesh.triangles = new int[] { 0, 2, 3, 0, 3, 1, 8, 4, 5, 8, 5, 9, 10, 6, 7, 10, 7, 11,
			12, 13, 14, 12, 14, 15, 16, 17, 18, 16, 18, 19, 20, 21, 22, 20, 22, 23 };
		return mesh;
	}
}
