using UnityEngine;

public class SubGateMarker : MonoBehaviour
{
		//fields
		public GateTriggerOrder orderInGate;
		public Gate gate;

	// Use this for initialization
    void Start () 
    {
				// Overrides any gate set in the inspector with the nearest Gate among this
				// object's parents.
				gate = GetComponentInParent<Gate>();
    }
		
		/// <summary>
		/// Causes the sub gate trigger to communicate to the gate the it has been passed
		/// and the order that it was passed if the sub trigger has been collied with
		/// </summary>
		void OnTriggerEnter2D(Collider2D col) {
				if (col.GetComponent<CharacterController>() != null) {
						// Only the player's CharacterController advances the gate.
						gate.subGateTestPassed(orderInGate);				
				}
		}
}
