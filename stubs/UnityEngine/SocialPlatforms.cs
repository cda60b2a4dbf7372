// Stand-in for the Unity engine: the UnityEngine.SocialPlatforms namespace, which src/ only imports.
namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope { Today, Week, AllTime }
}
