/*
 * Subclass of Cmp_BattleControl that adds no members or behavior.
 */
using UnityEngine;

public class Cmp_BattleControlGermes : Cmp_BattleControl
{
}
