// Stand-in for the ad service: there is no ad network here, so no ad is ready unless a test says so.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready;
        public static int shown;
        public static bool IsReady() => ready;
        public static void Show() => shown++;
    }
}
