// GameScene: the board. Builds the root objects with the scripts the game code expects there
// (survey/jobs.md §1.2), the camera, the script-carrying prefabs and the serialized arrays the
// board indexes (survey/data.md §3.2). Everything else is filled with placeholders by the engine.
using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void RegisterGame()
    {
        Engine.RegisterScene("GameScene", BuildGameScene);
    }

    // A child of a placeholder prefab: itself a placeholder, so the components code asks it for are there.
    static GameObject GamePart(GameObject prefab, string name)
    {
        return prefab.transform.Find(name).gameObject;
    }

    // A placeholder child that starts hidden.
    static GameObject GameHidden(GameObject parent, string name)
    {
        GameObject go = Engine.Placeholders(name, 1, parent.transform)[0];
        go.name = name;
        go.SetActive(false);
        return go;
    }

    // Candy prefab: CandyObj + a 0.76 u collider on the root, the "render" child with
    // SpriteRenderer + CandyObjAnim, and the children CandyObj switches on and off.
    static GameObject GameCandyPrefab()
    {
        GameObject p = Engine.Prefab("CandyObj");
        CandyObj candy = p.AddComponent<CandyObj>();
        BoxCollider2D box = p.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.76f, 0.76f);
        GameObject render = GamePart(p, "render");
        render.AddComponent<SpriteRenderer>();
        CandyObjAnim anim = render.AddComponent<CandyObjAnim>();
        anim.candyStyle = CandyStyle.Hard;
        anim.animationStyle = AnimationStyle.CandyCrash;
        anim.candyObjScript = candy;
        candy.render = render;
        candy.candyObjAnim = anim;
        candy.Tips = GamePart(p, "Tips");
        candy.CellTips = GamePart(p, "CellTips");
        candy.CandyBombObj = GamePart(p, "CandyBombObj");
        candy.CandyBombObj.AddComponent<CandyBomb>();
        candy.DesNumber = GamePart(p, "DesNumber");
        candy.DesNumber.SetActive(false);
        // Pieces the candy instantiates for itself: prefabs, not children.
        anim.LinePrefab = Engine.Prefab("LinePrefab");
        candy.Jellymove = Engine.Prefab("Jellymove");
        candy.candGuns = Engine.Prefab("candGuns");
        candy.par_candGuns = Engine.Prefab("par_candGuns");
        candy.ejectorGuns = Engine.Prefab("ejectorGuns");
        candy.par_ejectorGuns = Engine.Prefab("par_ejectorGuns");
        GameObject ball = GamePart(p, "skill_ballObj");
        skill_ball sb = ball.AddComponent<skill_ball>();
        sb.ball = GamePart(ball, "ball");
        sb.di = GamePart(ball, "di");
        sb.lball = Engine.Assets<Sprite>("SkillBall", 6);
        sb.ldi = Engine.Assets<Sprite>("SkillBallDi", 6);
        sb.Lpt_paopao = Engine.Assets<Texture>("SkillBallPaopao", 6);
        candy.skill_ballObj = ball;
        return p;
    }

    static GameObject GameSpritePrefab<T>(string name) where T : Component
    {
        GameObject p = Engine.Prefab(name);
        p.AddComponent<SpriteRenderer>();
        p.AddComponent<T>();
        return p;
    }

    static GameObject GameCellPrefab()
    {
        GameObject p = Engine.Prefab("CellObj");
        CellObj cell = p.AddComponent<CellObj>();
        cell.render = GamePart(p, "render");
        return p;
    }

    static GameObject GameTopPrefab()
    {
        GameObject p = Engine.Prefab("TopObj");
        p.AddComponent<SpriteRenderer>();
        p.AddComponent<Top>();
        p.AddComponent<TopObj>();
        return p;
    }

    static GameObject GameBeltPrefab()
    {
        GameObject p = Engine.Prefab("BeltObj");
        p.AddComponent<SpriteRenderer>();
        p.AddComponent<Animator>();
        p.AddComponent<BeltObj>();
        return p;
    }

    // A target animal (PassLevel.RoleSprite / RoleBossSprite): Sprite_cow with its dish (Box) and
    // speech bubble (Bubble) prefabs.
    static GameObject GameRolePrefab(string name)
    {
        GameObject p = Engine.Prefab(name);
        Sprite_cow cow = p.AddComponent<Sprite_cow>();
        // Eating takes the dish away at the event "dish"; taking it up at the event "get".
        Spine.Unity.SkeletonDataAsset data = SkeletonData("eat", 1f, 0.5f, "dish");
        data.AddAnimation("get", 1f, (0.5f, "get"));
        p.AddComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset = data;
        cow.box = Engine.Prefab(name + "Box");
        cow.box.AddComponent<Box>();
        cow.bubble = Engine.Prefab(name + "Bubble");
        cow.bubble.AddComponent<Bubble>();
        return p;
    }

    static GameObject[] GameRolePrefabs(string prefix, int count)
    {
        GameObject[] roles = new GameObject[count];
        for (int i = 0; i < count; i++) roles[i] = GameRolePrefab(prefix + i);
        return roles;
    }

    // Prefabs of the windows and pieces the GameScene scripts open, with the arrays they index.
    static void GamePrefabs()
    {
        GameObject panel = Engine.Prefab("GamePanelUI");
        GamePanelUI gp = panel.AddComponent<GamePanelUI>();
        gp.SkillSp = Engine.Assets<Sprite>("SkillSp", 5);
        gp.LMove_Num = Engine.Assets<Sprite>("MoveNum", 10);
        gp.LSprite_Num = Engine.Assets<Sprite>("SpriteNum", 10);
        gp.Gskill_spoon = GameSkillNumber(panel, "Gskill_spoon", 1);
        gp.Gskill_dropper = GameSkillNumber(panel, "Gskill_dropper", 2);
        gp.Gskill_brush = GameSkillNumber(panel, "Gskill_brush", 3);
        gp.Gskill_xipai = GameSkillNumber(panel, "Gskill_xipai", 4);
        gp.Gskill_cream = GameSkillNumber(panel, "Gskill_cream", 5);
        gp.fx_prop = Engine.Prefab("fx_prop");
        gp.fx_prop.AddComponent<fx_prop_rotation>();
    }

    // The count badge over a booster button (SkilliNumber type 1-5: spoon, dropper, brush, xipai, cream).
    static GameObject GameSkillNumber(GameObject panel, string name, int type)
    {
        GameObject g = Child(panel, name);
        g.AddComponent<Image>();
        Child(g, "iImage").AddComponent<Image>();
        g.AddComponent<SkilliNumber>().type = type;
        return g;
    }

    static void BuildGameScene()
    {
        GamePrefabs();

        // Camera: orthographic, centred on the board (Resolution puts the grid's middle column at
        // x 3.04 and sets the size for the screen).
        Camera camera = SceneCamera(6f);
        camera.transform.position = new Vector3(3.04f, 0f, -10f);

        // The grid root (Resolution places it) and its layers, back to front.
        GameObject grib = Root("Grib");
        grib.AddComponent<Resolution>();
        GameObject cellParent = Child(grib, "CellParent");
        GameObject iceParent = Child(grib, "IceParent");
        GameObject barrierParent = Child(grib, "BarrierParent");
        GameObject beltParent = Child(grib, "BeltParent");
        GameObject candyParent = Child(grib, "CandyParent");
        GameObject topParent = Child(grib, "TopParent");
        GameObject cornerParent = Child(grib, "CornerParent");
        GameObject particleParent = Child(grib, "ParticleParent");
        GameObject guideParent = Child(grib, "GuideParent");
        Root("TopParent1");

        AddGameControllerStart();

        GameObject game = Root("GameLogic");
        GameLogic logic = game.AddComponent<GameLogic>();
        logic.mainCameraS = camera;

        GribSpawner grid = game.AddComponent<GribSpawner>();
        grid.CellPrefab = GameCellPrefab();
        grid.CellParent = cellParent;
        grid.BarrierPrefab = GameSpritePrefab<BarrierObj>("BarrierObj");
        grid.BarrierParent = barrierParent;
        grid.IcePrefab = GameSpritePrefab<IceCreamObj>("IceCreamObj");
        grid.IceParent = iceParent;
        grid.BeltPrefab = GameBeltPrefab();
        grid.BeltParent = beltParent;
        grid.CornerPrefab = Engine.Prefab("Corner");
        grid.CornerPrefab.AddComponent<SpriteRenderer>();
        grid.CornerParent = cornerParent;
        grid.CornerSprite = Engine.Assets<Sprite>("Corner", 3);

        TopSpawner tops = game.AddComponent<TopSpawner>();
        tops.TopPrefab = GameTopPrefab();
        tops.TopParent = topParent;

        CandySpawner candies = game.AddComponent<CandySpawner>();
        candies.CandyPrefab = GameCandyPrefab();
        candies.CandyParent = candyParent;
        candies.GuideParent = guideParent;

        game.AddComponent<RemoveControlle>();
        game.AddComponent<DropController>();

        SkillController skills = game.AddComponent<SkillController>();
        skills.CandyParent = candyParent;

        EffectSpawner effects = game.AddComponent<EffectSpawner>();
        effects.ParticleParent = particleParent;
        effects.ParticleTexture = Engine.Assets<Texture>("ParticleTexture", 6);
        effects.PieParticleTexture = Engine.Assets<Texture>("PieParticleTexture", 3);
        effects.DoorParticleTexture = Engine.Assets<Texture>("DoorParticleTexture", 2);

        // The brush's Spine animation "use" keys its event "use", at which it sets off toward its candy.
        SkillLevel skillLevel = game.AddComponent<SkillLevel>();
        skillLevel.skill_brush = Engine.Prefab("skill_brush");
        skillLevel.skill_brush.AddComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset = SkeletonData("use", 1f, 0.9f, "use");
        // The panda icon is tapped (GamePanelUI.Update finds it by its collider): below the board.
        pandaSkill panda = game.AddComponent<pandaSkill>();
        panda.pandaSkilliCon = Child(game, "pandaSkilliCon");
        panda.pandaSkilliCon.AddComponent<BoxCollider2D>();
        panda.pandaSkilliCon.transform.position = new Vector3(5.6f, -4.8f, 0f);

        GameObject ui = Root("GameSceneUI");
        ui.AddComponent<GameSceneUI>();

        GameObject pass = Root("PassLevel");
        PassLevel passLevel = pass.AddComponent<PassLevel>();
        passLevel.CandyParent = candyParent;
        passLevel.TopParent = topParent;
        passLevel.RoleSprite = GameRolePrefabs("Role", 10);
        passLevel.RoleBossSprite = GameRolePrefabs("RoleBoss", 2);
        GameObject wolf = Engine.Prefab("WolfUI");
        GameObject[] lWolf = new GameObject[4];
        for (int i = 0; i < lWolf.Length; i++) lWolf[i] = wolf.transform.Find("Wolf" + i).gameObject;
        WolfUI wolfUi = wolf.AddComponent<WolfUI>();
        wolfUi.lWolf = lWolf;
        // Its own reference (Start sets it again): no second WolfUI under it.
        wolfUi.lWolfUI = wolfUi;
        passLevel.wolfUI = wolf;
        // Set on wolf levels from the prefab; until then the prefab's own (never live) component.
        passLevel.wolfui = wolfUi;
        GameObject ico = Engine.Prefab("CandyIco");
        ico.AddComponent<CandyIco>();
        passLevel.GCandyIco = ico;
        // China's star-line box: opens ("add") and pays its row at the event "use".
        passLevel.OpenBox = Engine.Prefab("OpenBox");
        passLevel.OpenBox.AddComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset = SkeletonData("add", 1f, 0.5f, "use");
        // The win layer's stars and its two buttons show only when the win animation brings them in.
        passLevel.Star = Engine.Placeholders("Star", 3, pass.transform);
        foreach (GameObject star in passLevel.Star) star.SetActive(false);
        passLevel.Next_Btn = GameHidden(pass, "Next_Btn");
        passLevel.ExitBtn = GameHidden(pass, "ExitBtn");
        passLevel.lSpecialSprite = Engine.Assets<Sprite>("SpecialSprite", 10);
        passLevel._ltmpMyPos = new System.Collections.Generic.List<Vector3>();
        passLevel._ltmpMyPosTo = new System.Collections.Generic.List<Vector3>();

        GameObject guide = Root("Guide");
        Guide g = guide.AddComponent<Guide>();
        g.GuideParent = guideParent;
        GameObject guideUi = Engine.Prefab("GuideUI");
        guideUi.AddComponent<GuideUI>().lguide_img = Engine.Assets<Sprite>("GuideImg", 2);
        g.GuideUIObj = guideUi;
        // Set from the guide window when a tutorial opens; until then the prefab's own component.
        g.GuideUIScript = guideUi.GetComponent<GuideUI>();

        GameObject gameUi = Root("GameUI");
        GameUI gu = gameUi.AddComponent<GameUI>();
        gameUi.AddComponent<Animator>();
        gu.mainCameraS = camera;
        gu.ListImgText = Engine.Assets<Sprite>("ListImgText", 6);

        Root("SkillBg").AddComponent<SkillBg>();
        Root("CandyShuffleParent").AddComponent<CandyShuffleParent>();
        Root("ResolutionPeople").AddComponent<ResolutionPeople>();
        Root("WinUI_FacebookShare").AddComponent<WinUI_FacebookShare>();
        Root("BgFrozen").AddComponent<BgFrozen>();
        Root("ScreenPeople").AddComponent<ScreenPeople>();
    }
}
