/*
 * Moves a menu rabbit on a NavMeshAgent among five scene objects named "p1" to "p5", cross-fading
 * "run" and "idle2" animations. The countdown animtime is reset to a random whole number from 10
 * to 19 and keeps the rabbit running while above 10. Once the rabbit is within 2 units of its
 * waypoint and the timer is at most 10, it idles until the timer reaches 0, then picks a random
 * waypoint, which may be the same one.
 */
using UnityEngine;

public class MenuRabbit : MonoBehaviour {
    public NavMeshAgent agent;
    public GameObject[] WayPoints;
    public int index;

    public float animtime;
	// Use this for initialization
	void Start () {
        agent = GetComponent<NavMeshAgent>();
        WayPoints = new GameObject[5];
        for (int i = 0; i < WayPoints.Length; i++)
        {
            WayPoints[i] = GameObject.Find("p" + (i + 1));
        }
        index = 0;
        animtime = Random.Range(10, 20);
    }
	
	// Update is called once per frame
	void Update () {
        if (Vector3.Distance(transform.position, WayPoints[index].transform.position) > 2 || animtime>10)
        {

            agent.speed = 3;
            agent.SetDestination(WayPoints[index].transform.position);

            GetComponent<Animation>().CrossFade("run", 1);
            animtime -= Time.deltaTime;
            print("not working");
        }
        else if (Vector3.Distance(transform.position, WayPoints[index].transform.position) <= 2 || animtime<10)
        {

            agent.speed = 0f;
            
            agent.SetDestination(WayPoints[index].transform.position);

            GetComponent<Animation>().CrossFade("idle2", 1);
            animtime -= Time.deltaTime;
            if (animtime<=0)
            {
                index = Random.Range(0, WayPoints.Length);
                animtime = Random.Range(10, 20);
            }

        }
    }
}
