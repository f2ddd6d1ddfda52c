// Prefabs of the game-flow panels (what the game's prefabs held and the stand-in can't fill by itself):
// the Play, Win, Lose and Pause panels with the arrays and rows their scripts index. UI finds them by name through
// Resources.Load; prefab assets outlive scene loads. Other panels need no more than the placeholder.
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void PanelPrefabs()
	{
		// PlayPanel: the level's three stars, one picture per target kind (order_ImgSprite[0..4]) and the
		// booster buttons.
		GameObject play = Engine.Prefab("PlayPanel");
		PlayPanel playPanel = play.AddComponent<PlayPanel>();
		playPanel.star = PanelImages(play, "star", 3);
		playPanel.order_ImgSprite = Engine.Assets<Sprite>("order_ImgSprite", 5);
		// the three pre-level booster buttons, found by name under SkillFather
		playPanel.SkillFather = new GameObject("SkillFather");
		playPanel.SkillFather.transform.SetParent(play.transform, false);
		for (int i = 1; i <= 3; i++)
		{
			GameObject skill = new GameObject("S_SkillPlayButton" + i);
			skill.transform.SetParent(playPanel.SkillFather.transform, false);
			skill.AddComponent<SkillPlayBtn>().LSkillSprite = Engine.Assets<Sprite>("LSkillSprite", 1);
		}

		// WinPanel: the three stars the win animation copies.
		GameObject win = Engine.Prefab("WinPanel");
		WinPanel winPanel = win.AddComponent<WinPanel>();
		winPanel.LGameStar = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			winPanel.LGameStar[i] = new GameObject("LGameStar" + i);
			winPanel.LGameStar[i].transform.SetParent(win.transform, false);
		}

		// LosePanel: the five lives.
		GameObject lose = Engine.Prefab("LosePanel");
		lose.AddComponent<LosePanel>().star = PanelImages(lose, "star", 5);

		// PausePanel: the music and sound switches are scrollbars whose handle image shows on / off.
		GameObject pause = Engine.Prefab("PausePanel");
		PausePanel pausePanel = pause.AddComponent<PausePanel>();
		pausePanel.MusicScrollbar = PanelScrollbar(pause, "MusicScrollbar");
		pausePanel.SoundScrollbar = PanelScrollbar(pause, "SoundScrollbar");
	}

	static Scrollbar PanelScrollbar(GameObject parent, string name)
	{
		GameObject bar = new GameObject(name);
		bar.transform.SetParent(parent.transform, false);
		GameObject handle = new GameObject("Handle");
		handle.transform.SetParent(bar.transform, false);
		handle.AddComponent<Image>();
		Scrollbar scrollbar = bar.AddComponent<Scrollbar>();
		scrollbar.handleRect = handle.AddComponent<RectTransform>();
		return scrollbar;
	}

	static Image[] PanelImages(GameObject parent, string prefix, int count)
	{
		Image[] list = new Image[count];
		for (int i = 0; i < count; i++)
		{
			GameObject g = new GameObject(prefix + i);
			g.transform.SetParent(parent.transform, false);
			list[i] = g.AddComponent<Image>();
		}
		return list;
	}
}
