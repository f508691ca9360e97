using UnityEngine;

//Base command used as a place holder for child commands such as a MoveCommand or FireWeaponCommand

public abstract class BaseCommand
{
		/// <summary>
		/// Actor runs each queued command once, then drops it.
		/// </summary>
		public abstract void Execute ();
}
