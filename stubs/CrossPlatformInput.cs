// Stand-in for the Standard Assets' cross-platform input: two scripts import the namespace and call nothing in it,
// so it holds only its manager, empty, for the namespace to exist.
namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
	}
}
