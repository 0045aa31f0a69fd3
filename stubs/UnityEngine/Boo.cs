// Stand-ins for the Boo and UnityScript runtime helpers that Unity ships and no registry serves:
// only what the scripts call.
namespace Boo.Lang
{
	public static class Builtins
	{
		public static void print(object message)
		{
			System.Console.WriteLine(message);
		}
	}
}

namespace Boo.Lang.Runtime
{
	// The scripts import this namespace and call nothing in it.
	public static class RuntimeServices
	{
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
