/*
 * Drives one animal each physics step from its distance to the object named "FPS Player". An
 * animal marked attackable chases the player on its NavMeshAgent inside 20 units and stops to
 * attack at minDistanceToPlayer or closer. Any other animal within 20 units plays its run clip and
 * walks straight ahead by its own transform, turning when a forward ray meets a collider tagged
 * "NoHitMark". Being hit also makes it chase through the agent, and once animalDie is set no
 * branch plays a clip or moves it. Start must run before FixedUpdate, which reads the player and
 * agent found there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class AnimalAi : MonoBehaviour
{
    private Animation anim;
    public AnimationClip idleAnim;
    public AnimationClip runAnim;
    public AnimationClip attack1Anim;
    public AnimationClip attack2Anim;

    private float distanceToPlayer;
   

    /// <summary>
    /// Range at or under which an attackable animal stops and attacks; between this and 20 units it
    /// chases.
    /// </summary>
    public float minDistanceToPlayer = 2.0f;
  
    /// <summary>
    /// Seconds between two hits on the player in AnimalAttack.
    /// </summary>
    private float attackRate = 3.0f;
    public bool AttackAbleAnimal;
    public bool hitted;
    private float distanceToDestination = 5.0f;

    private GameObject player;
    private NavMeshAgent agent;

    
    /// <summary>
    /// Time.time before which no further damage is dealt; it starts at 0, so the first attack in
    /// range hits at once.
    /// </summary>
    private float nextAttack;
    
    public bool animalDie;

    

    private RaycastHit hit;

    // Use this for initialization
    void Start()
    {
      
        anim = GetComponent<Animation>();
        agent = GetComponent<NavMeshAgent>();
        // The player is found by exact object name once, and FixedUpdate reads its position every
        // step, so the scene needs an object with that name.
        player = GameObject.Find("FPS Player");

    }
    void OnTriggerEnter(Collider other)
    {

    }

    void FixedUpdate()
    {
        // Computed before the death check so every branch below uses this step's distance.
        distanceToPlayer = Vector3.Distance(transform.position, player.transform.position);

        if (animalDie)
        {
            agent.Stop();
        }

        // A hit animal chases whether or not it is attackable; later branches in the same step may
        // still replace the clip or stop the agent.
        if (hitted && !animalDie)
        {
            agent.Resume();
            agent.SetDestination(player.transform.position);
            agent.speed = 2;
            anim.Play(runAnim.name);
            
        }
        if (AttackAbleAnimal && !animalDie)
        {
            Debug.Log("hi");
            if (distanceToPlayer < 20.0f && distanceToPlayer > minDistanceToPlayer)
            {
                agent.Resume();
                agent.SetDestination(player.transform.position);
                agent.speed = 2;
                anim.Play(runAnim.name);

            }
            // At 2.0 units or less the agent is stopped and the attack runs; at 2.5 the branch
            // above keeps chasing instead.
            if (distanceToPlayer <= minDistanceToPlayer)
            {
                agent.Stop();
                AnimalAttack();
            }
        }

        else
        {

            // With the second test this branch is taken at any distance under 20 units, e.g. 18
            // units runs while 25 idles.
            if (distanceToPlayer < 15.0f || distanceToPlayer < 20.0f)
            {
                if (!animalDie)
                {
                    anim.Play(runAnim.name);

                    // The ray starts 1 unit above the pivot and looks 1000 units along the
                    // animal's facing.
                    if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), transform.TransformDirection(Vector3.forward), out hit, 1000) && hit.collider.tag == "NoHitMark")
                    {
                        Debug.Log("no hit mark");
                        transform.Rotate(new Vector3(transform.rotation.x, transform.rotation.y + 2, transform.rotation.z));
                    }

                    // Moves 2 units per second along the animal's own forward axis, outside the
                    // NavMeshAgent.
                    transform.Translate(Vector3.forward * Time.deltaTime * 2f);
                }
                
            }

            else if(!animalDie)
            {
                anim.Play(idleAnim.name);
            }

        }
    }
    void AnimalAttack()
    {
        // The attack clip is started only when it is not already playing, so calls on every step
        // don't rewind it.
        if (!anim.IsPlaying(attack2Anim.name))
        {
            Debug.Log("hi");
            anim.Play(attack2Anim.name);
        }
        // Damage is gated on nextAttack, which is set attackRate (3 s) past the time damage is
        // applied.
        if (Time.time > nextAttack && !animalDie)
        {
            nextAttack = Time.time + attackRate;




            // Turns to face the player only at the moment damage is dealt.
            transform.LookAt(player.transform.position);



            player.GetComponent<FPSPlayer>().ApplyDamage(3);
           
        }
    }
}
