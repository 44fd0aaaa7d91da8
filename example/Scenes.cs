// The scenes that a Unity project would hold, built in code: objects, components, tags, public
// fields and prefabs, all set before Awake.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	// The prefabs that the host's hit command clones, by the names S, G, P, R, B and Item0 to Item7.
	public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	// The scene's wiring: a click on the key also activates the value.
	public static Dictionary<GameObject, GameObject> activates = new Dictionary<GameObject, GameObject>();

	static readonly string[] equipNames = {
		"bt_1soku", "bt_2soku", "bt_3soku", "bt_4soku", "bt_5soku", "bt_6soku",
		"bt_1mai", "bt_2mai", "bt_3mai", "bt_5mai", "bt_7mai", "bt_10mai",
		"bt_gensai1", "bt_gensai2", "bt_gensai3",
		"bt_sansokan",
		"bt_kousokusou", "bt_nidansou", "bt_bougyoheki", "bt_taiatu", "bt_ginnu",
		"bt_gyogun", "bt_touki",
		"bt_saigo"
	};

	public static void Register()
	{
		prefabs.Clear();
		activates.Clear();
		Engine.RegisterScene("start", Title);
		Engine.RegisterScene("play", Play);
		Engine.RegisterScene("inventory", Inventory);
	}

	// The objects that live for the whole game.
	public static void Persistent()
	{
		Tagged("GameManager").AddComponent<GameManager>();
		Tagged("BGMManager").AddComponent<BGMManager>();
		GameObject se = Tagged("SEManager");
		se.AddComponent<SEManager>();
		se.AddComponent<DontDestroyOnLoad>();
		Obj("Variable_Global").AddComponent<Variable_Global>();
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Tagged(string tag)
	{
		GameObject go = Obj(tag);
		go.tag = tag;
		return go;
	}

	static GameObject Camera(string name, float size)
	{
		GameObject go = Obj(name, null, 0, 0, -10);
		go.tag = "MainCamera";
		go.AddComponent<Camera>().orthographicSize = size;
		return go;
	}

	// A button: its sprite, its UIButton and its script.
	static T Button<T>(string name, GameObject parent) where T : Component, new()
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<UISprite>();
		go.AddComponent<UIButton>();
		return go.AddComponent<T>();
	}

	// A widget and the script that drives it.
	static TScript Widget<TWidget, TScript>(string name, GameObject parent = null) where TWidget : Component, new() where TScript : Component, new()
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<TWidget>();
		return go.AddComponent<TScript>();
	}

	static T Body<T>(string name, float x, float y, float z) where T : Component, new()
	{
		GameObject go = Obj(name, null, x, y, z);
		go.AddComponent<Renderer>().material = new Material(name);
		go.AddComponent<Collider>();
		return go.AddComponent<T>();
	}

	static GameObject Prefab(string name, string key)
	{
		GameObject go = Engine.Prefab(name);
		go.AddComponent<Rigidbody>();
		go.AddComponent<Collider>();
		prefabs[key] = go;
		return go;
	}

	static GameObject Effect(string name, float time)
	{
		GameObject go = Engine.Prefab(name);
		go.AddComponent<AutoDestroy>().destTime = time;
		return go;
	}

	static Transform Attack(string name, GameObject bomb, GameObject hitMark, int twice)
	{
		GameObject go = Engine.Prefab(name);
		go.tag = "KyougyoAttack";
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>();
		KyougyoAttack ka = go.AddComponent<KyougyoAttack>();
		ka.bomb_prefab = bomb.transform;
		ka.hit_mark = hitMark.transform;
		ka.texture_01 = new Material("bakurai_01");
		ka.texture_02 = new Material("bakurai_02");
		ka.texture_03 = new Material("bakurai_03");
		ka.texture_04 = new Material("bakurai_04");
		ka.attackTwice = twice;
		return go.transform;
	}

	static void Title()
	{
		Obj("BgmTitle").AddComponent<BgmTitle>();
		GameObject cam = Camera("TitleCamera", 10);
		cam.AddComponent<Rigidbody>().useGravity = false;
		GameObject title = Obj("TitlePanel");
		GameObject shop = Obj("ShopPanel");
		shop.SetActive(false);

		Title_Start start = Button<Title_Start>("Start", title);
		start.titleCamera = cam;
		GameObject auto = Obj("AutoStart");
		auto.AddComponent<AutoStart>();
		auto.SetActive(false);
		activates[start.gameObject] = auto;

		Title_Equip open = Button<Title_Equip>("Equip", title);
		open.refOn = shop;
		open.refOff = title;
		Title_Equip back = Button<Title_Equip>("Back", shop);
		back.refOn = title;
		back.refOff = shop;
		for (int i = 0; i < 24; i++)
		{
			Equip_Button eb = Button<Equip_Button>("Equip" + i, shop);
			eb.bt_number = i;
			eb.bt_name = equipNames[i];
			eb.refSprite = eb.gameObject;
		}
		Equip_Buy buy = Button<Equip_Buy>("Buy", shop);
		buy.refSprite = buy.gameObject;
		Widget<UISprite, BuyTarget>("BuyTarget", shop);
		Widget<UISprite, BuyTargetKakaku>("BuyTargetKakaku", shop);
		Widget<UILabel, Text_Nedan>("Price", shop);
		Widget<UILabel, Text_Score_Title>("Score", shop);

		GameObject motikomi = Obj("Motikomi", title);
		for (int i = 0; i < 3; i++) Widget<UICheckbox, CheckBox_Motikomi>("Motikomi" + i, motikomi).boxNum = i;
		Widget<UIInput, Inputbox_Motikomi>("MotikomiInput", title);
		GameObject renzoku = Obj("Renzoku", title);
		for (int i = 0; i < 2; i++) Widget<UICheckbox, Checkbox_Renzoku>("Renzoku" + i, renzoku).boxNum = i;
		Button<Button_Kaisisindo>("DepthDown", title).increment = -1;
		Button<Button_Kaisisindo>("DepthUp", title).increment = 1;

		GameObject normal = Obj("NormalPanel", title);
		GameObject infinite = Obj("InfinitePanel", title);
		infinite.SetActive(false);
		Futuu_Mugen toInfinite = Button<Futuu_Mugen>("ToInfinite", normal);
		toInfinite.f_or_m = 1;
		toInfinite.refOn = infinite;
		toInfinite.refOff = normal;
		toInfinite.gameObject.AddComponent<ToMugensinButton>().spriteObj = toInfinite.gameObject;
		Futuu_Mugen toNormal = Button<Futuu_Mugen>("ToNormal", infinite);
		toNormal.refOn = normal;
		toNormal.refOff = infinite;
		Widget<UILabel, Text_MugensinMaxRank>("InfiniteBest", infinite);

		GameObject codeInput = Obj("CodeInput", title);
		codeInput.AddComponent<UIInput>();
		DeleteSaveData code = Button<DeleteSaveData>("Code", title);
		code.inputObj = codeInput;
		code.refOff = Obj("CodeHint", title);
		code.refOff.AddComponent<UISprite>().spriteName = "text_code";
		code.refOn = Obj("CodeAccepted", title);
		code.refOn.AddComponent<UISprite>().spriteName = "text_ok";
		code.refOn.SetActive(false);
	}

	static void Play()
	{
		Camera("MainCamera", 10);
		GameObject[] medals = {
			Prefab("Medal S Prefab", "S"), Prefab("Medal G Prefab", "G"), Prefab("Medal P Prefab", "P"),
			Prefab("Medal R Prefab", "R"), Prefab("Medal B Prefab", "B")
		};
		GameObject hitMark = Effect("HitMark", 0.5f);
		GameObject bomb = Effect("Bomb", 1f);
		bomb.AddComponent<Bomb>();
		GameObject star = Effect("Star", 1f);
		GameObject dead = Engine.Prefab("DeadEffect");
		dead.AddComponent<Kyougyo_Dead_Effect>();
		Transform attack = Attack("Bakurai", bomb, hitMark, 0);
		Transform attackBig = Attack("BakuraiBig", bomb, hitMark, 1);
		GameObject[] items = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			items[i] = Prefab("Item" + i, "Item" + i);
			items[i].tag = "Item";
			items[i].AddComponent<Item>();
			items[i].rigidbody.isKinematic = true;
			items[i].rigidbody.useGravity = false;
		}

		GameObject pmObj = Tagged("PlayManager");
		PlayManager pm = pmObj.AddComponent<PlayManager>();
		pm.refGuidance = Widget<UISprite, Text_Guidance>("Guidance").gameObject;
		pm.bombPrefab = bomb;
		pm.item0 = items[0]; pm.item1 = items[1]; pm.item2 = items[2]; pm.item3 = items[3];
		pm.item4 = items[4]; pm.item5 = items[5]; pm.item6 = items[6]; pm.item7 = items[7];
		BonusSpawner bs = pmObj.AddComponent<BonusSpawner>();
		bs.medalS = medals[0].transform;
		bs.medalG = medals[1].transform;
		bs.medalP = medals[2].transform;
		bs.medalR = medals[3].transform;
		bs.medalB = medals[4].transform;
		Obj("DefaultMedal").AddComponent<Default_Medal>().MedalPrefab = medals[0].transform;

		for (int i = 0; i < 8; i++)
		{
			Kyougyo k = Body<Kyougyo>("Kyougyo" + i, 0, -25, -2.5f);
			k.kyougyoRank = i;
			k.refObj = pmObj;
			k.attackPrefab = attack;
			k.attackPrefabBig = attackBig;
			k.hit_mark = hitMark.transform;
			k.dead_effect = dead.transform;
			k.gameObject.AddComponent<Kyougyo_Image>();

			Fish f = Body<Fish>("Fish" + i, 0, -30, -1.5f);
			f.fishRank = i;
			f.star_prefab = star.transform;
			f.gameObject.AddComponent<Rigidbody>().useGravity = false;
			Fish_Image fi = f.gameObject.AddComponent<Fish_Image>();
			fi.mat_normal = f.renderer.material;
			fi.mat_touki = new Material("fish_touki" + i);
		}
		for (int i = 0; i < 3; i++)
		{
			Bubble_Image bi = Body<Bubble_Image>("Bubble" + i, 0, -7.5f, -1.5f);
			bi.gameObject.AddComponent<Bubble>();
			bi.refObj = bi.gameObject;
			bi.mat1 = bi.renderer.material;
			bi.mat2 = new Material("bubble_hit");
		}
		Body<Get_Point>("Pocket", 0, -9, 2);
		Body<Remover>("Remover", 0, -20, 0);
		GameObject pusher = Obj("Pusher", null, 0, -4.5f, 4);
		pusher.AddComponent<Rigidbody>().isKinematic = true;
		pusher.AddComponent<Pusher>();
		for (int i = 0; i < 2; i++)
		{
			Piston piston = Obj("Piston" + i, null, i * 14 - 7, -3, 3).AddComponent<Piston>();
			piston.LR = i * 2;
			piston.dir = 1 - i * 2;
			Obj("Windmill" + i, null, i * 10 - 5, 1, 3).AddComponent<Windmill>().lr = i;
			Obj("Nidan" + i, null, 0, i - 2, 4).AddComponent<Nidan>().nidanNumber = i;
			Bouheki wall = Obj("Bouheki" + i, null, i * 16 - 8, -5, 4).AddComponent<Bouheki>();
			wall.bouhekiNum = i + 1;
			wall.deruZ = 1;
		}
		Ginnu ginnu = Obj("Ginnu").AddComponent<Ginnu>();
		ginnu.medalS = medals[0].transform;
		ginnu.medalG = medals[1].transform;
		Back_Wall wallpaper = Obj("BackWall", null, 0, 0, 10).AddComponent<Back_Wall>();
		wallpaper.gameObject.AddComponent<Renderer>();
		wallpaper.mat1 = new Material("back_01"); wallpaper.mat2 = new Material("back_02");
		wallpaper.mat3 = new Material("back_03"); wallpaper.mat4 = new Material("back_04");
		wallpaper.mat5 = new Material("back_05"); wallpaper.mat6 = new Material("back_06");
		wallpaper.mat7 = new Material("back_07"); wallpaper.mat8 = new Material("back_08");
		wallpaper.mat9 = new Material("back_09"); wallpaper.matMugen = new Material("back_mugen");
		wallpaper.renderer.material = wallpaper.mat1;
		Widget<Renderer, Back_Scroll>("BackScroll").renderer.material = new Material("back_scroll");
		GameObject drop = Obj("DropArea", null, 0, 0, -5);
		drop.transform.localScale = new Vector3(16, 16, 1);
		drop.AddComponent<Collider>();
		drop.AddComponent<Drop_Medal>().medalS = medals[0].transform;
		Obj("TouchToMouse").AddComponent<TouchToMouse>();

		Widget<UILabel, Text_Score>("Score");
		Widget<UILabel, Text_Remain>("Remain");
		Gauge<Progress_Oxygen>("Oxygen").refFore = Bar("OxygenBar");
		Gauge<Progress_Kyougyo>("KyougyoGauge").refFore = Bar("KyougyoBar");
		Gauge<Progress_Kyuu>("KyuuGauge").refFore = Bar("KyuuBar");
		Button_Fujou fujou = Button<Button_Fujou>("Fujou", null);
		fujou.refSprite = fujou.gameObject;
		Button_Kyuu kyuu = Button<Button_Kyuu>("Kyuu", null);
		kyuu.refSprite = kyuu.gameObject;
		Button_Sansokan sansokan = Button<Button_Sansokan>("Sansokan", null);
		sansokan.refSprite = sansokan.gameObject;
		for (int i = 0; i < 8; i++)
		{
			ItemGage gage = Gauge<ItemGage>("ItemGage" + i);
			gage.gameObject.AddComponent<UIAnchor>();
			gage.itemNumber = i;
			gage.objSprite = Bar("ItemIcon" + i);
		}
		Widget<UISprite, MugensinEquip>("MugensinEquip");
		Widget<UILabel, Text_MugenSindo>("MugenSindo");
		Widget<UISprite, Text_Kaisoumei>("Kaisoumei");
		Widget<UILabel, Text_Staffroll>("Staffroll").gameObject.AddComponent<UIAnchor>();
	}

	static T Gauge<T>(string name) where T : Component, new()
	{
		GameObject go = Obj(name);
		go.AddComponent<UISlider>();
		return go.AddComponent<T>();
	}

	static GameObject Bar(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<UISprite>();
		return go;
	}

	// NGUI's example pieces: a database, a character with equipment and attachment points, item
	// slots, a viewport camera and a tiled sprite.
	static void Inventory()
	{
		GameObject cam = Camera("UICamera", 10);
		InvDatabase db = Obj("Database").AddComponent<InvDatabase>();
		string[] names = { "Sword", "Shield", "Helmet", "Boots" };
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head, InvBaseItem.Slot.Boots };
		for (int i = 0; i < names.Length; i++)
			db.items.Add(new InvBaseItem { id = i, name = names[i], slot = slots[i], minItemLevel = 1, maxItemLevel = 10, attachment = Engine.Prefab(names[i] + "Model") });

		GameObject hero = Obj("Character");
		InvEquipment equipment = hero.AddComponent<InvEquipment>();
		hero.AddComponent<EquipItems>().itemIDs = new[] { 0, 1 };
		UIItemStorage storage = Obj("Storage").AddComponent<UIItemStorage>();
		Button<EquipRandomItem>("RandomItem", null).equipment = equipment;
		foreach (InvBaseItem.Slot slot in slots)
		{
			Obj(slot + "Point", hero).AddComponent<InvAttachmentPoint>().slot = slot;
			UIEquipmentSlot es = Widget<UILabel, UIEquipmentSlot>(slot + "Slot");
			es.equipment = equipment;
			es.slot = slot;
		}
		for (int i = 0; i < 3; i++)
		{
			UIStorageSlot ss = Widget<UILabel, UIStorageSlot>("Storage" + i);
			ss.storage = storage;
			ss.slot = i;
		}
		UIViewport viewport = Obj("ViewCamera").AddComponent<UIViewport>();
		viewport.gameObject.AddComponent<Camera>();
		viewport.sourceCamera = cam.GetComponent<Camera>();
		viewport.topLeft = Obj("TopLeft", null, -3, 2, 0).transform;
		viewport.bottomRight = Obj("BottomRight", null, 3, -2, 0).transform;
		Obj("Tiled").AddComponent<UITiledSprite>().spriteName = "tile";
	}
}
