// Stand-in for the Boo runtime: seven scripts import the namespace Boo.Lang.Runtime and call nothing from it.
// A namespace needs a type to exist; this empty one stands for the runtime's services.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
	}
}
