/*
 * Static state shared across scenes: the scene index to load and the selected level, which starts
 * at 1.
 */
using UnityEngine;

public static class RugbyKick
{
    public static int loadScene;
    public static int level = 1;
}
