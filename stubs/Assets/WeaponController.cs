// Stand-in for the weapon-and-damage package's weapon controller; not that package. A plain behaviour
// that ShipAI enables.
using UnityEngine;

public class WeaponController : MonoBehaviour
{
}
