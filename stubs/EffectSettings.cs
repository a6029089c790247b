// Stand-in for the damage effect package's EffectSettings component: it holds the target the
// effect flies to. Nothing is drawn.
using UnityEngine;

public class EffectSettings : MonoBehaviour
{
    public GameObject Target;
}
