using System;

public partial class DeadTime
{
	// Seconds from OnEnable until the object turns itself off; set per object as a serialized field.
	public float deadTime;
}
