// Stand-in for the weapon-and-damage package's launcher; not that package. Without the physics engine
// there are no projectiles: each shot is counted.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
    public int ShotsFired;

    public void Shoot()
    {
        ShotsFired++;
    }
}
