/// <summary>属性变化类型</summary>
public enum EnumPropertyType
{
	/// <summary>玩家名</summary>
	RoleName = 1,
	/// <summary>性别</summary>
	Sex = 2,
	/// <summary>编号</summary>
	RoleID = 3,
	/// <summary>金币-付费</summary>
	Gold = 4,
	/// <summary>钻石-非付费</summary>
	Coin = 5,
	/// <summary>等级</summary>
	Level = 6,
	/// <summary>经验</summary>
	Exp = 7,
	/// <summary>攻击</summary>
	AttackSpeed = 8,
	/// <summary>血量</summary>
	HP = 9,
	/// <summary>血量上限</summary>
	HPMax = 10,
	/// <summary>攻击力</summary>
	Attack = 11,
	/// <summary>水宝石</summary>
	Water,
	/// <summary>火宝石</summary>
	Fire,
}
