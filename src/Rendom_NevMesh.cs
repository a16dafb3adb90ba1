/*
 * Moves a character with a NavMeshAgent. It patrols random entries of points, and when a collider
 * on the zmask layers comes within 18 units it walks to PlayerPoint_. Once that collider is within
 * 5 units, it stops updating its destination. Patrol resumes when no collider is found in the 20
 * unit scan.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
 

public class Rendom_NevMesh : MonoBehaviour
{
    public Transform PlayerPoint_;

    public Transform[] points;
    private int destPoint = 0;
    private NavMeshAgent agent;
    public GameObject player_;
    private float distance = 0;

    private bool attack_Status;
    public string AnimationName;
    public float radius = 5.0F;
    public int zmask = 2048;

    private bool current_status = true;

    private bool Bool_For_Courotine = true;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        GotoNextPoint();
    }

    void Update()
    {
        // current_status chooses between patrol and chase; the scan below sets it for the next
        // frame.
        if (current_status  && GetComponent<NavMeshAgent>().isActiveAndEnabled)
        {
            if (agent.remainingDistance < 0.1f)
            {
                GotoNextPoint();
            }
        }
        else
        {
            if(!attack_Status)
            {
                GoToPlayerDestionation();

            }
        }
        // Colliders between 18 and 20 units change nothing, so the previous state carries over.
        // With several colliders, the last one under 18 sets attack_Status.
        Collider[] hitColliders = Physics.OverlapSphere(gameObject.transform.position, 20f, zmask);
        if (hitColliders.Length > 0)
        {
            Debug.Log("HitColliders" + hitColliders.Length);

            for (int i = 0; i <hitColliders.Length;i++)
            {
                    float dis = Vector3.Distance(hitColliders[i].gameObject.transform.position, gameObject.transform.position);
                    if (dis< 18)
                    {
                    Debug.Log("dis---under--18");
                        current_status = false;
                        if (dis < 5)
                        {
                            attack_Status = true;
                        }
                        else
                        {
                            attack_Status = false;
                        }
                       
                    }
            }
        }
        else
        {
            current_status = true;
        }

    }

    void GotoNextPoint()
    {
        gameObject.GetComponent<NavMeshAgent>().enabled = true;
        gameObject.GetComponent<Animation>().Play(AnimationName);
        // Integer Random.Range excludes its upper bound, so the index stays between 0 and
        // Length-1.
        destPoint = UnityEngine.Random.Range(0, points.Length);
        if (points.Length == 0)
            return;
        agent.destination = points[destPoint].position;
        destPoint = (destPoint + 1) % points.Length;
        agent.speed = 1.5f;
    }

    void GoToPlayerDestionation()
    {

        gameObject.GetComponent<NavMeshAgent>().enabled = true;
        // Chasing plays the Walk clip, while patrol plays AnimationName.
        gameObject.GetComponent<Animation>().Play("Walk");
        agent.destination = PlayerPoint_.position;
    }
}
