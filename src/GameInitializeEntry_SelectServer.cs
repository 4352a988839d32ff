/*
 * Initialization step that offers every ServerType value in a new SelectServerView and finishes
 * only when that view calls back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameInitializeEntry_SelectServer : GameInitializeEntryBase
{
	public GameInitializeEntry_SelectServer()
	{
		this.title = "접속 서버를 선택해주세요.";
	}

	public override void Start()
	{
		List<ServerType> list = new List<ServerType>();
		foreach (object value in Enum.GetValues(typeof(ServerType)))
		{
			list.Add((ServerType)value);
		}
		GameObject gameObject = new GameObject("SelectServerView");
		gameObject.AddComponent<SelectServerView>();
		// Done is not called here, so the step stays pending until the view invokes this delegate.
		gameObject.GetComponent<SelectServerView>().Init(list, delegate
		{
			this.Done();
		});
	}
}
