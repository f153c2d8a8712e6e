/*
 * Exposes Debug.isDebugBuild as a static property, read on each access.
 */
using UnityEngine;

public static class DebugHelper
{
    public static bool isDebugBuild => Debug.isDebugBuild;
}
