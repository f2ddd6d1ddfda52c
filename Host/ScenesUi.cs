// Prefabs of the game-flow panels (what the game's prefabs held and the stand-in can't fill by itself):
// the Play, Lose and Pause panels with the arrays and rows their scripts index. UI finds them by name through
// Resources.Load; prefab assets outlive scene loads. Other panels need no more than the placeholder.
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void PanelPrefabs()
	{
		// PlayPanel: the level's three stars, one picture per target kind (order_ImgSprite[0..4]) and the
		// booster buttons.
		GameObject play = Engine.Prefab("PlayPanel");
		PlayPanel playPanel = play.AddComponent<PlayPanel>();
		playPanel.star = Components<Image>(play, "star", 3);
		playPanel.order_ImgSprite = Engine.Assets<Sprite>("order_ImgSprite", 5);
		// the three pre-level booster buttons, found by name under SkillFather
		playPanel.SkillFather = Child(play, "SkillFather");
		for (int i = 1; i <= 3; i++)
			Child(playPanel.SkillFather, "S_SkillPlayButton" + i).AddComponent<SkillPlayBtn>().LSkillSprite = Engine.Assets<Sprite>("LSkillSprite", 1);

		// LosePanel: the five lives.
		GameObject lose = Engine.Prefab("LosePanel");
		lose.AddComponent<LosePanel>().star = Components<Image>(lose, "star", 5);

		// PausePanel: the music and sound switches are scrollbars whose handle image shows on / off.
		GameObject pause = Engine.Prefab("PausePanel");
		PausePanel pausePanel = pause.AddComponent<PausePanel>();
		pausePanel.MusicScrollbar = PanelScrollbar(pause, "MusicScrollbar");
		pausePanel.SoundScrollbar = PanelScrollbar(pause, "SoundScrollbar");

		// UnlookPanel: the unlocked booster's box opens ("add"); at its event "use" the claim button shows.
		// The fields name the objects the base class finds by path.
		GameObject unlook = Engine.Prefab("UnlookPanel");
		UnlookPanel unlookPanel = unlook.AddComponent<UnlookPanel>();
		unlookPanel.ClaimButton = unlook.transform.Find("Panel/S_ClaimButton").gameObject;
		unlookPanel.btnText = unlook.transform.Find("Panel/S_ClaimButton/ClaimBtnText").GetComponent<Text>();
		unlookPanel.SkillImg = unlook.transform.Find("Panel/SkillImg").gameObject;
		unlookPanel.SkillBox_ui_box_panelObj = unlook.transform.Find("Panel/prop/ui_box_panel").gameObject;
		GameObject box = unlookPanel.SkillBox_ui_box_panelObj;
		(box.GetComponent<Spine.Unity.SkeletonGraphic>() ?? box.AddComponent<Spine.Unity.SkeletonGraphic>()).skeletonDataAsset = SkeletonData("add", 1f, 0.5f, "use");
	}

	static Scrollbar PanelScrollbar(GameObject parent, string name)
	{
		GameObject bar = Child(parent, name);
		GameObject handle = Child(bar, "Handle");
		handle.AddComponent<Image>();
		Scrollbar scrollbar = bar.AddComponent<Scrollbar>();
		scrollbar.handleRect = handle.AddComponent<RectTransform>();
		return scrollbar;
	}

}
