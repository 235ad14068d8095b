/*
 * Animal behaviour driven by flags instead of distances: child trigger colliders set follow and
 * attack, and this component chases on its NavMeshAgent, stops to attack, or, for animals not
 * marked attackable, runs forward by its own transform while following. Being hit starts a chase
 * unless the animal is already attacking. AnimalAttack paces hits with nextAttack and deals
 * damagePower to the player's FPSPlayer. Once animalDie is set the agent is stopped and no branch
 * moves the animal or plays a clip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class AnimalAiCollider : MonoBehaviour
{
    private Animation anim;
    public AnimationClip idleAnim;
    public AnimationClip runAnim;
    public AnimationClip attack1Anim;
    public AnimationClip attack2Anim;

    private float attackRate = 3.0f;
    public bool AttackAbleAnimal;
    public bool hitted;
    private float distanceToDestination = 5.0f;

    private GameObject player;
    private NavMeshAgent agent;

    /// <summary>
    /// Starts at 3, so no damage is dealt before 3 seconds of game time.
    /// </summary>
    private float nextAttack = 3f;
    public bool animalDie;

    private RaycastHit hit;
    /// <summary>
    /// Amount passed to the player's ApplyDamage on each hit.
    /// </summary>
    public float damagePower;
    /// <summary>
    /// follow and attack are set and cleared by child trigger colliders while the player is inside
    /// them; attack only has effect while follow is also true.
    /// </summary>
    public bool follow = false;
    public bool attack = false;

    /// <summary>
    /// Set on the first AnimalAttack call; see the comment there.
    /// </summary>
    private bool once;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animation>();
        agent = GetComponent<NavMeshAgent>();
        player = GameObject.Find("FPS Player");
    }

    void FixedUpdate()
    {
        if (animalDie)
        {
            agent.Stop();
        }

        // Skipped while attacking so the chase does not restart the agent that the attack branch
        // stops.
        if (hitted && !animalDie && !attack)
        {
            agent.Resume();
            agent.SetDestination(player.transform.position);
            agent.speed = 2;
            Debug.Log("run animation 1");
            anim.Play(runAnim.name);

        }
        if (AttackAbleAnimal && !animalDie)
        {
            if (follow && !attack)
            {
                Debug.Log("run animation 2");
                agent.Resume();
                agent.SetDestination(player.transform.position);
                agent.speed = 2;
                anim.Play(runAnim.name);

            }
            // Needs follow as well, so leaving the outer trigger ends the attack even if attack is
            // still set.
            if (attack && follow)
            {
                Debug.Log("attack animation");
                agent.Stop();
                AnimalAttack();
            }
        }

        else if (follow && !animalDie)
        {
            anim.Play(runAnim.name);

            if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), transform.TransformDirection(Vector3.forward), out hit, 1000) && hit.collider.tag == "NoHitMark")
            {
                Debug.Log("no hit mark");
                transform.Rotate(new Vector3(transform.rotation.x, transform.rotation.y + 2, transform.rotation.z));
            }

            // Non-attackable followers move 4 units per second along their facing without the
            // agent.
            transform.Translate(Vector3.forward * Time.deltaTime * 4f);
        }

        else if (!animalDie)
        {
            // Idle only for animals not marked attackable that are not following; an attackable
            // animal that is not following keeps whatever clip was last played.
            anim.Play(idleAnim.name);
        }
    }
    void AnimalAttack()
    {
        
        // The first call sets the step to the current time. Attacking first at t=10 hits at once
        // and sets nextAttack to 3+10=13. Each later hit adds 3, but never to less than 3 s from
        // now, so a hit after a pause in attacking is not followed by one every step.
        if(!once)
        {
            once = true;
            attackRate = Time.time;
        }
        else
        {
            attackRate = 3f;
        }

        Debug.Log(Time.time);
        if (Time.time > nextAttack && !animalDie)
        {
            // The attack clip is started again on each hit, not on every step.
            anim.Play(attack2Anim.name);
            nextAttack = Mathf.Max(nextAttack + attackRate, Time.time + 3f);
            // Turns to face the player at each hit.
            transform.LookAt(player.transform.position);
            player.GetComponent<FPSPlayer>().ApplyDamage(damagePower);
        }
    }
}
