/*
 * Destroys every action component on an object, so none of its actions keeps running.
 */
using UnityEngine;

public class CommonData
{
	public static void removeAllActionsFrom(GameObject gameObject)
	{
		foreach(CAction action in gameObject.GetComponents<CAction>())
			Object.Destroy(action);
	}
}
