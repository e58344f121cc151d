/*
 * Phases of lava dust: under down, in, out and under up.
 */
using UnityEngine;

public enum LavaDustState {
    UnderDown,
    In,
    Out,
    UnderUp
}
