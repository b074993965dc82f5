/*
 * Runs one active state at a time and forwards Update and LateUpdate calls to it. SetState calls
 * OnExitState on the old state before OnEnterState on the new one.
 */
using UnityEngine;

namespace Utils {
	public class FiniteStateMachine {
		private FiniteStateMachineState currentState;
		
		public void SetState(FiniteStateMachineState newState) {
			// Setting the state that is already current does nothing, so neither hook runs again.
			if (newState != currentState) {
				if (currentState != null) {
					currentState.OnExitState();
				}
				currentState = newState;
				newState.OnEnterState();
			}
		}
		
		public void Update() {
			if (currentState != null) {
				currentState.Update();
			}
		}
		
		public void LateUpdate() {
			if (currentState != null) {
				currentState.LateUpdate();
			}
		}
	}
	
	/// <summary>
	/// All hooks default to no-ops, so a state overrides only those it needs.
	/// </summary>
	public abstract class FiniteStateMachineState {
		public virtual void OnEnterState() { }
		public virtual void OnExitState() { }
		public virtual void Update() { }
		public virtual void LateUpdate() { }
	}
}
