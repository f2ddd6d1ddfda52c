// Scene builders for the menu side: MainScene (the first scene, whose scripts start the game), the
// loading scene that SceneManager.ChangeScene goes through, and LevelScene (the map and its HUD).
// Each makes the root objects with the scripts the code expects there and the serialized arrays
// and script-carrying prefabs they index; other serialized fields are filled with placeholders.
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void RegisterMenu()
	{
		Engine.RegisterScene("MainScene", BuildMainScene);
		Engine.RegisterScene(SceneManager.LoadingSceneName, BuildLoadingScene);
		Engine.RegisterScene("LevelScene", BuildLevelScene);
	}

	// Private [SerializeField] fields, as the inspector sets them.
	static void SetField(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	static GameControllerStart AddGameControllerStart()
	{
		GameControllerStart start = Root("GameControllerStart").AddComponent<GameControllerStart>();
		start.lLanguage = Engine.Assets<TMPro.TMP_FontAsset>("LanguageFont", 7);
		return start;
	}

	static void BuildMainScene()
	{
		SceneCamera(6.4f);
		AddGameControllerStart();
		Root("InitGame").AddComponent<InitGame>();

		GameController gc = Root("GameController").AddComponent<GameController>();
		gc.CandySprite = Engine.Assets<Sprite>("CandySprite", 60);
		gc.CellSprite = Engine.Assets<Sprite>("CellSprite", 10);
		gc.TopSprite = Engine.Assets<Sprite>("TopSprite", 30);
		gc.BarrierSprite = Engine.Assets<Sprite>("BarrierSprite", 30);
		gc.IceSprite = Engine.Assets<Sprite>("IceSprite", 10);
		gc.Skill_H = Engine.Assets<Sprite>("Skill_H", 6);
		gc.Skill_V = Engine.Assets<Sprite>("Skill_V", 6);
		gc.Skill_L = Engine.Assets<Sprite>("Skill_L", 6);
		gc.Skill_T = Engine.Assets<Sprite>("Skill_T", 6);
		gc.Skill_SL = Engine.Assets<Sprite>("Skill_SL", 1);
		gc.Skill_ST = Engine.Assets<Sprite>("Skill_ST", 1);
		gc.IceSpriteSkill2 = Engine.Assets<Sprite>("IceSpriteSkill2", 12);
		gc.lNumber = Engine.Assets<Sprite>("lNumber", 10);
		gc.MapBtnType1 = Engine.Assets<Sprite>("MapBtnType1_", 9);
		gc.MapBtnType2 = Engine.Assets<Sprite>("MapBtnType2_", 9);
		gc.LanguageFonts = Engine.Assets<Font>("LanguageFonts", 2);
		gc.lFontObj = new GameObject[0];
		GameObject toast = Engine.Prefab("ShortMessage");
		toast.AddComponent<ShortMessage>();
		gc.ShortMessageCanvasObj = toast;
		GameObject payLoading = Engine.Prefab("PayLoading");
		payLoading.AddComponent<PayLoading>();
		gc.PayLoadingCanvasObj = payLoading;

		MusicController music = Root("MusicController").AddComponent<MusicController>();
		music.MusicClips = Engine.Assets<AudioClip>("MusicClip", 8);
		Root("SoundController").AddComponent<SoundController>();

		GameObject loading = Root("LoadingSceneUI");
		Child(loading, "Loading_img");
		GameObject loadingText = Child(loading, "LOADINGTEXT");
		LoadingSceneUI loadingUI = loading.AddComponent<LoadingSceneUI>();
		loadingUI.LOADINGTEXT = loadingText.AddComponent<Text>();
		loadingUI.isForEver = true;
		loadingUI.LLoadingImg = Engine.Assets<Sprite>("LoadingImg", 5);

		PanelPrefabs();
		ShopPrefabs();
		Root("GameActivity").AddComponent<GameActivity>();
		Root("GamePush").AddComponent<GamePush>();
		Root("AdManager").AddComponent<AdManager>();
		Root("GoogleAndroidCall").AddComponent<GoogleAndroidCall>();
		Root("LorroFenAD").AddComponent<LorroFenAD>();
		Root("FaceBookApi").AddComponent<FaceBookApi>();
		Root("FireBase").AddComponent<FireBase>();
		SocialPrefabs();

		Root("MainScene").AddComponent<MainScene>();
		GameObject login = Root("LoginAni");
		Child(login, "logo");
		LoginAni ani = login.AddComponent<LoginAni>();
		ani.LSpriteImg = Engine.Assets<Sprite>("LoginImg", 2);
	}

	static void BuildLoadingScene()
	{
		SceneCamera(6.4f);
		LoadingScene scene = Root("LoadingScene").AddComponent<LoadingScene>();
		scene.LLoadingImg = Engine.Assets<Sprite>("LoadingImg", 5);
	}

	static void BuildLevelScene()
	{
		SceneCamera(6.4f);
		AddGameControllerStart();

		LevelSceneUI hud = Root("LevelSceneUI").AddComponent<LevelSceneUI>();
		hud.lPowerAndMoney = Engine.Assets<Sprite>("PowerAndMoney", 10);
		hud.SetBtnSprite = Engine.Assets<Sprite>("SetBtnSprite", 2);
		// The top bar's tap targets (LevelSceneUI.Update): lives on the left, the China shop on the China coin
		// in the middle (hidden with it outside China), coins on the right.
		hud.addChinaGB = Child(hud.gameObject, "addChinaGB");
		string[] taps = { "Left", "Center", "Right" };
		for (int i = 0; i < taps.Length; i++)
		{
			GameObject tap = Child(i == 1 ? hud.addChinaGB : hud.gameObject, taps[i]);
			tap.transform.position = new Vector3(2.4f * (i - 1), 5.9f, 0);
			tap.AddComponent<BoxCollider2D>().size = new Vector2(2f, 0.8f);
		}

		// A map button: MapBtn with its level number and six star images (0-2 earned, 3-5 frames); the Button selects the level.
		GameObject btn = Engine.Prefab("MapBtn");
		btn.AddComponent<Image>();
		Button button = btn.AddComponent<Button>();
		MapBtn mapBtn = btn.AddComponent<MapBtn>();
		button.onClick.AddListener(mapBtn.SelectLevel);
		mapBtn.levelText = Child(btn, "levelText").AddComponent<Text>();
		mapBtn.starLv = Components<Image>(btn, "star", 6);
		foreach (Image star in mapBtn.starLv) star.enabled = false;

		// A map page: background image and its ten buttons.
		GameObject cell = Engine.Prefab("MapCell");
		cell.AddComponent<RectTransform>();
		cell.AddComponent<Image>();
		MapCell mapCell = cell.AddComponent<MapCell>();
		mapCell.BtnObj = btn;
		mapCell.MapBtnParObj = Engine.Prefab("MapBtnPar");

		GameObject map = Root("MapController");
		GameObject scrollObj = Child(map, "scroll");
		ScrollRect scrollRect = scrollObj.AddComponent<ScrollRect>();
		scrollRect.content = Child(scrollObj, "Content").AddComponent<RectTransform>();
		scrollRect.horizontal = false;
		ScrollLoopController scroll = scrollObj.AddComponent<ScrollLoopController>();
		SetField(scroll, "scrollRect", scrollRect);
		SetField(scroll, "cellPrefab", mapCell);
		scroll.CellSize = new Vector2(720, 1280);
		MapController controller = map.AddComponent<MapController>();
		controller.scroll = scroll;
		controller.MapScrollView = scrollRect.content.gameObject;
		// The player's marker on the map shows the player's picture (peopleScript).
		GameObject people = Child(map, "PeopleObjIcon");
		people.AddComponent<Image>();
		people.AddComponent<peopleScript>();
		controller.PeopleObjIcon = people;
	}
}
