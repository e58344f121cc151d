/*
 * Lists highscore sources and their button variants: Facebook, GameCenter and Google.
 */
using UnityEngine;

public enum HighscoreType {
    Facebook,
    GameCenter,
    Google,
    FacebookButton,
    GCButton,
    GoogleButton
}
