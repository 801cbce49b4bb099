/*
 * Closes the parental gate on button release by deactivating the object named ParentalGate.
 * Pressing does nothing.
 */
using UnityEngine;

public class ButtonCloseBehaviour : PressableButton ,IButtonBehaviour{

    public void OnPress()
    {
    }

    public void OnRelease()
    {
        //set parental gate to false
        GameObject parentalGate = GameObject.Find("ParentalGate");
        parentalGate.SetActive(false);
    }
}
