// Stand-in for the phone's haptic engine: each pulse is only logged.
using UnityEngine;

public static class HapticFeedbackHelper
{
    public static void DoLight() => Debug.Log("Haptic light");
}
