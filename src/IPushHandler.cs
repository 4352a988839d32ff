using System;

/// <summary>
/// The device's push notifications: registering this device for them, and turning them on or off
/// for the user.
/// </summary>
public interface IPushHandler
{
	void RegisterForPush();

	bool IsDone();

	void UpdatePushState(bool isOn, Action callback);
}
