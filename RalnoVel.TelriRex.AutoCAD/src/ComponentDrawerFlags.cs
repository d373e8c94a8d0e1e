/*
 * Bit flags that select drawing, stream updating, both or neither.
 */
using System;

namespace RalnoVel.TelriRex.AutoCAD
{
	[Flags]
	public enum ComponentDrawerFlags
	{
		None = 0,
		Draw = 1,
		UpdateStream = 2,
		All = Draw | UpdateStream
	}

}
