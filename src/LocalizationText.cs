/*
 * Sets the Text component on the same GameObject, once at Start, to the localized string for
 * stringEnum.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationText : MonoBehaviour
{
	public enStringEnum stringEnum;

	private void Start()
	{
		base.gameObject.GetComponent<Text>().text = LocalizationManager.GetGameString(stringEnum);
	}
}
