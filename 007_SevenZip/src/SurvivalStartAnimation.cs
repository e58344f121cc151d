/*
 * Holds only an inspector-set PerseyStart reference and has no behaviour.
 */
using UnityEngine;

public class SurvivalStartAnimation : MonoBehaviour {
    [SerializeField]
    PerseyStart playerStart;
}
