/*
 * Drives a ship toward a randomly chosen object tagged Destination, then turns it to face the
 * Player and switches its weapon controller on. Start picks the target and disables the
 * controller. Update eases the ship toward the target and enables firing once it is within 5
 * units.
 */
using UnityEngine;
using UnityEngine.AI;

public class ShipAI : MonoBehaviour
{
    NavMeshAgent agent;
	public GameObject[] DestinationPoints;
	public GameObject Reached;

	public GameObject Enemy;
  int index;
  public WeaponLauncher TankWeapon;
    public WeaponController TankWeaponcontroller;
    // Start is called before the first frame update
    void Start()
    {
        Enemy = this.gameObject;
        DestinationPoints = GameObject.FindGameObjectsWithTag("Destination");
        // With no Destination-tagged objects the array is empty, and indexing it throws.
        index = Random.Range(0, DestinationPoints.Length);
        Reached = DestinationPoints[index].gameObject;
        Enemy.gameObject.transform.LookAt(Reached.transform);
        agent = GetComponent<NavMeshAgent>();


        if (TankWeapon != null && TankWeaponcontroller != null)
        {
            TankWeaponcontroller.enabled = false;
        }


    }

    // Update is called once per frame
    void Update()
    {

        // Moves 0.5% of the remaining distance per frame, so 100 units away becomes 99.5 after one
        // frame, and the approach slows as the ship nears the target.
        Enemy.transform.position = Vector3.Lerp(Enemy.transform.position, Reached.transform.position, 0.005f);

        if (Vector3.Distance(Enemy.transform.position,Reached.transform.position) < 5)
        {
            Enemy.gameObject.transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);

            
                if (TankWeapon != null && TankWeaponcontroller != null)
                {
                    TankWeaponcontroller.enabled = true;
                }
            

            if (!Enemy)
            {
                Reached = DestinationPoints[index].gameObject;
                Enemy.gameObject.transform.LookAt(Reached.transform);
            }
        }
    }
}
