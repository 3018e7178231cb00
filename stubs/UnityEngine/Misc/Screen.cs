// Stand-in for UnityEngine.Screen (Unity engine): the 1334 x 750 screen the game designs for; the safe area
// defaults to the whole screen and can be changed with the stand-in-only SetSafeArea.
namespace UnityEngine
{
    public static class Screen
    {
        static Rect? s_SafeArea;

        public static int width { get; private set; } = 1334;
        public static int height { get; private set; } = 750;
        public static Rect safeArea => s_SafeArea ?? new Rect(0f, 0f, width, height);

        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
        // Stand-in only (tests, host): simulates a notch.
        public static void SetSafeArea(Rect area) { s_SafeArea = area; }
        public static void ResetSafeArea() { s_SafeArea = null; }
    }
}
