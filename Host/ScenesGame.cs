// GameScene: the board. Builds the root objects with the scripts the game code expects there
// (survey/jobs.md §1.2), the camera, the script-carrying prefabs and the serialized arrays the
// board indexes (survey/data.md §3.2). Everything else is filled with placeholders by the engine.
using System;
using StandIn;
using UnityEngine;

public static partial class Scenes
{
    static partial void RegisterGame()
    {
        Engine.RegisterScene("GameScene", BuildGameScene);
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static GameObject Root(string name)
    {
        return new GameObject(name);
    }

    // Candy prefab: CandyObj + a 0.76 u collider on the root, the "render" child with
    // SpriteRenderer + CandyObjAnim, and the children CandyObj switches on and off.
    static GameObject CandyPrefab()
    {
        GameObject p = Engine.Prefab("CandyObj");
        if (p.GetComponent<CandyObj>() != null) return p;
        CandyObj candy = p.AddComponent<CandyObj>();
        BoxCollider2D box = p.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.76f, 0.76f);
        GameObject render = Child(p, "render");
        render.AddComponent<SpriteRenderer>();
        CandyObjAnim anim = render.AddComponent<CandyObjAnim>();
        anim.candyStyle = CandyStyle.Hard;
        anim.animationStyle = AnimationStyle.CandyCrash;
        candy.render = render;
        candy.candyObjAnim = anim;
        candy.Tips = Child(p, "Tips");
        candy.CellTips = Child(p, "CellTips");
        candy.CandyBombObj = Child(p, "CandyBombObj");
        candy.DesNumber = Child(p, "DesNumber");
        candy.Jellymove = Child(p, "Jellymove");
        GameObject ball = Child(p, "skill_ballObj");
        skill_ball sb = ball.AddComponent<skill_ball>();
        sb.ball = Child(ball, "ball");
        sb.ball.AddComponent<SpriteRenderer>();
        sb.di = Child(ball, "di");
        sb.di.AddComponent<SpriteRenderer>();
        candy.skill_ballObj = ball;
        return p;
    }

    static GameObject SpritePrefab<T>(string name) where T : Component
    {
        GameObject p = Engine.Prefab(name);
        if (p.GetComponent<T>() != null) return p;
        p.AddComponent<SpriteRenderer>();
        p.AddComponent<T>();
        return p;
    }

    static GameObject CellPrefab()
    {
        GameObject p = Engine.Prefab("CellObj");
        if (p.GetComponent<CellObj>() != null) return p;
        CellObj cell = p.AddComponent<CellObj>();
        cell.render = Child(p, "render");
        cell.render.AddComponent<SpriteRenderer>();
        return p;
    }

    static GameObject TopPrefab()
    {
        GameObject p = Engine.Prefab("TopObj");
        if (p.GetComponent<TopObj>() != null) return p;
        p.AddComponent<SpriteRenderer>();
        p.AddComponent<Top>();
        p.AddComponent<TopObj>();
        return p;
    }

    static GameObject BeltPrefab()
    {
        GameObject p = Engine.Prefab("BeltObj");
        if (p.GetComponent<BeltObj>() != null) return p;
        p.AddComponent<SpriteRenderer>();
        p.AddComponent<Animator>();
        p.AddComponent<BeltObj>();
        return p;
    }

    static void BuildGameScene()
    {
        // Camera: orthographic, centred on the board (Resolution puts the grid's middle column at
        // x 3.04 and sets the size for the screen).
        GameObject cam = Root("Main Camera");
        cam.tag = "MainCamera";
        Camera camera = cam.AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 6f;
        cam.transform.position = new Vector3(3.04f, 0f, -10f);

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

        GameObject game = Root("GameLogic");
        GameLogic logic = game.AddComponent<GameLogic>();
        logic.mainCameraS = camera;

        GribSpawner grid = game.AddComponent<GribSpawner>();
        grid.CellPrefab = CellPrefab();
        grid.CellParent = cellParent;
        grid.BarrierPrefab = SpritePrefab<BarrierObj>("BarrierObj");
        grid.BarrierParent = barrierParent;
        grid.IcePrefab = SpritePrefab<IceCreamObj>("IceCreamObj");
        grid.IceParent = iceParent;
        grid.BeltPrefab = BeltPrefab();
        grid.BeltParent = beltParent;
        grid.CornerPrefab = SpritePrefab<Transform>("Corner");
        grid.CornerParent = cornerParent;
        grid.CornerSprite = Engine.Assets<Sprite>("Corner", 3);

        TopSpawner tops = game.AddComponent<TopSpawner>();
        tops.TopPrefab = TopPrefab();
        tops.TopParent = topParent;

        CandySpawner candies = game.AddComponent<CandySpawner>();
        candies.CandyPrefab = CandyPrefab();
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

        game.AddComponent<SkillLevel>();
        game.AddComponent<pandaSkill>();

        GameObject ui = Root("GameSceneUI");
        ui.AddComponent<GameSceneUI>();

        GameObject pass = Root("PassLevel");
        PassLevel passLevel = pass.AddComponent<PassLevel>();
        passLevel.CandyParent = candyParent;
        passLevel.TopParent = topParent;
        passLevel.RoleSprite = Engine.Placeholders("Role", 10);
        passLevel.RoleBossSprite = Engine.Placeholders("RoleBoss", 2);
        passLevel.Star = Engine.Placeholders("Star", 3, pass.transform);
        passLevel.lSpecialSprite = Engine.Assets<Sprite>("SpecialSprite", 10);

        GameObject guide = Root("Guide");
        Guide g = guide.AddComponent<Guide>();
        g.GuideParent = guideParent;

        GameObject gameUi = Root("GameUI");
        GameUI gu = gameUi.AddComponent<GameUI>();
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
