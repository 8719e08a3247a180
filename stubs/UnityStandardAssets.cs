// Stand-in for Unity's Standard Assets: TimeerScript names these namespaces and uses nothing in them.
namespace UnityStandardAssets.CrossPlatformInput
{
}

namespace UnityStandardAssets.Utility
{
}
