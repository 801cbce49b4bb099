using UnityEngine;

// What a pressable button does when pressed and released.
public interface IButtonBehaviour
{
	void OnPress ();
	void OnRelease ();
}

// A button that hands mouse down and up to its own IButtonBehaviour.
public class PressableButton : MonoBehaviour
{
	protected void OnMouseDown ()
	{
		// Only subclasses that also implement IButtonBehaviour react; for any other subclass
		// presses are ignored.
		IButtonBehaviour behaviour = this as IButtonBehaviour;
		if (behaviour != null)
			behaviour.OnPress ();
	}

	protected void OnMouseUp ()
	{
		IButtonBehaviour behaviour = this as IButtonBehaviour;
		if (behaviour != null)
			behaviour.OnRelease ();
	}
}
