// Stand-in for SDK namespaces that src names only in using lines (Tabtale TTPlugins, Lee UmpSDK,
// EasyMobile, I2 Localization): each namespace merely exists, holding one placeholder type.
namespace Tabtale.TTPlugins
{
	internal class Placeholder
	{
	}
}

namespace Lee.UmpSDK
{
	internal class Placeholder
	{
	}
}

namespace EasyMobile
{
	internal class Placeholder
	{
	}
}

namespace I2.Loc
{
	internal class Placeholder
	{
	}
}
