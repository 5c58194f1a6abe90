// The scene the game's scripts look up, built in code with the game's own classes (the host's part;
// art is blank). Call Host.Reset() before each Build().
using System.Collections.Generic;
using UnityEngine;

public static class Scene
{
	public static readonly List<GameObject> roots = new List<GameObject>(); // the scene's root objects, active or not

	// A root name, then child names as Transform.Find takes them, e.g. "Entry/BTN_Play/BTNH_Play".
	public static Transform Find(string path)
	{
		string[] names = path.Split('/');
		GameObject root = roots.Find(r => r.name == names[0]);
		Transform t = root == null ? null : root.transform;
		for (int i = 1; t != null && i < names.Length; i++) t = t.Find(names[i]);
		return t;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform; else roots.Add(go);
		go.transform.localPosition = new Vector3(x, y, z);
		if (tag != null) go.tag = tag;
		return go;
	}

	// A menu piece that the menu scripts slide from its authored place.
	static GameObject Btn(string name, GameObject parent, float x, float y, float z = 0.45f)
	{
		var go = Make(name, parent, x, y, z);
		go.AddComponent<getStartPos>();
		return go;
	}

	// The pressable child of a menu piece: its script, a collider and a renderer for colour tweens.
	static T Click<T>(string name, GameObject parent) where T : Component
	{
		var go = Make(name, parent);
		go.AddComponent<BoxCollider>();
		Rend(go);
		return go.AddComponent<T>();
	}

	static MeshRenderer Rend(GameObject go, int count = 1)
	{
		var r = go.AddComponent<MeshRenderer>();
		var m = new Material[count];
		for (int i = 0; i < count; i++) m[i] = new Material();
		r.materials = m;
		return r;
	}

