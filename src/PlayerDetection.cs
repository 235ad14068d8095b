/*
 * Trigger script on a child collider of an animal. While an object tagged "Player" stays inside,
 * it sets the parent AnimalAiCollider's follow flag, and on a collider tagged "AttackingCollider"
 * the attack flag too; leaving clears them. Each collider raises the alert message action on its
 * first contact.
 */
using UnityEngine;

public class PlayerDetection : MonoBehaviour
{

    bool once;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// OnTriggerStay repeats every physics step, so the flags are set again for as long as the
    /// player remains inside.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
 
            transform.GetComponentInParent<AnimalAiCollider>().follow = true;
            // once is per component, so each trigger collider on an animal raises the alert once.
            if (!once) 
            {
                once = true;
                _EventManager.AlertMessageShow();
            }
        }

        if (other.tag == "Player" && gameObject.tag == "AttackingCollider")
        {
            Debug.Log("in attack  ");
            transform.GetComponentInParent<AnimalAiCollider>().attack = true;
        }

        

    }
    void OnTriggerExit(Collider other)
    {
        // Any exit clears follow, including the attack collider's, until the outer collider's next
        // Stay sets it again.
        if (other.tag == "Player")
        {

            transform.GetComponentInParent<AnimalAiCollider>().follow = false;
        }
        if (other.tag == "Player" && gameObject.tag == "AttackingCollider")
        {
            transform.GetComponentInParent<AnimalAiCollider>().attack = false;
        }
    }
}
