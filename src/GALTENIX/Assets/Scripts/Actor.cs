/*
 * Queues commands, executes them all once per frame from Update, then empties the queue, so each
 * queued command runs once. Start caches the CharacterController that MoveCommand reads, and
 * AddGameView links the view that owns this actor.
 */
using UnityEngine;
using System.Collections;

public class Actor : MonoBehaviour
{
		private CharacterController m_characterController;
		private BaseGameView m_gameView;
		
		private ArrayList m_commandList = new ArrayList();
	
		public Vector3 m_moveDirection = Vector3.zero;
		public Vector3 m_facingDirection = Vector3.zero;

		public CharacterController CharacterController{
			get{return m_characterController;}
		}
	
		// Use this for initialization
		void Start ()
		{
				// MoveCommand.Initialize reads this through the CharacterController property, so
				// it only gets the controller after Start has run.
				m_characterController = (CharacterController)GetComponent (typeof(CharacterController));
		}
	
		// Update is called once per frame
		void Update ()
		{
				ProcessCommands ();
		}

		public void AddGameView (BaseGameView gameView)
		{
				m_gameView = gameView;		
		}

		public void AddCommand (BaseCommand command)
		{
				m_commandList.Add (command);		
		}

		private void ProcessCommands ()
		{
				foreach (BaseCommand command in m_commandList) {
						command.Execute ();		
				}

				m_commandList.Clear ();
		}

}
