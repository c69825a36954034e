/*
 * Places and turns a visible wheel to follow its WheelCollider each frame. A downward raycast from
 * the collider centre, reaching suspensionDistance plus radius, seats the wheel one radius above
 * the hit point. With no hit, the wheel hangs at full suspension extension. Rotation combines the
 * collider's orientation, its steerAngle and an accumulated roll angle in RotationValue. Wheels
 * with a joint also lock or free the joint's z motion depending on whether the trailer coupling is
 * engaged.
 */
using UnityEngine;

[System.Serializable]
public class WheelAlignment : MonoBehaviour {
	public ConfigurableJoint cfgJoint;
	public bool acoplado;
	public EngancheCamion engancheAcoplado;
	public WheelCollider CorrespondingCollider;
	public WheelCollider CorrespondingColliderRotation;
	public GameObject SlipPrefab;
	public float RotationValue = 0.0f;

	//funcion inicial
	void Start(){
		// For non-acoplado wheels the roll source is the wheel's own collider, so
		// CorrespondingColliderRotation differs only on trailer wheels.
		if(!acoplado)	//solo para el tractor
			CorrespondingColliderRotation = CorrespondingCollider;
	}
	void Update () {
		//Rueda Visual
		RaycastHit hit;
		Vector3 colliderCenterPoint = CorrespondingCollider.transform.TransformPoint( CorrespondingCollider.center );
		if ( Physics.Raycast( colliderCenterPoint, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius ) ) {
			transform.position = hit.point + CorrespondingCollider.transform.up * CorrespondingCollider.radius;
		}
		else {
			transform.position = colliderCenterPoint - CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance;
		}
		
		// Roll is applied about the local x axis and steering about the y axis, on top of the
		// collider's world rotation.
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler( RotationValue, CorrespondingCollider.steerAngle, 0 );
		
		
		if(cfgJoint){			//verificar si la rueda tiene un joint
			if(acoplado && engancheAcoplado.enganchado){
				// Multiplying rpm by 6 turns revolutions per minute into degrees per second, since
				// 360/60 = 6. For example, 100 rpm at deltaTime 0.02 adds 12 degrees.
				RotationValue += CorrespondingColliderRotation.rpm * 6 * Time.deltaTime;
				cfgJoint.zMotion = ConfigurableJointMotion.Locked;
			}else{							
				RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
				cfgJoint.zMotion = ConfigurableJointMotion.Free;
				// While uncoupled, this collider gets a fixed brake torque of 1000 every frame.
				CorrespondingCollider.brakeTorque = 1000;
			}
		}else{
			RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
		}
		WheelHit wheelSpin;
		CorrespondingCollider.GetGroundHit(out wheelSpin);
				
		// A sideways slip above 1.5 in either direction spawns one SlipPrefab at the contact point
		// on every frame it lasts.
		if(Mathf.Abs(wheelSpin.sidewaysSlip)>1.5f && SlipPrefab){
			Instantiate(SlipPrefab,wheelSpin.point, Quaternion.identity);
		}
	}
}
