// Stands in for the Unity engine: what the player's dump shows of an Animator (the state last played).
namespace UnityEngine
{
	public partial class Animator
	{
		public override string ToString()
		{
			return "Animator " + currentState;
		}
	}
}