	static TextMesh Text(string name, GameObject parent, string text = "", float x = 0, float y = 0)
	{
		var t = Make(name, parent, x, y).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	static void Box(GameObject go, Vector3 center, Vector3 size, bool trigger = false)
	{
		var c = go.AddComponent<BoxCollider>();
		c.center = center;
		c.size = size;
		c.isTrigger = trigger;
	}

	static AudioClip Clip(string name)
	{
		var c = new AudioClip();
		c.name = name;
		return c;
	}

	static AudioClip[] Clips(string name, int count)
	{
		var c = new AudioClip[count];
		for (int i = 0; i < count; i++) c[i] = Clip(name + i);
		return c;
	}

	static void Audio(GameObject go, string clip = null)
	{
		var a = go.AddComponent<AudioSource>();
		if (clip != null) a.clip = Clip(clip);
	}

	static Texture2D Tex(string name)
	{
		var t = new Texture2D(4, 4);
		t.name = name;
		return t;
	}

	static GameObject Asset(GameObject go, string path = null)
	{
		roots.Remove(go);
		Host.Asset(go, path);
		return go;
	}

	static FbFriendBox FriendBox(string name, GameObject parent, int row, string tag)
	{
		var box = Make(name, parent, 7, -0.78f - 1.34f * row, 0.45f, tag);
		Rend(Make("background", box)); // child 0
		Text("nameText", box);
		Text("scoreText", box);
		Text("No", box);
		Rend(Make("profilPic", box));
		Make("PicBox", box);
		return box.AddComponent<FbFriendBox>();
	}

	// Stand geometry (world = local, the stand sits at the origin). Items appear at GamePlay.spawnPosition
	// (x -4.6) and move toward -x. A meat is 6 slices of 0.4 on top of its own 2.4-long collider, so the
	// next item (made when the last one's front reaches CreateMeat) starts 1 unit behind it; the knife
	// ray goes straight down at x -11; CheckBox comes when the meat's last slice has passed the knife.
	const float Y = -1.5f, Z = -5.12f, Knife = -11f;
	static float restX = 10; // resting items wait off the stand, right of the spawn point

	static GameObject StandItem(string name, GameObject stand, string tag = null)
	{
		restX += 3;
		return Make(name, stand, restX, Y, Z, tag);
	}

	static List<GameObject> Meats(string name, GameObject stand, string tag, int count)
	{
		var list = new List<GameObject>();
		for (int k = 0; k < count; k++)
		{
			var m = StandItem(name + k, stand, tag);
			Box(m, new Vector3(0, -0.3f, 0), new Vector3(2.4f, 0.2f, 0.6f)); // below the slices
			if (tag == "meat")
			{
				var board = Make("board", m, 0, 0.6f);
				board.transform.localEulerAngles = new Vector3(0, -180, 0); // count face out, as Meat.Restart leaves it
				Rend(board, 3).materials[0].mainTexture = Tex("new-atlas");
				for (int i = 0; i < 6; i++)
					Box(Make("slice", m, -1f + 0.4f * i, 0, 0, "slice"), Vector3.zero, new Vector3(0.4f, 0.3f, 0.6f));
			}
			m.AddComponent<Meat>();
			list.Add(m);
		}
		return list;
	}

	static void Zone(string tag, GameObject stand, float x)
	{
		Box(Make(tag, stand, x, Y, -5f, tag), Vector3.zero, new Vector3(0.5f, 4, 3), true);
	}

	public static void Build()
	{
		roots.Clear();
		restX = 10;

		// SOUNDS and Settings come first, so their Start (the language file, settingsStatus) runs before
		// Languages.Start and the Facebook init callback read the texts.
		var sounds = Make("SOUNDS");
		Audio(sounds);
		var sound = sounds.AddComponent<GameSound>();
		sound.buttonClip = Clip("button");
		sound.menuComeClip = Clip("menu-come");
		sound.menuGoClip = Clip("menu-go");
		sound.slideMenuClip = Clip("slide-menu");
		var xml = sounds.AddComponent<ReadXML>();

		var settings = Make("Settings");
		settings.AddComponent<SettingsMenu>();
		var disconnect = Click<FacebookLogOut>("BTNH_Disconnect", Btn("BTN_Disconnect", settings, 0, 0.6f));
		xml.fbLogOut = Text("text", disconnect.gameObject);
		Btn("speech-bubble", settings, 0, 2.5f);
		Click<back>("BTNH_Back", Btn("BTN_Back", settings, -1.2f, -2.4f));
		xml.privacy = Text("text", Click<Policy>("BTNH_Policy", Btn("BTN_Policy", settings, 1.2f, -2.4f)).gameObject);
		Btn("BTN_Music ONOF", settings, -0.6f, -0.6f);
		Btn("BTN_Sound", settings, 0.6f, -0.6f);
		xml.language = Text("text", Click<LanguageButton>("BTNH_Languages", Btn("BTN_Languages", settings, 0, -1.5f)).gameObject);
		var languages = new Languages[2];
		string[] tags = { "Turkish", "English" };
		for (int i = 0; i < 2; i++)
		{
			var choice = Btn(tags[i], settings, 0, -0.3f - 0.6f * i, 1.2f); // hidden behind until LanguageCome
			languages[i] = Click<Languages>("BTNH_" + tags[i], choice);
			languages[i].gameObject.tag = tags[i];
			languages[i]._lng = Text("text", choice);
			languages[i].agreeSprite = Make("agree", choice, 1, 0);
		}
		languages[0]._otherLanguage = languages[1];
		languages[1]._otherLanguage = languages[0];
		xml.turkceText = languages[0]._lng;
		xml.englishText = languages[1]._lng;

		// The stand's people and texts.
		var worker = Make("worker");
		var workerAnim = worker.AddComponent<Animator>();
		Audio(worker);
		var game = worker.AddComponent<GamePlay>();
		Host.AddAnimationEvent(workerAnim, "cut", "AnimEvet", 0.2f);
		var boss = Make("Boss");
		boss.AddComponent<Animator>();
		Audio(boss, "fired");
		Text("score", null, "000000");
		Text("GoldScore", null, "0000");
		Make("GetReady", null, 5, 1.55f, -0.26f);
		Audio(Make("Golds"), "gold");

		game.bossMountMat = new Material();
		game.bossMountAngry = Tex("boss-angry");
		game.bossMountBegin = Tex("boss-begin");
		game.customerMat = new Material();
		game.customerTextures = new Texture[] { Tex("customer0"), Tex("customer1"), Tex("customer2") };
		var customer = Make("Customer");
		customer.AddComponent<MeshRenderer>().material = game.customerMat;
		game.customerPrefab = Asset(customer);
		game.BeefSounds = Clips("beef", 4);
		game.FishSounds = Clips("fish", 4);
		game.BiftekSounds = Clips("biftek", 4);
		game.EmptyKnifeSound = Clips("empty-knife", 4);

		// The stand: pools, zones and the knife's ray.
		var stand = Make("stand");
		game.Beef = Meats("Beef", stand, "meat", 6);
		game.Fish = Meats("Fish", stand, "meat", 6);
		game.Biftek = Meats("Biftek", stand, "meat", 6);
		game.EmptyMeat = Meats("EmptyMeat", stand, "EmptyMeat", 6);
		for (int i = 0; i < 3; i++)
		{
			var box = StandItem("SpeedBox" + i, stand);
			Box(box, new Vector3(0, 0, 0.8f), new Vector3(0.5f, 0.5f, 0.5f)); // beside the knife's ray
			game.SpeedBox.Add(box);
			box.AddComponent<SpeedBox>();
		}
		for (int i = 0; i < 2; i++) // warning signs start from where they rest: the spawn point, beside the ray
		{
			var sign = Make("Unlem" + i, stand, GamePlay.spawnPosition.x, Y, -4.3f);
			Box(sign, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f));
			game.Unlem.Add(sign);
			sign.AddComponent<Unlem>();
		}
		for (int i = 0; i < 3; i++)
		{
			var gold = Make("Gold" + i, stand, -12 - 0.6f * i, -1, -6);
			Make("coin", gold);
			game.Golds.Add(gold);
			gold.AddComponent<Golds>();
		}
		Zone("CreateMeat", stand, -9.45f); // front edge at -9.2
		Zone("CheckBox", stand, -14.05f);  // front edge at -13.8 = knife - 2.4 - 0.4
		Zone("DeleteBox", stand, -14.55f);
		game.rayOrigin = Make("rayOrigin", stand, Knife, 0, Z);
		game.rayDirection = Make("rayDirection", stand, Knife, -3, Z);

		var slide = Make("SlideMenu", null, 0, 0, 1);
		slide.AddComponent<SlideMenu>();
		for (int i = 0; i < 16; i++) Rend(Make("piece" + i, slide, 0, 4 - 0.5f * i, 0, "SlideMenuItems"));

		// Entry menu.
		var entry = Make("Entry");
		entry.AddComponent<Entry>();
		var golds = Btn("GOLDS", entry, 0, 0, 1.2f);
		for (int i = 0; i < 10; i++)
		{
			var gold = Make("gold" + i, golds, -0.9f + 0.2f * i, 0, 0, "giftGolds");
			gold.transform.localScale = new Vector3(2, 0.7f, 0.7f);
			gold.AddComponent<Golds>();
		}
		Btn("BTN_Gold Box", entry, 0, 0, 1.5f);
		var bubble = Make("speech", Btn("speech-bubble", entry, 0, 2.5f));
		bubble.AddComponent<speech_bubble>();
		xml.giftGold = Text("GoldText", bubble);
		xml.giftEarnedGold = Text("EarnedGoldText", bubble);
		Make("fired_text_plane", bubble);
		var play = Btn("BTN_Play", entry, 0, 0);
		Click<Play>("BTNH_Play", play);
		xml.comingSoon = Text("comingSoon", play); // on the back face, shown by the flip
		Click<Char_Button>("BTNH_Char", Btn("BTN_Char", entry, -1.2f, -1.2f));
		Click<Settings>("BTNH_Settings", Btn("BTN_Settings", entry, 1.2f, -1.2f));
		var facebookButton = Click<FacebookBTN>("BTNH_Facebook", Btn("BTN_Facebook", entry, 0, -2.4f));
		var infoButton = Click<info>("BTNH_Info", Btn("BTN_Info", entry, -1.2f, -3.4f));
		var gift = Click<giftButton>("BTNH_Gift", Btn("BTN_Gift", entry, 1.2f, -3.4f));
		Text("giftTime", gift.gameObject);
		Make("plane_gold", gift.gameObject);
		gift.spechhh = bubble;

		// Credits, scrolled by info.
		var credits = Make("Info", null, 0, 0, 0.3f);
		infoButton.bubble = Btn("bubble", credits, 0, 2.5f, 0);
		infoButton.texts = Btn("texts", credits, 0, -8, 0);
		xml.infoTopic = infoButton.topic = Text("topic", infoButton.texts, "", -1);
		xml.infoNames = infoButton.names = Text("names", infoButton.texts, "", 1);
		Click<infoBack>("infoBack", credits).transform.localPosition = new Vector3(-2, 4, 0);

		// End-of-round menu.
		var end = Make("EndGame");
		var endGame = end.AddComponent<EndGame>();
		game.endGame = end;
		Click<BackEntry>("BTNH_Back", Btn("BTN_Back", end, -1.2f, -1.2f));
		var scores = Make("speechH-bubble", Btn("speech-bubble", end, 0, 2.5f));
		endGame.firedText = Make("fired_text", scores);
		endGame.recordAndScores = Make("recordAndScores", scores);
		var best = Text("bestScore", endGame.recordAndScores, "", 0, 0.3f);
		endGame.bestScore = best.gameObject;
		endGame.myScore = Text("myScore", endGame.recordAndScores, "", 0, -0.3f).gameObject;
		xml.endGameRecourd = best;
		Click<RestartButton>("BTNH_Replay", Btn("BTN_Replay", end, 0, 0));
		var topScore = Click<ListScore>("BTNH_TopScore", Btn("BTN_TopScore", end, 1.2f, -1.2f));
		topScore._endGameToList = topScore.gameObject.AddComponent<EndGameToList>();
		Click<Share>("BTNH_Share", Btn("BTN_Share", end, 0, -2.4f)); // child 0, its renderer hidden while sharing
		Make("shareImage", end, 0, 0, -1, "shareImage");
		xml.fbShare = Make("faceIcon", end, 0, -3.4f, 0, "faceIcon").AddComponent<TextMesh>();

		// Pop-up and rankings.
		var gui = Make("GUI");
		var popUp = Make("PopUp", gui);
		popUp.AddComponent<PopUp>();
		Click<AgreeBtninPopUp>("BTNH_Agree", Make("BTN_Agree", popUp, 1, -1, 0.5f));
		Click<BackBtninPopUp>("BTNH_Back", Make("BTN_Back", popUp, -1, -1, 0.5f));
		xml.popUpText = Text("popUpText", Make("BTN_AreYouSure", popUp, 0, 0.5f, 0.5f));

		var list = Make("FriendList", gui);
		var listBack = Click<ListBack>("BTNH_Back", Make("Back", list, 7, -3, 0.45f));
		var fbList = Make("FbList", list, 6, 1.2f, 0.45f);
		var friendList = fbList.AddComponent<FaceFriendList>();
		var fbListButton = Click<FacebookListButton>("BTNH_FbList", fbList); // child 0
		var globalList = Btn("GlobalList", list, 8, 1.2f);
		var allPlayers = globalList.AddComponent<AllPlayerList>();
		var globalListButton = Click<GlobalListButton>("BTNH_GlobalList", globalList); // child 0
		Make("speech-bubble", list, 7, 2.5f, 0.45f);
		for (int i = 0; i < 5; i++) FriendBox("FriendBox" + i, list, i, "FriendBox");
		for (int i = 1; i <= 11; i++) FriendBox("GlobalBox" + i, list, i - 1, null);
		Asset(FriendBox("FriendBox", null, 0, "FriendBox").gameObject, "FriendBox");

		listBack._fbFriendList = fbListButton._fbFriendList = globalListButton._fbFriendList = friendList;
		topScore._fbFriendList = facebookButton._fbFriendList = allPlayers._fbFriendList = friendList;
		listBack._globalPlayers = fbListButton._globalList = globalListButton._globalList = allPlayers;

		var camera = Make("projected-scene-camera", null, 0, 0, -10, "MainCamera");
		camera.AddComponent<Camera>();
		var facebook = camera.AddComponent<fb>();
		facebook.allPlayerList = allPlayers;
		facebook.fb_Script = facebook.fb_btn = facebookButton;
		facebook._readXml = xml;

		Make("Escape").AddComponent<Escape>();
		Make("FiredAds").AddComponent<FiredAds>();
		var pause = Make("ExitBtn", null, 2.5f, 4);
		pause.AddComponent<BoxCollider>();
		pause.AddComponent<ExitBtn>();
	}
}
