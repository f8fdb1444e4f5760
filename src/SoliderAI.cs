/*
 * Controls a soldier enemy that chases the player, runs to an attack point, then alternates
 * between two attack modes. Update checks in order. A pending DamageManager hit plays the hit
 * clip. Otherwise, within ActivationDistance, the soldier walks toward the player until it is
 * within attackDist, runs to its point, then freezes and attacks. Beyond ActivationDistance its
 * rigidbody is frozen. The static flags are shared by every instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class SoliderAI : MonoBehaviour
{
    NavMeshAgent agent;
    public int ActivationDistance =30;
    public float attackDist;
    public Transform player;
    public AnimationClip moveAnim;
    public AnimationClip attackAnim;
    public AnimationClip idleAnim;
    public AnimationClip AttackDelay;
    public AnimationClip Run;
    public AnimationClip hit;
    public float PointforAttactDistance =5f;
    GameObject[] Points;
    public Transform PointForAttack;

    public Transform model;
    Transform _me;
    public Transform EnemyForDist;
    public Transform playerForDist;
    public float localSpeed = 5f;
    /// <summary>
    /// Holds the configured localSpeed so it can be restored after attacking sets localSpeed to 0.
    /// </summary>
    float tempspeed;
    public static bool isDrawBloodTexture = false;
    public static bool isEnemyHitDown = false;
    /// <summary>
    /// Chooses the attack mode: 0 shoots and 1 plays the delayed-attack clip. The invoked methods
    /// flip it between the two.
    /// </summary>
    public int random;
    /// <summary>
    /// Once true it stays true, because the only write of false is in a branch entered while it is
    /// still false.
    /// </summary>
    bool Attacked;
    bool hitDelayStarted;
    int index;
    public WeaponLauncher WeaponSystem;
    void Start()
    {
        Points = GameObject.FindGameObjectsWithTag("Point");
        player = GameObject.FindGameObjectWithTag("Player").transform;
        playerForDist = GameObject.FindGameObjectWithTag("Player").transform;
        model = transform;
        EnemyForDist = transform;
        WeaponSystem = this.gameObject.GetComponentInChildren<WeaponLauncher>();
        model.GetComponent<Animation>()[AttackDelay.name].wrapMode = WrapMode.Once;
        model.GetComponent<Animation>()[Run.name].wrapMode = WrapMode.Loop;
        // With no Point-tagged objects the array is empty, and indexing it throws.
        index = Random.Range(0, Points.Length);
        PointForAttack = Points[index].transform;
        agent = GetComponent<NavMeshAgent>();
        // Resets a static flag, so each soldier's Start clears it for all soldiers.
        isDrawBloodTexture = false;
        tempspeed = localSpeed;
        if (!_me)
        {
            _me = transform;
        }
        model.GetComponent<Animation>()[moveAnim.name].wrapMode = WrapMode.Loop;
        model.GetComponent<Animation>().Stop(attackAnim.name);
        model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Loop;
        model.GetComponent<Animation>()[idleAnim.name].wrapMode = WrapMode.Once;

    }

    
     void Update()
    {
        
        // A hit takes priority over all movement. One delay coroutine starts per hit and clears
        // the flag.
        if (GetComponent<DamageManager>().hit.Equals(true))
        {
            model.GetComponent<Animation>().Play(hit.name);
            if (!hitDelayStarted)
            {
                hitDelayStarted = true;
                StartCoroutine(hitAnimationdelay());
            }
        }else
        if (Vector3.Distance(playerForDist.position, EnemyForDist.position) <= ActivationDistance)
        {

        
            // Chasing needs the player beyond attackDist and the shared isEnemyHitDown flag clear.
            // Movement is unfrozen and speed restored in case an earlier attack zeroed it.
            if (Vector3.Distance(_me.position, player.position) > attackDist && !isEnemyHitDown)
            {
                GetComponent<Rigidbody>().useGravity = true;
                model.GetComponent<Animation>().Stop(attackAnim.name);
                localSpeed = tempspeed;
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

                _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
                _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
                // Forward motion in world space, localSpeed units per second.
                GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + _me.TransformDirection(0, 0, localSpeed) * Time.deltaTime);

                model.GetComponent<Animation>().Play(moveAnim.name);
                
            }
            else
            {
                if (Vector3.Distance(_me.position, player.position) <= attackDist && !Attacked)
                {
                    model.GetComponent<Animation>().Play(Run.name);
                    model.LookAt(PointForAttack);
                    // Moves at most 0.5 units per frame straight to the attack point, setting the
                    // transform directly rather than going through the rigidbody.
                    model.transform.position = Vector3.MoveTowards(model.transform.position, PointForAttack.transform.position, 0.5f);
                    if (Vector3.Distance(model.position, PointForAttack.position) <= PointforAttactDistance)
                    {
                        Attacked = true;

                        model.LookAt(player);
                        print("Reached");
                        model.GetComponent<Animation>().Stop(Run.name);
                    }
                    else
                    {
                        Attacked = false;
                    }
                }
                else
                {

                    if (Vector3.Distance(_me.position, player.position) <= attackDist && Attacked)
                    {
                        // Zero speed also means the MovePosition in Attack adds no displacement,
                        // so the soldier only turns and shoots.
                        localSpeed = 0f;

                        if (random == 0)
                        {
                            StartCoroutine(AttackAnimation());
                            // This runs on every frame the branch runs, so each frame queues its
                            // own flip five seconds ahead, and Attack shoots every frame until
                            // random changes.
                            Invoke("randomchange", 5f);
                            Attack();
                        }

                        if (random == 1)
                        {
                            StartCoroutine(AttackAnimationdelay());
                            Invoke("randomchangeattack", 5f);
                        }


                        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
                    }
                    else
                    {
                        // Reached when the player is beyond attackDist but isEnemyHitDown is set.
                        // The attack clip's layer is lowered and speed is restored.
                        model.GetComponent<Animation>()[attackAnim.name].layer = -1;
                        localSpeed = tempspeed;
                    }

                }
            }
        }
                else
                {
                    // Outside ActivationDistance the soldier is frozen on all axes, and only the
                    // chase branch unfreezes it.
                    GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
                }
      
    }

    void randomchange()
    {
        random = 1;
    }
    void randomchangeattack()
    {
        random = 0;
    }
    void Attack()
    {

        WeaponSystem.Shoot();
        _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);



        _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
        GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + _me.TransformDirection(0, 0, localSpeed) * Time.deltaTime);


    }


    IEnumerator AttackAnimation()
    {
        GetComponent<Animation>().CrossFade(attackAnim.name);

        // The assignment sets the clip's playback speed to 1, and that value, 1, is also the wait
        // in seconds.
        yield return new WaitForSeconds(GetComponent<Animation>()[attackAnim.name].speed = 1.0f);
    }

    IEnumerator AttackAnimationdelay()
    {
        GetComponent<Animation>().CrossFade(AttackDelay.name);

        yield return new WaitForSeconds(GetComponent<Animation>()[AttackDelay.name].speed = 1.0f);
    }
    IEnumerator hitAnimationdelay()
    {
        yield return new WaitForSeconds(2);
        // Clearing hit after two seconds lets Update leave the hit branch. Resetting
        // hitDelayStarted lets the next hit start its own delay.
        GetComponent<DamageManager>().hit = false;
        hitDelayStarted = false;
    }
    /// <summary>
    /// Plays the clip twice. One copy plays from a temporary object at the given position with
    /// minDistance 20, the other on this object's AudioSource at volume scale 2. The temporary
    /// object is destroyed after the clip's length.
    /// </summary>
    private void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject gameObject = new GameObject("One shot audio");
        gameObject.transform.position = position;
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.minDistance = 20.0f;
        source.Play();
        GetComponent<AudioSource>().PlayOneShot(clip,2f);
        Destroy(gameObject, clip.length);
    }



}
