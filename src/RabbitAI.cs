/*
 * Controls a huntable rabbit that moves on a NavMeshAgent between 24 scene objects named "P1" to
 * "P24". It sends Jump, Run, Idle or Death to its object and children for animation. The static
 * FPSInputController.Fire, shared by every rabbit, switches from wandering at speed 3 to fleeing
 * at speed 10. Once BulletHit is true, a single death step runs. animTime, a random whole number
 * from 20 to 79, counts down and sets when the rabbit leaves its waypoint.
 */
using UnityEngine;

public class RabbitAI : MonoBehaviour {
    public GameObject[] WayPoints ;
    public NavMeshAgent agent;
    public bool BulletHit = false;
    public int index;
    
    public float animTime;
    /// <summary>
    /// Starts at 1 and becomes 2 after the death step, so that step runs on one frame only.
    /// </summary>
    int Togele;
    public static RabbitAI instance;
    public AudioClip deathSound;
    public AudioClip LiondeathSound;
    public AudioClip DeerdeathSound;
    public AudioClip CowdeathSound;
    public AudioClip BoardeathSound;
    public AudioClip HendeathSound;
    // Use this for initialization
    void Start()
    {
        instance = this;
        Togele = 1;
        // Clears the shared firing flag when this rabbit starts.
        FPSInputController.Fire = false;
        BulletHit = false;
        agent = GetComponent<NavMeshAgent>();
        WayPoints = new GameObject[24];
        for (int i = 0; i < WayPoints.Length; i++)
        {
            WayPoints[i] = GameObject.Find("P" + (i + 1));
        }
        index = Random.Range(0, WayPoints.Length);
        animTime = Random.Range(20, 80);
    }

    // Update is called once per frame
    void Update()
    {
        if (!BulletHit)
        {

            if (FPSInputController.Fire == false)
            {
                // Wandering: the timer also counts down on the way, so a long trip can leave
                // little or no rest at the waypoint.
                if (Vector3.Distance(transform.position, WayPoints[index].transform.position) > 2)
                {
                    gameObject.BroadcastMessage("Jump", SendMessageOptions.DontRequireReceiver);
                    GetComponent<BoxCollider>().enabled = true;
                    GetComponent<CapsuleCollider>().enabled = false;
                    agent.speed = 3;
                    agent.SetDestination(WayPoints[index].transform.position);
                    animTime -= Time.deltaTime;
                }
                else if (Vector3.Distance(transform.position, WayPoints[index].transform.position) <= 2)
                {
                   
                    print("idle");
                    gameObject.BroadcastMessage("Idle", SendMessageOptions.DontRequireReceiver);
                    GetComponent<BoxCollider>().enabled = true;
                    GetComponent<CapsuleCollider>().enabled = false;
                    agent.speed = 0;
                   agent.SetDestination(transform.position);
                    animTime -= Time.deltaTime;
                    // When rest time runs out, a new random waypoint (possibly the same one) and a
                    // new time from 20 to 79 are chosen.
                    if (animTime <= 0)
                    {
                        animTime = Random.Range(20, 80);
                        index = Random.Range(0, WayPoints.Length);
                        agent.SetDestination(WayPoints[index].transform.position);
                        gameObject.BroadcastMessage("Jump", SendMessageOptions.DontRequireReceiver);
                        GetComponent<BoxCollider>().enabled = true;
                        GetComponent<CapsuleCollider>().enabled = false;
                        agent.speed = 3;
                    }
                }
            }
            else if (FPSInputController.Fire == true)
            {
                // Fleeing: run at speed 10 to the current waypoint; the timer is not counted down
                // on the way.
                if (Vector3.Distance(transform.position, WayPoints[index].transform.position) > 2)
                {
                    gameObject.BroadcastMessage("Run", SendMessageOptions.DontRequireReceiver);
                    GetComponent<BoxCollider>().enabled = true;
                    GetComponent<CapsuleCollider>().enabled = false;
                    agent.speed = 10;
                    agent.SetDestination(WayPoints[index].transform.position);
                }
                else if (Vector3.Distance(transform.position, WayPoints[index].transform.position) <= 2)
                {
                    gameObject.BroadcastMessage("Idle", SendMessageOptions.DontRequireReceiver);
                    // On arrival while fleeing, the capsule collider replaces the box collider
                    // used in every other state.
                    GetComponent<BoxCollider>().enabled = false;
                    GetComponent<CapsuleCollider>().enabled = true;
                    agent.speed = 0;
                    agent.SetDestination(transform.position);
                    animTime -= Time.deltaTime;
                    if (animTime <= 0)
                    {
                        // Clearing the static flag ends fleeing for all rabbits, not just this
                        // one.
                        FPSInputController.Fire = false;
                    }
                }
            }
        }
        else if (BulletHit == true && Togele == 1)
        {

            // Runs once: starts Bonus on the object named "GameManager", plays Death, freezes
            // physics, counts the kill and a bonus, stops the agent and destroys the rabbit after
            // 5 seconds.
            GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("Bonus");
            gameObject.BroadcastMessage("Death", SendMessageOptions.DontRequireReceiver);
            GetComponent<Rigidbody>().isKinematic = true;
            Score.RabbitKilled++;
            Score.Bonus++;
            agent.speed = 0f;
            agent.SetDestination(transform.position);

            Destroy(this.gameObject, 5);
            Togele = 2;
        }
    }
}
