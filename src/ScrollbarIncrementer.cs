/*
 * Steps a Scrollbar value by Step from a pair of buttons. The pressed button is disabled when the
 * value reaches its end, and the other button is always re-enabled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ScrollbarIncrementer : MonoBehaviour
{
public Scrollbar Target;
public Button TheOtherButton;
public float Step = 0.1f;

	public void Increment()
		{

		// Both references must be assigned in the inspector, or every press throws.
		if (Target == null || TheOtherButton == null)
			throw new System.Exception("Setup ScrollbarIncrementer first!");
		// The value is clamped to 0–1; for example, 0.95 plus a Step of 0.1 becomes 1, which
		// disables this button.
		Target.value = Mathf.Clamp(Target.value + Step, 0, 1);
		GetComponent<Button>().interactable = !(Target.value == 1);         
		TheOtherButton.interactable = true;
		}

	public void Decrement()
		{
		if (Target == null || TheOtherButton == null)
			throw new System.Exception("Setup ScrollbarIncrementer first!");
			
		Target.value = Mathf.Clamp(Target.value - Step, 0, 1);
		GetComponent<Button>().interactable = !(Target.value == 0);         
		TheOtherButton.interactable = true;
		}
}
