// Stand-in for Plugin.Share: the phone can share.
namespace Plugin.Share
{
    public static class CrossShare
    {
        public static bool IsSupported => true;
    }
}
