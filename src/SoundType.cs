/*
 * Lists the game's sound effects as integer values starting at zero.
 */
using UnityEngine;
public enum SoundType{
    Kick = 0,
    GlassHit,
    Great,
    NotBad,
    BallLost,
    TargetComplete
}
