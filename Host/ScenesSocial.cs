// Prefabs of the daily and social screens whose list rows carry a script of another name than the row
// (the China sign-in days, the challenge rows, the inbox rows, the backpack slots), and the China CD-key panel whose
// code is its input field's text: the panel and window prefabs are given as the inspector had them. Called by the
// MainScene builder (prefabs outlast scene loads).
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void SocialPrefabs()
	{
		GameObject reward = Engine.Prefab("SignChinaReward");
		reward.AddComponent<ChinaSign1>();
		GameObject day = Engine.Prefab("SignChinaDay");
		day.AddComponent<ChinaSign>().RewardObj = reward;
		Engine.Prefab("SignChinaPanel").AddComponent<SignChinaPanel>().SignObl = day;
		Engine.Prefab("SignChinaUI").AddComponent<SignChinaUI>().SignObl = day;

		GameObject row = Engine.Prefab("ChallengeObj");
		row.AddComponent<ChallengeObj>().BgImg = Engine.Assets<Sprite>("ChallengeBg", 2);
		Engine.Prefab("ChallengePanel").AddComponent<ChallengePanel>().ChallengeObj = row;

		// The China CD-key panel reads the code from its input field's text.
		GameObject cdKey = Engine.Prefab("CdKey2Panel");
		cdKey.AddComponent<CdKey2Panel>().CdKeyText = cdKey.transform.Find("Panel/bg/InputField/Text").GetComponent<Text>();

		GameObject msg = Engine.Prefab("MessageRow");
		msg.AddComponent<LMsg>();
		Engine.Prefab("MessagePanel").AddComponent<MessagePanel>().lMsg = msg;

		GameObject slot = Engine.Prefab("BeiBaoSlot");
		slot.AddComponent<beibaoScript>();
		Engine.Prefab("BeiBaoPanel").AddComponent<BeiBaoPanel>().DaojuObj = slot;
		Engine.Prefab("BeiBaoUI").AddComponent<BeiBaoUI>().DaojuObj = slot;
	}
}
