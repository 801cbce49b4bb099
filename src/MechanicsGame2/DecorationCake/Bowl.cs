/*
 * During the AddingProducts stage, each collider resting in this trigger has its Product component
 * flagged to take position.
 */
using UnityEngine;


public class Bowl : MonoBehaviour
{
    public GameObject Manager;

    void Start()
    {
        Manager = GameObject.Find("CakeManager");
    }

    void OnTriggerStay2D(Collider2D product)
    {
        if (Manager.GetComponent<CakeManager>().Stage == CakeStage.AddingProducts)
        {
            product.GetComponent<Product>().TakePosition = true;
        }
    }
}
