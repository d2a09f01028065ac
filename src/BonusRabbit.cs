/*
 * A bonus rabbit that runs a fixed six-point route with a NavMeshAgent and removes itself after
 * the last point. Once Dead is true, it stops moving, plays its death animation and sound, and
 * asks the GameManager object to run BonusTime if Score's timer is still above 0. It is destroyed
 * 2 seconds later.
 */
using UnityEngine;

public class BonusRabbit : MonoBehaviour {
	
	public NavMeshAgent agent;
	public GameObject[] BonusWayPoint;
	public bool Dead;
	public int index;
	public int togel;
	public AudioClip deathSound;

	// Use this for initialization
	void Start () {
	
		agent = GetComponent<NavMeshAgent>();
		
      
        // Slot i is filled with the object named "W" + (i + 1), so slots 0 to 5 hold W1 to W6.
        // Index walks these slots in order.
        BonusWayPoint = new GameObject[6] ;
        for (int i = 0; i < BonusWayPoint.Length;i++ )
        {
            BonusWayPoint[i] = GameObject.Find("W" + (i + 1));
        }
        index = 0;
	}
	
	// Update is called once per frame
	void Update()
	{
	if(!Dead){
        if (Vector3.Distance(this.transform.position, BonusWayPoint[index].transform.position) > 2)
        {
            GetComponent<Animation>().CrossFade("run");
            agent.speed = 8f;
            agent.SetDestination(BonusWayPoint[index].transform.position);
             
        }
        else if (Vector3.Distance(this.transform.position, BonusWayPoint[index].transform.position) < 2)

        {
            index++;
            // Passing the sixth point makes index 6, which equals Length. Setting it back to 5
            // before Destroy keeps any later read of the array in range.
            if (index == BonusWayPoint.Length)
            {
                index = 5;
                agent.speed = 0f;
                Destroy(this.gameObject);
            }
        }
    }
	else if(Dead && togel == 0){
		agent.speed = 0;
        agent.SetDestination(transform.position);
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Animation>().CrossFade("death");
		if(Score.instance.timer>0){
		GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("BonusTime");
		}
		GetComponent<AudioSource>().PlayOneShot(deathSound,0.7f);
        Destroy(gameObject,2f);
		// Setting togel to 1 closes the dead branch, so the bonus coroutine, the sound and the
		// delayed Destroy are issued only once.
		togel = 1;
	}
	}
}
