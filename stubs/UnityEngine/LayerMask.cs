// Stand-in for the Unity engine (UnityEngine.LayerMask): not the engine itself, only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Layer names come from a fixed table: Unity's built-in layers at their usual numbers, then each layer
    /// name the game asks for at a number from 8 up. The same name always gives the same number.
    /// </summary>
    public struct LayerMask
    {
        private static readonly string[] names = new string[32];
        private static readonly Dictionary<string, int> numbers = new Dictionary<string, int>();

        static LayerMask()
        {
            names[0] = "Default";
            names[1] = "TransparentFX";
            names[2] = "Ignore Raycast";
            names[4] = "Water";
            names[5] = "UI";
            string[] game =
            {
                "UI_Components",                    // 8
                "Casper",                           // 9
                "Ground",                           // 10
                "Shadow",                           // 11
                "DeadBarrier",                      // 12
                "SheepCorpse",                      // 13
                "_persey/Player",                   // 14
                "_persey/PlayerBullRider",          // 15
                "_obstacles/Barrier",               // 16
                "_obstacles/Coin",                  // 17
                "_obstacles/Giant",                 // 18
                "_obstacles/Runner",                // 19
                "_obstacles/Sheep",                 // 20
                "_obstacles/PowerLifter",           // 21
                "_obstacles/PowerLifterBag",        // 22
                "_obstacles/PowerLifterBag_dead",   // 23
                "_obstacles/Ropers",                // 24
                "_obstacles/BullMan",               // 25
                "_other/SheepFly",                  // 26
                "_other/SheepBag",                  // 27
                "_other/SheepBagBang",              // 28
                "_other/Bull",                      // 29
                "_other/Germes",                    // 30
            };
            for (int i = 0; i < game.Length; i++) names[8 + i] = game[i];
            for (int i = 0; i < names.Length; i++) if (names[i] != null) numbers[names[i]] = i;
        }

        private int m_Mask;

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        /// <summary>The layer's number, or -1 for a name that is not in the table.</summary>
        public static int NameToLayer(string layerName)
        {
            int layer;
            return layerName != null && numbers.TryGetValue(layerName, out layer) ? layer : -1;
        }
    }
}
