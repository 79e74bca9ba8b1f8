/*
 * Abstract component base whose subclasses receive orientation quaternions through OnSensor.
 */
using UnityEngine;

public abstract class FusionSensorListener : MonoBehaviour {

	public abstract void OnSensor(Quaternion quaternion);
}
