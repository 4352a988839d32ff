using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One button per server; a click picks that server for ApiConstants, closes the view and calls
/// back.
/// </summary>
public class SelectServerView : MonoBehaviour
{
	public void Init(List<ServerType> list, Action<ServerType> callback)
	{
		foreach (ServerType serverType in list)
		{
			ServerType picked = serverType;
			Transform button = transform.Find(serverType.ToString());
			button.Find("Label").GetComponent<UILabel>().text = serverType.ToString();
			EventDelegate.Set(button.GetComponent<UIButton>().onClick, () =>
			{
				ApiConstants.SetServer(picked);
				Destroy(gameObject);
				callback(picked);
			});
		}
	}
}
