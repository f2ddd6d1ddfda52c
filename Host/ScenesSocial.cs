// Prefabs of the daily and social screens whose list rows carry a script of another name than the row
// (the China sign-in days, the challenge rows, the inbox rows, the backpack slots): the panel
// and window prefabs are given as the inspector had them. Called by the MainScene builder (prefabs outlast scene loads).
using StandIn;
using UnityEngine;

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

		GameObject msg = Engine.Prefab("MessageRow");
		msg.AddComponent<LMsg>();
		Engine.Prefab("MessagePanel").AddComponent<MessagePanel>().lMsg = msg;

		GameObject slot = Engine.Prefab("BeiBaoSlot");
		slot.AddComponent<beibaoScript>();
		Engine.Prefab("BeiBaoPanel").AddComponent<BeiBaoPanel>().DaojuObj = slot;
		Engine.Prefab("BeiBaoUI").AddComponent<BeiBaoUI>().DaojuObj = slot;
	}
}
