using UnityEngine;

/// <summary>
/// Values a button carries for the handler it calls: a property (a play mode, a text key, ...) with
/// a sub property, and a number or text option.
/// </summary>
public class ButtonProperty : MonoBehaviour
{
	public object property;
	public object subProperty;
	public int optionNumber;
	public string optionText;
}
