// Stand-in for the weapon-and-damage package's damage manager; not that package. It holds the values
// that whatever deals damage sets.
using UnityEngine;

public class DamageManager : MonoBehaviour
{
    public int HP = 100;
    public bool hit;
}
